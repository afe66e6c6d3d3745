/*
 * A registration dialog. The constructor copies the four parts of the machine code from an open
 * Form4's rc1 to rc4 into a read-only box, joined with hyphens. Register writes the typed key to
 * registration.txt in the program folder.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace WindowsApplication1
{
	public class Registracija : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox machineCode;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox key;
		private System.Windows.Forms.Button button1;

		public Registracija()
		{
			InitializeComponent();
			//the machine code that Form4.generateRC put into rc1-rc4
			foreach (Form f in Application.OpenForms)
			{
				if (f is Form4)
				{
					// Controls.Find with true also searches nested controls, and indexing [0]
					// needs each of rc1 to rc4 to exist. With no Form4 open, the box stays empty.
					machineCode.Text = f.Controls.Find("rc1", true)[0].Text + "-" + f.Controls.Find("rc2", true)[0].Text + "-"
						+ f.Controls.Find("rc3", true)[0].Text + "-" + f.Controls.Find("rc4", true)[0].Text;
				}
			}
		}

		#region Designer
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.machineCode = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.key = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "Machine code:";
			// 
			// machineCode
			// 
			this.machineCode.Location = new System.Drawing.Point(110, 12);
			this.machineCode.Name = "machineCode";
			this.machineCode.ReadOnly = true;
			this.machineCode.Size = new System.Drawing.Size(180, 21);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 45);
			this.label2.Name = "label2";
			this.label2.Text = "Key:";
			// 
			// key
			// 
			this.key.Location = new System.Drawing.Point(110, 42);
			this.key.Name = "key";
			this.key.Size = new System.Drawing.Size(180, 21);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(110, 72);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(180, 25);
			this.button1.Text = "Register";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// Registracija
			// 
			this.ClientSize = new System.Drawing.Size(310, 110);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.machineCode);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.key);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Registracija";
			this.Text = "Registration";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		//writes the key where Form4.CheckRegistration reads it at the next start
		private void button1_Click(object sender, EventArgs e)
		{
			String path = Application.StartupPath + "\\registration.txt";
			// File.CreateText replaces any earlier file, so only the last saved key remains.
			using (StreamWriter registration = File.CreateText(path))
			{
				registration.WriteLine(key.Text);
			}
			MessageBox.Show("The key is saved. It is checked when the program starts next time.", "Registration");
		}
	}
}
