/*
 * Shows fixed usage notes in a read-only, vertically scrolling text box that fills the window.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
	public class Help : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox helpText;

		public Help()
		{
			InitializeComponent();
		}

		#region Designer
		private void InitializeComponent()
		{
			this.helpText = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// helpText
			// 
			this.helpText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpText.Multiline = true;
			this.helpText.Name = "helpText";
			this.helpText.ReadOnly = true;
			this.helpText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.helpText.Text =
				"Adding images: the + picture button or Actions > Add image/s opens a browser where several files can be chosen; "
				+ "files can also be dragged from a file manager onto the list. New images are added after the ones already listed." + Environment.NewLine
				+ "Removing images: select them in the list and press the delete button or Actions > Remove image." + Environment.NewLine + Environment.NewLine
				+ "Resizer tab: type a width and a height, only one of them to keep the aspect ratio, or a % of the original size. "
				+ "Compositing quality, interpolation and smoothing choose the drawing quality. With Overwrite checked the originals are replaced; "
				+ "otherwise the results go into a new output folder beside the first image." + Environment.NewLine + Environment.NewLine
				+ "Watermarker tab: WM from chooses Text (WM text, Set font for font and colour) or Picture (load it with the watermark button "
				+ "or Actions > Load watermark). Place it with USE POSITIONING (horizontal and vertical position and the X and Y offsets) "
				+ "or USE COORDINATES, and set its transparency in %. The preview shows the selected image; point at it to enlarge it." + Environment.NewLine + Environment.NewLine
				+ "RESIZE resizes, WATERMARK watermarks and RESIZE & WATERMARK does both to every listed image, then shows how many failed "
				+ "and opens the output folder." + Environment.NewLine
				+ "Set as default stores the settings of its tab for the next start. Reset empties the list and stores the current settings as default." + Environment.NewLine
				+ "File menu: Save As writes all settings to a file, Open reads them back, Reset All is Reset, Exit ends the program.";
			// 
			// Help
			// 
			this.ClientSize = new System.Drawing.Size(460, 320);
			this.Controls.Add(this.helpText);
			this.Name = "Help";
			this.Text = "General help";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
