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
		public static readonly string OpenedLog = Path.Combine(Path.GetTempPath(), "xdg-open-" + Guid.NewGuid().ToString("N"));

		static Ui()
		{
			//an xdg-open that only notes which folder it was handed
			string bin = Directory.CreateDirectory(OpenedLog + ".bin").FullName;
			File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + OpenedLog + "'\n");
			System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
			Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
		}

		public Form4 Form;
		public readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "wa1-" + Guid.NewGuid().ToString("N"))).FullName;
		public readonly List<string> Messages = new List<string>();
		public string FileName;
		public Action<FontDialog> FontChoice;
		public string Reply = "OK";
		readonly Timer timer = new Timer();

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

		//clicks a button or a menu item of the form
		public void Click(string name)
		{
			object control = Get<object>(name);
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

		public static string[] Opened()
		{
			return File.Exists(OpenedLog) ? File.ReadAllLines(OpenedLog) : new string[0];
		}

		//answers the message boxes and the file and font dialogs that a handler shows
		void Answer(object sender, EventArgs e)
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
			{
				string type = f.GetType().Name;
				if (type == "MessageBoxForm")
				{
					Messages.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
					Button reply = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == Reply) ?? f.Controls.OfType<Button>().First();
					reply.PerformClick();
				}
				else if (type == "DialogForm")
				{
					object dialog = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic).GetField("owner", Any).GetValue(f);
					if (dialog is FileDialog)
					{
						Get<Control>(dialog, "fileNameComboBox").Text = FileName;
						((Button)f.AcceptButton).PerformClick();
					}
					else if (dialog is FontDialog)
					{
						FontChoice((FontDialog)dialog);
						Get<Button>(dialog, "okButton").PerformClick();
					}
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
			Directory.Delete(Dir, true);
		}
	}
}
