/*
 * xUnit tests of the form's settings. They fill the resize and watermark boxes through Change,
 * then compare box texts, font and colour against what the program wrote or restored. This covers
 * Set font, a restart after the set-as-default buttons, Reset, and Save As followed by Open in a
 * new form.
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
	//the form's rules, Set font, Set as default, Reset, Save As and Open
	public class SettingsTests
	{
		/// <summary>
		/// Control names whose texts make up each tab's state; Values reads them in this order so
		/// two snapshots can be compared element by element.
		/// </summary>
		static readonly string[] resizeBoxes = { "textBox1", "textBox2", "textBox3", "listBox1", "listBox2", "listBox3" };
		static readonly string[] watermarkBoxes = { "usethis", "xP", "yP", "xBox", "yBox", "razmak", "offsetY", "providnost", "comboBox1", "txtWaterMark" };

		static string[] Values(Ui ui, string[] names)
		{
			return names.Select(ui.Text).ToArray();
		}

		//settings that differ from the shipped ones in every box
		static void Change(Ui ui)
		{
			// textBox3 stays empty because typing a width or height clears the percent box, as
			// TheFormKeepsItsModesApart checks.
			ui.Type("textBox1", "640");
			ui.Type("textBox2", "480");
			ui.Get<ListBox>("listBox1").Text = "High Quality";
			ui.Get<ListBox>("listBox2").Text = "Bilinear";
			ui.Get<ListBox>("listBox3").Text = "None";
			ui.Get<ComboBox>("usethis").Text = "USE COORDINATES";
			ui.Type("xP", "7");
			ui.Type("yP", "8");
			ui.Get<ComboBox>("xBox").Text = "RIGHT";
			ui.Get<ComboBox>("yBox").Text = "UP";
			ui.Type("razmak", "11");
			ui.Type("offsetY", "12");
			ui.Type("providnost", "40");
			// A two-line text checks that the line break survives storing and reading back.
			ui.Type("txtWaterMark", "First line" + Environment.NewLine + "Second line");
			// FontChoice sets what the font dialog returns when button5 opens it.
			ui.FontChoice = dialog => { dialog.Font = new Font(FontFamily.GenericSerif, 24, FontStyle.Italic); dialog.Color = Color.Navy; };
			ui.Click("button5");
		}

		[Fact]
		public void SetFontTakesTheDialogsFontAndColour()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				Change(ui);
				Assert.Equal(24, ui.Get<Font>("newWMFontt").Size);
				Assert.True(ui.Get<Font>("newWMFontt").Italic);
				Assert.Equal(Color.Navy, ui.Get<Color>("WMColor"));
			}
		}

		[Fact]
		public void TheFormKeepsItsModesApart()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				string[] positioning = { "xBox", "yBox", "razmak", "offsetY" };
				ui.Get<ComboBox>("usethis").Text = "USE COORDINATES";
				Assert.True(ui.Get<Control>("xP").Enabled && ui.Get<Control>("yP").Enabled);
				// Coordinates mode enables only xP and yP; positioning mode enables the other
				// four.
				Assert.DoesNotContain(positioning, n => ui.Get<Control>(n).Enabled);
				ui.Get<ComboBox>("usethis").Text = "USE POSITIONING";
				Assert.False(ui.Get<Control>("xP").Enabled || ui.Get<Control>("yP").Enabled);
				Assert.All(positioning, n => Assert.True(ui.Get<Control>(n).Enabled));
				ui.Type("textBox1", "100");
				ui.Type("textBox2", "50");
				ui.Type("textBox3", "20");
				// Typing a percent clears width and height, so 100 and 50 are gone.
				Assert.Equal(new[] { "", "", "20" }, Values(ui, resizeBoxes.Take(3).ToArray()));
				ui.Type("textBox2", "50");
				// The reverse also holds: a new height clears the percent.
				Assert.Equal("", ui.Text("textBox3"));
				ui.Get<CheckBox>("overwrite").Checked = true;
				// Checking Overwrite must show the tip at once, with the warning that the
				// originals will be lost.
				Control tip = Ui.Get<Control>(ui.Get<ToolTip>("toolTip1"), "tooltip_window");
				Assert.True(tip.Visible);
				Assert.Contains("original images will be lost", tip.Text);
			}
		}

		[Fact]
		public void SetAsDefaultIsWhatTheNextStartShows()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				Change(ui);
				ui.Get<CheckBox>("overwrite").Checked = true;
				// button10 and button11 are clicked before ui.Start() runs again. The new form
				// must show the same boxes, Overwrite, font size and colour.
				ui.Click("button10");
				ui.Click("button11");
				string[] resize = Values(ui, resizeBoxes), watermark = Values(ui, watermarkBoxes);
				ui.Start();
				Assert.Equal(resize, Values(ui, resizeBoxes));
				Assert.True(ui.Get<CheckBox>("overwrite").Checked);
				Assert.Equal(watermark, Values(ui, watermarkBoxes));
				Assert.Equal(24, ui.Get<Font>("newWMFontt").Size);
				Assert.Equal(Color.Navy, ui.Get<Color>("WMColor"));
			}
		}

		[Fact]
		public void ResetEmptiesTheListAndStoresTheSettingsAsDefault()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				ui.Drop(ui.Image("a.png", 300, 200, Color.Blue, ImageFormat.Png));
				ui.Get<ListBox>("listBox4").SetSelected(0, true);
				ui.FileName = ui.Image("wm.png", 20, 20, Color.Yellow, ImageFormat.Png);
				ui.Click("button4");
				ui.Type("textBox1", "320");
				// button3 must set FileList to null, empty the list box, write 320 as the first
				// line of reSettings.dll, keep the boxes and the Picture source, and show no
				// message.
				ui.Click("button3");
				Assert.Null(ui.FileList);
				Assert.Empty(ui.Get<ListBox>("listBox4").Items);
				Assert.Equal("320", File.ReadAllLines(Ui.Beside("reSettings.dll"))[0]);
				Assert.Equal("320", ui.Text("textBox1"));
				Assert.Equal("Picture", ui.Text("comboBox1"));
				Assert.Empty(ui.Messages);
				ui.Type("providnost", "35");
				// Reset All on the menu writes too: transparency 35 lands on the eighth line of
				// wmSettings.dll, index 7.
				ui.Click("resetAllToolStripMenuItem");
				Assert.Equal("35", File.ReadAllLines(Ui.Beside("wmSettings.dll"))[7]);
				Assert.Equal("35", ui.Text("providnost"));
			}
		}

		[Fact]
		public void OpenRestoresWhatSaveAsWrote()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				Change(ui);
				ui.FileName = ui.Image("wm.png", 20, 20, Color.Yellow, ImageFormat.Png);
				ui.Click("button4");
				string[] resize = Values(ui, resizeBoxes), watermark = Values(ui, watermarkBoxes);
				//a file that cannot be made is reported, not saved
				ui.FileName = "/proc/batch.wup";
				// A file cannot be created under /proc, so the save fails and the last message
				// must start with Error.
				ui.Click("saveToolStripMenuItem");
				Assert.StartsWith("Error", ui.Messages.Last());
				ui.FileName = ui.Path1("batch.wup");
				// A writable path must end with ALL SAVED.
				ui.Click("saveToolStripMenuItem");
				Assert.Equal("ALL SAVED", ui.Messages.Last());
				// A new form starts, and an image is selected before Open so the restored preview
				// can be checked.
				ui.Start();
				string a = ui.Image("a.png", 300, 200, Color.Blue, ImageFormat.Png);
				ui.Drop(a);
				ui.Get<ListBox>("listBox4").SetSelected(0, true);
				ui.Click("openToolStripMenuItem");
				ui.Get<PictureBox>("pictureBox1").Image.Save(ui.Path1("preview.png"), ImageFormat.Png);
				// After Open, the preview draws the 20 by 20 picture at the restored coordinates
				// 7, 8, so all 400 of that area differ.
				Assert.Equal(400, Ui.Changed(a, ui.Path1("preview.png"), new Rectangle(7, 8, 20, 20)));
				Assert.Equal(resize, Values(ui, resizeBoxes));
				Assert.Equal(watermark, Values(ui, watermarkBoxes));
				Assert.Equal("Picture", ui.Text("comboBox1"));
				// FilePath returns to the watermark file that was loaded before saving.
				Assert.Equal(ui.Path1("wm.png"), ui.Get<string>("FilePath"));
				Assert.Equal(24, ui.Get<Font>("newWMFontt").Size);
				Assert.True(ui.Get<Font>("newWMFontt").Italic);
				Assert.Equal(Color.Navy, ui.Get<Color>("WMColor"));
			}
		}
	}
}
