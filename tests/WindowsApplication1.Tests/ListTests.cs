/*
 * Tests drive the list and preview through buttons, menu items and drops. They then compare
 * FileList with what listBox4 shows, read FilePath and the source combo box, and sample the
 * preview's pixels and size.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
	//the image list, the watermark picture and the preview
	public class ListTests
	{
		/// <summary>
		/// Returns the list box entries as strings so they can be compared with FileList.
		/// </summary>
		static string[] Items(Ui ui)
		{
			return ui.Get<ListBox>("listBox4").Items.Cast<string>().ToArray();
		}

		[Fact]
		public void AddImagesAppendsTheChosenFilesAndSelectsTheFirst()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				string a = ui.Image("a.jpg", 40, 30, Color.Blue, ImageFormat.Jpeg), b = ui.Image("b.jpg", 40, 30, Color.Blue, ImageFormat.Jpeg), c = ui.Image("c.jpg", 40, 30, Color.Blue, ImageFormat.Jpeg);
				OpenFileDialog browser = ui.Get<OpenFileDialog>("assybrowser");
				browser.FileName = a;
				ui.Click("button9");
				// A single chosen file becomes the whole list and is selected at index 0.
				Assert.Equal(new[] { a }, ui.FileList);
				Assert.Equal(0, ui.Get<ListBox>("listBox4").SelectedIndex);
				browser.FileName = b;
				ui.Click("addImagesToolStripMenuItem");
				browser.FileName = c;
				ui.Click("button9");
				// The menu item and button9 both append, keeping earlier entries in front.
				Assert.Equal(new[] { a, b, c }, ui.FileList);
				Assert.Equal(ui.FileList, Items(ui));
			}
		}

		[Fact]
		public void DroppedFilesAreAppendedInOrder()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				// The paths do not exist; dropping must still list them in the order given.
				ui.Drop("/x/a.jpg");
				ui.Drop("/x/b.jpg", "/x/c.jpg");
				Assert.Equal(new[] { "/x/a.jpg", "/x/b.jpg", "/x/c.jpg" }, ui.FileList);
				Assert.Equal(ui.FileList, Items(ui));
			}
		}

		[Fact]
		public void RemoveImagesTakesTheSelectedOnesFromBothLists()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				ListBox list = ui.Get<ListBox>("listBox4");
				ui.Drop("/x/a.jpg", "/x/b.jpg", "/x/c.jpg", "/x/d.jpg");
				// Selecting indices 0 and 2 removes a and c together, leaving b and d.
				list.SetSelected(0, true);
				list.SetSelected(2, true);
				ui.Click("button13");
				Assert.Equal(new[] { "/x/b.jpg", "/x/d.jpg" }, ui.FileList);
				Assert.Equal(ui.FileList, Items(ui));
				list.SetSelected(1, true);
				ui.Click("deleteImageToolStripMenuItem");
				Assert.Equal(new[] { "/x/b.jpg" }, Items(ui));
				list.SetSelected(0, true);
				ui.Click("deleteImageToolStripMenuItem");
				// Removing the last entry leaves FileList null rather than empty. A further
				// removal with nothing left must not fail, and the list box stays empty.
				Assert.Null(ui.FileList);
				ui.Click("deleteImageToolStripMenuItem");
				Assert.Empty(Items(ui));
			}
		}

		[Fact]
		public void LoadWatermarkSwitchesToPictureAndDrawsThePreview()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				ui.Drop(ui.Image("a.png", 300, 200, Color.Blue, ImageFormat.Png));
				ui.Get<ListBox>("listBox4").SetSelected(0, true);
				ui.FileName = ui.Image("wm.png", 20, 20, Color.Yellow, ImageFormat.Png);
				ui.Click("button4");
				// Loading a picture stores its path in FilePath and switches the source combo box
				// to Picture.
				Assert.Equal(ui.FileName, ui.Get<string>("FilePath"));
				Assert.Equal("Picture", ui.Text("comboBox1"));
				//CENTER and DOWN with offset 20: the picture's top-left corner is at 140, 160
				Assert.Equal(Color.Yellow.ToArgb(), ((Bitmap)ui.Get<PictureBox>("pictureBox1").Image).GetPixel(150, 170).ToArgb());
				ui.FileName = ui.Image("wm2.png", 20, 20, Color.Red, ImageFormat.Png);
				ui.Click("loadWatermarkToolStripMenuItem");
				Assert.Equal(ui.FileName, ui.Get<string>("FilePath"));
			}
		}

		[Fact]
		public void ThePreviewIsRedrawnOnEachChangeAndEnlargedOnHover()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				PictureBox preview = ui.Get<PictureBox>("pictureBox1");
				ui.Type("razmak", "30");
				// Changing a box before any image is listed gives this single prompt instead of a
				// preview.
				Assert.Equal("Image/s not loaded. Click on Load Images Button", ui.Messages.Single());
				string a = ui.Image("a.png", 300, 200, Color.Blue, ImageFormat.Png);
				ui.Drop(a);
				ui.Get<ListBox>("listBox4").SetSelected(0, true);
				Image shown = preview.Image;
				Assert.Equal(new Size(300, 200), shown.Size);
				Action[] changes = {
					() => ui.Type("offsetY", "40"),
					() => ui.Get<ComboBox>("xBox").Text = "LEFT",
					() => ui.Get<ComboBox>("yBox").Text = "UP",
					() => ui.Type("providnost", "50"),
					() => ui.Type("txtWaterMark", "Other text") };
				foreach (Action change in changes)
				{
					change();
					// Each of the five changes must put a new Image object into the preview, not
					// alter the one shown.
					Assert.NotSame(shown, preview.Image);
					shown = preview.Image;
				}
				preview.Image.Save(ui.Path1("preview.png"), ImageFormat.Png);
				// After LEFT and UP, the text lies in the top left quarter of the 300x200 image.
				Assert.True(Ui.Changed(a, ui.Path1("preview.png"), new Rectangle(0, 0, 150, 100)) > 20, "text at the top left");
				Ui.Raise(preview, "OnMouseEnter", EventArgs.Empty);
				// Hovering enlarges the box to 546x334; leaving returns it to 267x200.
				Assert.Equal(new Size(546, 334), preview.Size);
				Ui.Raise(preview, "OnMouseLeave", EventArgs.Empty);
				Assert.Equal(new Size(267, 200), preview.Size);
				// The early prompt stays the only message.
				Assert.Single(ui.Messages);
			}
		}
	}
}
