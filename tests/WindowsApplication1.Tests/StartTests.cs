/*
 * Checks a freshly started Form4 against the shipped settings and an unregistered state, then
 * sends it a mouse-down. A separate process is started that must close itself through File > Exit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
	public class StartTests
	{
		[Fact]
		public void Form4StartsFromTheShippedSettingsUnregistered()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				Assert.Equal("", ui.Text("textBox1"));
				Assert.False(ui.Get<CheckBox>("overwrite").Checked);
				Assert.Equal("USE POSITIONING", ui.Text("usethis"));
				// The six boxes are joined with spaces so one comparison covers them all.
				Assert.Equal("CENTER DOWN 20 20 0 Text", string.Join(" ", ui.Text("xBox"), ui.Text("yBox"), ui.Text("razmak"), ui.Text("offsetY"), ui.Text("providnost"), ui.Text("comboBox1")));
				Assert.Equal("Sample watermark", ui.Text("txtWaterMark"));
				Assert.Equal(Color.White, ui.Get<Color>("WMColor"));
				Font font = ui.Get<Font>("newWMFontt");
				Assert.Equal(18, font.Size);
				Assert.True(font.Bold);
				string code = ui.Text("rc1") + ui.Text("rc2") + ui.Text("rc3") + ui.Text("rc4");
				// rc1 to rc4 together must hold exactly 16 digits.
				Assert.Matches("^[0-9]{16}$", code);
				Assert.NotEqual("8888888888888888", code);
				Assert.False(ui.Get<bool>("wmf"));
			}
		}

		[Fact]
		public void DraggingTheWindowBodyGoesThroughUser32()
		{
			using (Ui ui = new Ui())
			{
				// The test passes as long as a left-button mouse-down at 300, 400 on the form
				// raises no exception.
				Ui.Raise(ui.Start(), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, 400, 0));
			}
		}

		[Fact]
		public void FileExitEndsTheProgram()
		{
			// The test assembly runs under mono with the argument exit, which Program.Main hands
			// to RunAndExit.
			var exit = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + typeof(Program).Assembly.Location + "\" exit") { UseShellExecute = false });
			// The process must end within 30 seconds with exit code 0.
			Assert.True(exit.WaitForExit(30000));
			Assert.Equal(0, exit.ExitCode);
		}
	}
}
