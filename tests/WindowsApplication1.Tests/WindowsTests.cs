/*
 * Tests that the Help, About and registration menus each open a single window with the expected
 * content. Each test starts Form4 through Ui, clicks a menu item twice, counts the open forms of
 * the window's type, then reads that window's private controls by reflection. Disposing Ui closes
 * every form, restores the settings files and deletes registration.txt, so no test leaves state
 * for the next.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
	//the windows that the Help and About menus open
	public class WindowsTests
	{
		static int Open<T>()
		{
			// The tests call this after a second click, so 1 means the repeated click did not open
			// another window.
			return Application.OpenForms.OfType<T>().Count();
		}

		[Fact]
		public void HelpOpensOnceAndTellsHowToUseTheControls()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				ui.Click("generalHelpToolStripMenuItem");
				ui.Click("generalHelpToolStripMenuItem");
				Assert.Equal(1, Open<Help>());
				string text = Ui.Get<TextBox>(Application.OpenForms.OfType<Help>().First(), "helpText").Text;
				Assert.Contains("RESIZE & WATERMARK", text);
				Assert.Contains("Watermarker tab", text);
			}
		}

		[Fact]
		public void AboutShowsTheAssemblyTitleOnceAndOkClosesIt()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				ui.Click("aboutToolStripMenuItem1");
				ui.Click("aboutToolStripMenuItem1");
				Assert.Equal(1, Open<AboutBox1>());
				AboutBox1 about = Application.OpenForms.OfType<AboutBox1>().First();
				Assert.Equal("Batch image resizer and watermarker", Ui.Get<Label>(about, "labelTitle").Text);
				Assert.StartsWith("Version 1.0.0", Ui.Get<Label>(about, "labelVersion").Text);
				Ui.Get<Button>(about, "okButton").PerformClick();
				Application.DoEvents();
				Assert.Equal(0, Open<AboutBox1>());
			}
		}

		[Fact]
		public void RegistrationShowsTheMachineCodeAndAWrongKeyLeavesTheNextStartUnregistered()
		{
			using (Ui ui = new Ui())
			{
				ui.Start();
				ui.Click("registationToolStripMenuItem");
				ui.Click("registationToolStripMenuItem");
				Assert.Equal(1, Open<Registracija>());
				Registracija registration = Application.OpenForms.OfType<Registracija>().First();
				// The machine code is the four rc boxes of Form4 joined by dashes.
				Assert.Equal(string.Join("-", ui.Text("rc1"), ui.Text("rc2"), ui.Text("rc3"), ui.Text("rc4")), Ui.Get<TextBox>(registration, "machineCode").Text);
				Ui.Get<TextBox>(registration, "key").Text = "12345";
				Ui.Get<Button>(registration, "button1").PerformClick();
				Assert.Equal("12345", File.ReadAllLines(Ui.Beside("registration.txt"))[0]);
				// Ui's timer answered the message box and recorded its text; Single requires
				// exactly one.
				Assert.Contains("checked when the program starts", ui.Messages.Single());
				// A fresh Form4 stands in for the next start, and wmf stays false after a wrong
				// key was saved.
				Assert.False(Ui.Get<bool>(new Form4(), "wmf"));
			}
		}
	}
}
