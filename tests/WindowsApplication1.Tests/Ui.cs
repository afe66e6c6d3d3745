using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace WindowsApplication1.Tests
{
	//drives a started Form4 through its own controls, and restores the files it writes beside the exe
	public class Ui : IDisposable
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		static readonly string[] settingsFiles = { "reSettings.dll", "wmSettings.dll" };
		static readonly Dictionary<string, string> shipped = settingsFiles.ToDictionary(f => f, f => File.ReadAllText(Beside(f)));
		//the run's files; Mono's file dialog starts in the last folder used, so none goes before the run ends
		public static readonly string Root = Path.Combine(Path.GetTempPath(), "wa1-tests-" + Guid.NewGuid().ToString("N"));
		public static readonly string OpenedLog = Path.Combine(Root, "opened.log");

		static Ui()
		{
			//an xdg-open that only notes which folder it was handed
			string bin = Directory.CreateDirectory(Path.Combine(Root, "bin")).FullName;
			File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + OpenedLog + "'\n");
			System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
			Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
		}

		public Form4 Form;
		public readonly string Dir = Directory.CreateDirectory(Path.Combine(Root, Guid.NewGuid().ToString("N"))).FullName;
		public readonly List<string> Messages = new List<string>();
		public string FileName;
		//the button pressed in a message box that has it; OK otherwise
		public string Reply = "OK";
		public Action<FontDialog> FontChoice;
		readonly Timer timer = new Timer();
		readonly Dictionary<Form, int> showing = new Dictionary<Form, int>();
		int showings;

		public Ui()
		{
			timer.Interval = 50;
			timer.Tick += Answer;
			timer.Start();
		}

		public static string Beside(string file)
		{
			return Path.Combine(Application.StartupPath, file);
		}

		public Form4 Start()
		{
			Form = new Form4();
			Form.Show();
			Application.DoEvents();
			return Form;
		}

		public static T Get<T>(object owner, string name)
		{
			Type type = owner.GetType();
			while (type.GetField(name, Any) == null)
				type = type.BaseType;
			return (T)type.GetField(name, Any).GetValue(owner);
		}

		public T Get<T>(string name)
		{
			return Get<T>(Form, name);
		}

		public string Text(string name)
		{
			return Get<Control>(name).Text;
		}

		public void Type(string name, string text)
		{
			Get<Control>(name).Text = text;
		}

		//clicks a button, on its tab as a user does, or a menu item of the form
		public void Click(string name)
		{
			object control = Get<object>(name);
			if (control is Button && ((Button)control).Parent is TabPage)
				Get<TabControl>("tabControl1").SelectedTab = (TabPage)((Button)control).Parent;
			if (control is Button)
				((Button)control).PerformClick();
			else
				((ToolStripItem)control).PerformClick();
			Application.DoEvents();
		}

		//raises an event of a control the way Windows Forms does, e.g. "OnDragDrop"
		public static void Raise(Control control, string onEvent, EventArgs args)
		{
			control.GetType().GetMethod(onEvent, Any, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
		}

		public string[] FileList
		{
			get { return Get<string[]>("fileList"); }
		}

		public string Path1(string name)
		{
			return Path.Combine(Dir, name);
		}

		//a one-colour image in the test's own folder
		public string Image(string name, int width, int height, Color color, ImageFormat format)
		{
			using (Bitmap image = new Bitmap(width, height))
			{
				using (Graphics g = Graphics.FromImage(image))
					g.Clear(color);
				image.Save(Path1(name), format);
			}
			return Path1(name);
		}

		//files dropped onto the image list
		public void Drop(params string[] paths)
		{
			Raise(Get<ListBox>("listBox4"), "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0, DragDropEffects.All, DragDropEffects.Move));
		}

		//the output folders that the batch jobs made, in the order of their names
		public string[] Outputs()
		{
			return Directory.GetDirectories(Dir).OrderBy(d => d).ToArray();
		}

		//pixels inside area whose colour differs clearly between two images of one size
		public static int Changed(string before, string after, Rectangle area)
		{
			int count = 0;
			using (Bitmap a = new Bitmap(before))
			using (Bitmap b = new Bitmap(after))
				for (int x = area.Left; x < area.Right; x++)
					for (int y = area.Top; y < area.Bottom; y++)
					{
						Color ca = a.GetPixel(x, y), cb = b.GetPixel(x, y);
						if (Math.Abs(ca.R - cb.R) + Math.Abs(ca.G - cb.G) + Math.Abs(ca.B - cb.B) > 60)
							count++;
					}
			return count;
		}

		//whether the folder was handed to xdg-open, which runs on its own
		public static bool Opened(string folder)
		{
			for (int wait = 0; wait < 100; wait++)
			{
				if (File.Exists(OpenedLog) && File.ReadAllLines(OpenedLog).Contains(folder))
					return true;
				System.Threading.Thread.Sleep(100);
			}
			return false;
		}

		//answers the message boxes and the file and font dialogs that a handler shows
		void Answer(object sender, EventArgs e)
		{
			//a dialog object shows the same form each time: a click posted for one showing is dropped in a later one
			foreach (Form gone in showing.Keys.Where(f => !f.Visible).ToArray())
				showing.Remove(gone);
			foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
			{
				string type = f.GetType().Name;
				if (type != "MessageBoxForm" && type != "DialogForm")
					continue;
				int token;
				bool answered = showing.TryGetValue(f, out token);
				if (!answered)
					showing[f] = token = ++showings;
				Action<Button> click = button => f.BeginInvoke((Action)(() =>
				{
					int now;
					if (f.Visible && showing.TryGetValue(f, out now) && now == token)
						button.PerformClick();
				}));
				object dialog = type == "DialogForm" ? typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic).GetField("owner", Any).GetValue(f) : null;
				if (answered)
				{
					//Mono's file dialog at times takes a second press of Open
					if (dialog is FileDialog)
						click((Button)f.AcceptButton);
				}
				else if (type == "MessageBoxForm")
				{
					Messages.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
					click(f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == Reply) ?? f.Controls.OfType<Button>().First(b => b.Text == "OK"));
				}
				else if (dialog is FileDialog)
				{
					//goes to the file's folder and types its name, as a user does; without one, the dialog's own FileName is taken
					if (FileName != null)
					{
						ListView view = Get<ListView>(dialog, "mwfFileView");
						view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(view, new object[] { null, Path.GetDirectoryName(FileName) });
						view.SelectedItems.Clear();
						Get<Control>(dialog, "fileNameComboBox").Text = Path.GetFileName(FileName);
					}
					click((Button)f.AcceptButton);
				}
				else if (dialog is FontDialog)
				{
					FontChoice((FontDialog)dialog);
					click(Get<Button>(dialog, "okButton"));
				}
			}
		}

		public void Dispose()
		{
			timer.Stop();
			foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				f.Dispose();
			foreach (string file in settingsFiles)
				File.WriteAllText(Beside(file), shipped[file]);
			File.Delete(Beside("registration.txt"));
		}
	}
}
