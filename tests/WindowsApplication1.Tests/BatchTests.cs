/*
 * xUnit tests of the batch commands. Each test makes its own solid-colour images and lists them,
 * sets the form's boxes, and clicks a button or menu item. It then checks the written files by
 * size, format and changed area, along with the messages shown. Output folders are read back from
 * ui.Outputs(), so later runs index it with 1 or m.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
	//RESIZE, WATERMARK and RESIZE & WATERMARK on images that the test makes
	public class BatchTests
	{
		/// <summary>
		/// Opens the file only inside using, so the handle is released before the file is compared
		/// again or overwritten.
		/// </summary>
		static Size SizeOf(string path)
		{
			using (Image image = Image.FromFile(path))
				return image.Size;
		}

		static ImageFormat FormatOf(string path)
		{
			using (Image image = Image.FromFile(path))
				return image.RawFormat;
		}

		/// <summary>
		/// Where a source's result is expected: the same file name inside the output folder.
		/// </summary>
		static string Out(string folder, string source)
		{
			return Path.Combine(folder, Path.GetFileName(source));
		}

		[Fact]
		public void ResizeInEachModeWritesTheSizesIntoANewOutputFolder()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				// Three shapes make the aspect rule visible: wide 200x100, tall 100x200 and square
				// 60x60. Two formats are used, and each must survive the resize.
				string a = ui.Image("a.jpg", 200, 100, Color.Blue, ImageFormat.Jpeg), b = ui.Image("b.jpg", 100, 200, Color.Green, ImageFormat.Jpeg), c = ui.Image("c.png", 60, 60, Color.Red, ImageFormat.Png);
				ui.Drop(a, b, c);
				string[][] modes = { new[] { "50", "40", "" }, new[] { "50", "", "" }, new[] { "", "50", "" }, new[] { "", "", "50" } };
				// Traced per mode: width 50 and height 40 force 50x40 on all. Width 50 alone keeps
				// the aspect ratio, so 200x100 gives 50x25 and 100x200 gives 50x100. Height 50
				// alone gives 100x50 and 25x50. Fifty percent halves each side, so 60x60 becomes
				// 30x30.
				Size[][] expected = {
					new[] { new Size(50, 40), new Size(50, 40), new Size(50, 40) },
					new[] { new Size(50, 25), new Size(50, 100), new Size(50, 50) },
					new[] { new Size(100, 50), new Size(25, 50), new Size(50, 50) },
					new[] { new Size(100, 50), new Size(50, 100), new Size(30, 30) } };
				for (int m = 0; m < modes.Length; m++)
				{
					ui.Type("textBox1", modes[m][0]);
					ui.Type("textBox2", modes[m][1]);
					ui.Type("textBox3", modes[m][2]);
					// The last mode goes through the menu item instead of button6, so both routes
					// are checked.
					ui.Click(m == 3 ? "resizeToolStripMenuItem" : "button6");
					string folder = ui.Outputs()[m];
					// Each run must make a new folder: the first keeps its name, and run m appends
					// the number m to it, so the second run's folder ends in 1.
					Assert.Equal(m == 0 ? ui.Outputs()[0] : ui.Outputs()[0] + m, folder);
					Assert.Equal(expected[m], new[] { a, b, c }.Select(f => SizeOf(Out(folder, f))));
					Assert.Equal(ImageFormat.Jpeg, FormatOf(Out(folder, a)));
					Assert.Equal(ImageFormat.Png, FormatOf(Out(folder, c)));
					// Every run must report zero failures and open its folder.
					Assert.Contains("Failed to resize:0", ui.Messages.Last());
					Assert.True(Ui.Opened(folder));
				}
				// All output folders sit beside the first listed image.
				Assert.Equal(Path.GetDirectoryName(a), Path.GetDirectoryName(ui.Outputs()[0]));
			}
		}

		[Fact]
		public void ResizeWithOverwriteReplacesTheOriginalsOnlyWhenConfirmed()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				string a = ui.Image("a.png", 200, 100, Color.Blue, ImageFormat.Png);
				ui.Drop(a);
				ui.Get<CheckBox>("overwrite").Checked = true;
				ui.Type("textBox1", "30");
				ui.Type("textBox2", "20");
				// Reply answers the overwrite confirmation; on Cancel the original must keep its
				// 200x100 size.
				ui.Reply = "Cancel";
				ui.Click("button6");
				Assert.Equal(new Size(200, 100), SizeOf(a));
				ui.Reply = "OK";
				ui.Click("button6");
				Assert.Contains("overwrited", ui.Messages.First());
				Assert.Equal(new Size(30, 20), SizeOf(a));
				// With Overwrite confirmed, no output folder is made.
				Assert.Empty(ui.Outputs());
			}
		}

		[Fact]
		public void ResizeRefusesAWidthThatIsNoInteger()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				ui.Drop(ui.Image("a.png", 20, 20, Color.Blue, ImageFormat.Png));
				ui.Type("textBox1", "1.5");
				ui.Click("button6");
				// A width of 1.5 stops the run with this single message before any folder is made.
				Assert.Equal(new[] { "Values must be integers" }, ui.Messages);
				Assert.Empty(ui.Outputs());
			}
		}

		[Fact]
		public void AFileThatIsNoImageIsCountedAndTheOthersAreWritten()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				string bad = ui.Path1("bad.jpg");
				File.WriteAllText(bad, "no image");
				// The same unreadable file is listed twice, so a count of 2 shows failures are
				// counted per list entry. The two real images are still written.
				ui.Drop(bad, ui.Image("a.png", 20, 20, Color.Blue, ImageFormat.Png), bad, ui.Image("c.png", 20, 20, Color.Red, ImageFormat.Png));
				ui.Type("textBox3", "50");
				ui.Click("button6");
				Assert.Contains("Failed to resize:2", ui.Messages.Single());
				Assert.Equal(new[] { "a.png", "c.png" }, Directory.GetFiles(ui.Outputs()[0]).Select(Path.GetFileName).OrderBy(n => n));
			}
		}

		[Fact]
		public void ResizeWithNoImagesPromptsForThemAtStartAndAfterReset()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				// No image is listed, so button6 must ask for a file; the chosen 20x20 file is
				// then resized by width alone to 10x10.
				ui.FileName = ui.Image("a.png", 20, 20, Color.Blue, ImageFormat.Png);
				ui.Type("textBox1", "10");
				ui.Click("button6");
				Assert.Equal(new Size(10, 10), SizeOf(Out(ui.Outputs()[0], ui.FileName)));
				// button3 empties the list, so the next run must ask again, and it writes a second
				// folder.
				ui.Click("button3");
				ui.Type("textBox1", "10");
				ui.Type("textBox2", "5");
				ui.Click("button6");
				Assert.Equal(new Size(10, 5), SizeOf(Out(ui.Outputs()[1], ui.FileName)));
			}
		}

		[Fact]
		public void WatermarkWithTextPutsItWherePositionedAndTheNoticeTopLeft()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				string a = ui.Image("a.png", 300, 200, Color.Blue, ImageFormat.Png), b = ui.Image("b.png", 300, 200, Color.Blue, ImageFormat.Png);
				ui.Drop(a, b);
				ui.Type("txtWaterMark", "WM");
				ui.Get<ComboBox>("xBox").Text = "RIGHT";
				ui.Type("razmak", "10");
				ui.Type("offsetY", "10");
				ui.Click("button12");
				Assert.Contains("Failed to watermark: 0", ui.Messages.Last());
				string folder = ui.Outputs().Single();
				Assert.True(Ui.Opened(folder));
				foreach (string source in new[] { a, b })
				{
					string result = Out(folder, source);
					// Each source is plain blue, so any change marks drawn content. RIGHT with the
					// default DOWN and offsets of 10 put the text at the lower right, the lower
					// left stays untouched, and a notice appears at the top left.
					Assert.True(Ui.Changed(source, result, new Rectangle(220, 120, 70, 70)) > 20, "text at the bottom right");
					Assert.Equal(0, Ui.Changed(source, result, new Rectangle(0, 120, 150, 80)));
					Assert.True(Ui.Changed(source, result, new Rectangle(0, 0, 60, 20)) > 20, "notice at the top left");
				}
			}
		}

		[Fact]
		public void WatermarkWithAPictureAtCoordinatesNeedsATransparency()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				string a = ui.Image("a.png", 300, 200, Color.Blue, ImageFormat.Png);
				ui.Drop(a);
				ui.FileName = ui.Image("wm.png", 20, 20, Color.Yellow, ImageFormat.Png);
				ui.Click("button4");
				ui.Get<ComboBox>("usethis").Text = "USE COORDINATES";
				ui.Type("xP", "200");
				ui.Type("yP", "150");
				// An empty transparency and then a non-integer one each stop the run with their
				// own message, and neither writes a folder.
				ui.Type("providnost", "");
				ui.Messages.Clear();
				ui.Click("button12");
				ui.Type("providnost", "x");
				ui.Click("button12");
				Assert.Equal(new[] { "Please type in transparency", "Values must be integers" }, ui.Messages);
				Assert.Empty(ui.Outputs());
				ui.Type("providnost", "0");
				ui.Click("watermarkToolStripMenuItem");
				string result = Out(ui.Outputs().Single(), a);
				// With transparency 0 the result is expected to give 400, the whole 20 by 20 area
				// at 200, 150, while the 60 by 20 strip just above it gives 0.
				Assert.Equal(400, Ui.Changed(a, result, new Rectangle(200, 150, 20, 20)));
				Assert.Equal(0, Ui.Changed(a, result, new Rectangle(180, 130, 60, 20)));
				Assert.True(Ui.Changed(a, result, new Rectangle(0, 0, 60, 20)) > 20, "notice at the top left");
			}
		}

		[Fact]
		public void ResizeAndWatermarkWritesResizedWatermarkedImages()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				string a = ui.Image("a.png", 600, 400, Color.Blue, ImageFormat.Png), plain = ui.Image("plain.png", 300, 200, Color.Blue, ImageFormat.Png);
				ui.Drop(a);
				ui.Type("textBox1", "300");
				// 600x400 with width 300 becomes 300x200, so the result is compared with a plain
				// 300x200 image instead of its larger source.
				ui.Click("button8");
				string result = Out(ui.Outputs().Single(), a);
				Assert.Equal(new Size(300, 200), SizeOf(result));
				Assert.True(Ui.Changed(plain, result, new Rectangle(0, 100, 300, 100)) > 20, "text at the bottom");
				Assert.Contains("Failed to resize & watermark: 0", ui.Messages.Single());
				ui.FileName = ui.Image("wm.png", 20, 20, Color.Yellow, ImageFormat.Png);
				ui.Click("button4");
				// Clearing the width leaves the percent box in charge: 50 percent of 600x400 is
				// again 300x200.
				ui.Type("textBox1", "");
				ui.Type("textBox3", "50");
				ui.Click("resizeWatermarkToolStripMenuItem");
				result = Out(ui.Outputs()[1], a);
				Assert.Equal(new Size(300, 200), SizeOf(result));
				//CENTER and DOWN with offset 20: the picture's top-left corner is at 140, 160
				Assert.Equal(400, Ui.Changed(plain, result, new Rectangle(140, 160, 20, 20)));
				// The 60 by 60 area around the picture also gives exactly 400, the picture's own
				// area, so nothing else was drawn there.
				Assert.Equal(400, Ui.Changed(plain, result, new Rectangle(120, 140, 60, 60)));
			}
		}
	}
}
