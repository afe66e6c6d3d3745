/*
 * Batch image tool behind one window: it keeps an ordered list of source image paths, resizes them
 * to a fixed size, to one side with the aspect ratio kept, or to a percentage, stamps a text or
 * picture watermark, and writes the results into a newly created folder beside the first image, or
 * over the originals when resizing with overwrite checked. fileList is the shared state every
 * batch routine reads, and listBox4 is rebuilt from it so that list-box indices match array
 * indices. Control change events funnel into RefreshPreview, which redraws the preview unless gen
 * is raised during bulk loading of settings. Settings are stored as plain line-per-value text
 * files beside the executable, and Save As and Open use the same line order. At startup a machine
 * code is built from WMI values and compared with a key file, and wmf, the result, decides whether
 * every output also gets a red unregistered banner.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Management;
using System.Collections.Generic;

namespace WindowsApplication1
{
	/// <summary>
	/// Main window. Its batch routines run synchronously on the UI thread and share the fields
	/// below instead of passing values, so the order of assignments inside a loop matters.
	/// </summary>
	public class Form4 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Container that owns toolTip1 and imageList1; Dispose releases it together with the form.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// SendMessage and ReleaseCapture together let a left press anywhere on the form's own
		/// surface move the window, as handled in Form1_MouseDown.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
		[DllImport("user32.dll")]
		public static extern bool ReleaseCapture();
		/// <summary>
		/// WM_NCLBUTTONDOWN with HT_CAPTION tells Windows that the left button went down on the
		/// title bar, which starts a window move.
		/// </summary>
		public const int WM_NCLBUTTONDOWN = 0xa1;
		public const int HT_CAPTION = 0x2;


		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.CheckBox overwrite;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ListBox listBox2;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ListBox listBox3;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ListBox listBox4;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox rc4;
		private System.Windows.Forms.TextBox rc3;
		private System.Windows.Forms.TextBox rc2;
		private System.Windows.Forms.TextBox rc1;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.ComboBox xBox;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox offsetY;
		private System.Windows.Forms.ComboBox usethis;
		private System.Windows.Forms.TextBox razmak;
		private System.Windows.Forms.TextBox xP;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox yP;
		private System.Windows.Forms.ComboBox yBox;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.TextBox providnost;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.TextBox txtWaterMark;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.Button button10;
		private System.Windows.Forms.Button button11;
		private System.Windows.Forms.Button button12;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem resetAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem actionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem loadWatermarkToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addImagesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteImageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem resizeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem watermarkToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem resizeWatermarkToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem generalHelpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem registationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.Button button13;
		
		/// <summary>
		/// Multi-select picker reused by BrowseFiles, so it keeps its own settings between calls.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog assybrowser;

		/// <summary>
		/// Ordered source image paths. null is the "no images loaded" state that the validators and
		/// resize routines test for, and listBox4 shows the same paths in the same order.
		/// </summary>
		private string[] fileList = null;
		/// <summary>
		/// Last path chosen in a dialog; SaveAll and RestoreAll open this path after their dialog
		/// closes.
		/// </summary>
		private string filename = "";
		/// <summary>
		/// Holds the stream from a dialog's OpenFile only long enough for a using block to close
		/// it; opening it just proves the chosen file can be opened.
		/// </summary>
		private Stream myStream = null;
		private int i = 0;
		private int n = 0;
		/// <summary>
		/// Loop index of the resize routines, kept as a field so that the lazy folder creation can
		/// compare it with elements.
		/// </summary>
		private int p = 0;
		/// <summary>
		/// Counts prompts made by the resize routines when no images are loaded. It is only
		/// incremented here, so the prompt loop runs at most twice over the form's lifetime.
		/// </summary>
		private int brf = 0;
		private int pics = 0;
		/// <summary>
		/// Failure count of the current batch, reset at the start of each batch and shown in the
		/// closing message. In resize1 to resize4 it also marks the first image that loads: p
		/// equals elements only while every earlier image failed.
		/// </summary>
		private int elements = 0;
		private string root = System.Windows.Forms.Application.StartupPath;
		/// <summary>
		/// Current image path in the batch loops. The resize routines overwrite it with the output
		/// path, and WatermarkResized reads it to get the file name.
		/// </summary>
		private string fpath;
		private int num = 0;
		/// <summary>
		/// Working bitmaps: bmSrc is the loaded source, bmSave the resized result. In Res1 to Res4,
		/// bmSave is the image WatermarkResized draws on and saves.
		/// </summary>
		private Bitmap bmSave;
		private Bitmap bmSrc;
		/// <summary>
		/// Graphics reused by ResizeBitmap; its using block disposes it on every call.
		/// </summary>
		private Graphics g;
		/// <summary>
		/// Path of the picture watermark. null or empty means none is loaded, and it is saved and
		/// restored with the settings.
		/// </summary>
		private string FilePath;
		/// <summary>
		/// Measured size of the watermark text, which rePos1 uses to place it.
		/// </summary>
		private SizeF z;
		private Image s;
		/// <summary>
		/// Last computed watermark position, shared by the preview and batch code.
		/// </summary>
		private Point point;
		/// <summary>
		/// Watermark text font, replaced by the font dialog and by the settings loaders.
		/// </summary>
		private Font newWMFontt = new Font("Ariel", 18, FontStyle.Bold);
		/// <summary>
		/// Raised by LoadWatermark so that the combo-box change it causes skips one preview. The
		/// change handler clears it, so if the combo box was already on Picture, the flag stays up
		/// until the next change.
		/// </summary>
		private bool rc = false;
		/// <summary>
		/// Digit strings taken from the hardware values and normalised to 16 characters by
		/// generateRC.
		/// </summary>
		private string r1 = "";
		private string r2 = "";
		/// <summary>
		/// Colour of the watermark text. Until the font dialog or a settings file sets it, it is
		/// the default Color, whose RGB parts are zero, so Color.FromArgb with an alpha draws
		/// black.
		/// </summary>
		private Color WMColor;
		/// <summary>
		/// Picture watermark while it is being drawn; callers dispose it after use.
		/// </summary>
		private Image loaded;
		/// <summary>
		/// References to the child windows the menu handlers opened, used to focus an already open
		/// one.
		/// </summary>
		private Form aForm;
		private Form helpForm;
		private Form aboutform;
		/// <summary>
		/// The four four-digit groups of the machine code, set by GenRC and read by
		/// CheckRegistration.
		/// </summary>
		Int64 c1;
		Int64 c2;
		Int64 c3;
		Int64 c4;
		/// <summary>
		/// Starts true so the loads in the constructor draw no preview. While it is raised,
		/// RefreshPreview does nothing and typing-triggered mode switches are skipped.
		/// </summary>
		private bool gen = true;
		/// <summary>
		/// Raised only when the registration key matches. While false, every batch output also gets
		/// the red unregistered banner.
		/// </summary>
		private bool wmf = false;
		/// <summary>
		/// Set by the menu handlers while scanning Application.OpenForms, telling whether a new
		/// window of that kind must be created.
		/// </summary>
		private bool regF = false;
		private bool helpF = false;
		private bool aboutF = false;

		/// <summary>
		/// Setup order matters: the machine code must exist before the key check reads it, and both
		/// settings files are loaded while gen is still true. Both files must exist in the startup
		/// folder, because File.OpenText throws otherwise and the exception leaves the constructor.
		/// </summary>
		public Form4()
		{
			// Controls must exist before anything below sets their text or wires handlers.
			InitializeComponent();
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(Form1_MouseDown);
			this.ResumeLayout(false);
			//Generate registration code from hardware serials and fill in rc1-rc4
			generateRC();
			// Runs after generateRC because it compares the key with the c1 to c4 values that
			// GenRC sets.
			CheckRegistration();
			//Read last used settings from "reSettings.dll" and "wmSettings.dll"
			LoadSettings();
			// Setting each control's text fires its change handler, but gen is still true here, so
			// no preview or message box appears.
			LoadWMSettings();
			// From here on, control changes redraw the preview.
			gen = false;

			//Allow drag and drop files
			listBox4.AllowDrop = true;
			// Dropping files onto the list appends them to fileList as well, keeping both in the
			// same order.
			listBox4.DragOver += new DragEventHandler(listBox4_DragOver);
			listBox4.DragDrop += new DragEventHandler(listBox4_DragDrop);
		}

		#region Designer
		/// <summary>
		/// Builds every control and wires its handlers. The item strings of the three quality list
		/// boxes must match the switch cases in ResizeBitmap, the usethis, xBox and yBox items must
		/// match the strings rePos and rePos1 compare, and comboBox1's "Text" and "Picture" select
		/// the watermark mode. rc1 to rc4 are hidden and disabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form4));
			this.button2 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.button13 = new System.Windows.Forms.Button();
			this.button9 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.overwrite = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.label9 = new System.Windows.Forms.Label();
			this.listBox3 = new System.Windows.Forms.ListBox();
			this.label11 = new System.Windows.Forms.Label();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.label10 = new System.Windows.Forms.Label();
			this.listBox4 = new System.Windows.Forms.ListBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.button10 = new System.Windows.Forms.Button();
			this.label14 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.rc4 = new System.Windows.Forms.TextBox();
			this.rc3 = new System.Windows.Forms.TextBox();
			this.rc2 = new System.Windows.Forms.TextBox();
			this.rc1 = new System.Windows.Forms.TextBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.button11 = new System.Windows.Forms.Button();
			this.label21 = new System.Windows.Forms.Label();
			this.offsetY = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.usethis = new System.Windows.Forms.ComboBox();
			this.label23 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.razmak = new System.Windows.Forms.TextBox();
			this.xBox = new System.Windows.Forms.ComboBox();
			this.xP = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.yP = new System.Windows.Forms.TextBox();
			this.yBox = new System.Windows.Forms.ComboBox();
			this.label26 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.providnost = new System.Windows.Forms.TextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label20 = new System.Windows.Forms.Label();
			this.button5 = new System.Windows.Forms.Button();
			this.txtWaterMark = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.button12 = new System.Windows.Forms.Button();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.button8 = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.resetAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.actionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadWatermarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addImagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.resizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.watermarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.resizeWatermarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.generalHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.registationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.assybrowser = new System.Windows.Forms.OpenFileDialog();
			this.groupBox1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.Color.Transparent;
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button2.Location = new System.Drawing.Point(330, 58);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(57, 101);
			this.button2.TabIndex = 1;
			this.button2.Text = "Resize";
			this.button2.UseVisualStyleBackColor = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(147, 66);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 9;
			this.label1.Text = "Width:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(147, 92);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 13);
			this.label2.TabIndex = 10;
			this.label2.Text = "Height:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(98, 118);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(87, 13);
			this.label3.TabIndex = 11;
			this.label3.Text = "% of original size:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(130, 141);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(55, 13);
			this.label5.TabIndex = 15;
			this.label5.Text = "Overwrite:";
			// 
			// button13
			// 
			this.button13.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.button13.FlatAppearance.BorderSize = 0;
			this.button13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button13.Image = global::WindowsApplication1.Properties.Resources.delete;
			this.button13.Location = new System.Drawing.Point(7, 82);
			this.button13.Name = "button13";
			this.button13.Size = new System.Drawing.Size(60, 60);
			this.button13.TabIndex = 38;
			this.toolTip1.SetToolTip(this.button13, "Delete image");
			this.button13.UseVisualStyleBackColor = false;
			this.button13.Click += new System.EventHandler(this.button13_Click_1);
			// 
			// button9
			// 
			this.button9.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.button9.FlatAppearance.BorderSize = 0;
			this.button9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button9.Image = global::WindowsApplication1.Properties.Resources._picture;
			this.button9.Location = new System.Drawing.Point(7, 21);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(60, 60);
			this.button9.TabIndex = 37;
			this.toolTip1.SetToolTip(this.button9, "Add image/s");
			this.button9.UseVisualStyleBackColor = false;
			this.button9.Click += new System.EventHandler(this.button9_Click_1);
			// 
			// button4
			// 
			this.button4.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.button4.FlatAppearance.BorderSize = 0;
			this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button4.Image = global::WindowsApplication1.Properties.Resources._watermark;
			this.button4.Location = new System.Drawing.Point(7, 143);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(60, 60);
			this.button4.TabIndex = 36;
			this.toolTip1.SetToolTip(this.button4, "Load watermark");
			this.button4.UseVisualStyleBackColor = false;
			this.button4.Click += new System.EventHandler(this.button4_Click_1);
			// 
			// button3
			// 
			this.button3.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.button3.FlatAppearance.BorderSize = 0;
			this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button3.Image = global::WindowsApplication1.Properties.Resources.resset1;
			this.button3.Location = new System.Drawing.Point(6, 204);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(60, 60);
			this.button3.TabIndex = 35;
			this.toolTip1.SetToolTip(this.button3, "Reset");
			this.button3.UseVisualStyleBackColor = false;
			this.button3.Click += new System.EventHandler(this.button3_Click_1);
			// 
			// button6
			// 
			this.button6.BackColor = System.Drawing.Color.Transparent;
			this.button6.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.button6.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.button6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button6.Location = new System.Drawing.Point(5, 362);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(89, 25);
			this.button6.TabIndex = 2;
			this.button6.Text = "RESIZE";
			this.button6.UseVisualStyleBackColor = false;
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// textBox1
			// 
			this.textBox1.AutoCompleteCustomSource.AddRange(new string[] {
			"128",
			"176",
			"240",
			"320",
			"640",
			"800",
			"1024",
			"1152",
			"1280",
			"2048",
			"2304",
			"2560"});
			this.textBox1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.textBox1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.textBox1.Location = new System.Drawing.Point(102, 124);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(100, 21);
			this.textBox1.TabIndex = 3;
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// textBox2
			// 
			this.textBox2.AutoCompleteCustomSource.AddRange(new string[] {
			"96",
			"128",
			"144",
			"176",
			"240",
			"320",
			"480",
			"600",
			"640",
			"864",
			"1024",
			"2048"});
			this.textBox2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.textBox2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.textBox2.Location = new System.Drawing.Point(102, 148);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(100, 21);
			this.textBox2.TabIndex = 4;
			this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(102, 172);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(100, 21);
			this.textBox3.TabIndex = 5;
			this.textBox3.TextChanged += new System.EventHandler(this.textBox3_TextChanged);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(5, 322);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(208, 34);
			this.progressBar1.TabIndex = 6;
			// 
			// overwrite
			// 
			this.overwrite.AutoSize = true;
			this.overwrite.Location = new System.Drawing.Point(102, 198);
			this.overwrite.Name = "overwrite";
			this.overwrite.Size = new System.Drawing.Size(15, 14);
			this.overwrite.TabIndex = 7;
			this.overwrite.UseVisualStyleBackColor = true;
			this.overwrite.CheckedChanged += new System.EventHandler(this.overwrite_CheckedChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(55, 126);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(41, 15);
			this.label4.TabIndex = 10;
			this.label4.Text = "Width:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(50, 151);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(46, 15);
			this.label6.TabIndex = 11;
			this.label6.Text = "Height:";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(18, 175);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(78, 15);
			this.label7.TabIndex = 12;
			this.label7.Text = "% of original:";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(35, 197);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(61, 15);
			this.label8.TabIndex = 13;
			this.label8.Text = "Overwrite:";
			// 
			// listBox1
			// 
			this.listBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Items.AddRange(new object[] {
			"Linear",
			"Gamma Cor.",
			"High Quality",
			"High Speed",
			"Invalid"});
			this.listBox1.Location = new System.Drawing.Point(407, 120);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(92, 30);
			this.listBox1.TabIndex = 15;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(282, 127);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(119, 15);
			this.label9.TabIndex = 16;
			this.label9.Text = "Compositing quality:";
			// 
			// listBox3
			// 
			this.listBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listBox3.FormattingEnabled = true;
			this.listBox3.Items.AddRange(new object[] {
			"Anti Aliasing",
			"High Quality",
			"High Speed",
			"Invalid",
			"None"});
			this.listBox3.Location = new System.Drawing.Point(407, 192);
			this.listBox3.Name = "listBox3";
			this.listBox3.Size = new System.Drawing.Size(92, 30);
			this.listBox3.TabIndex = 19;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(296, 198);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(105, 15);
			this.label11.TabIndex = 20;
			this.label11.Text = "Smoothing mode:";
			// 
			// listBox2
			// 
			this.listBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listBox2.FormattingEnabled = true;
			this.listBox2.Items.AddRange(new object[] {
			"Bicubic",
			"Bilinear",
			"High",
			"HQBicubic",
			"HQBilinear",
			"Invalid",
			"Low"});
			this.listBox2.Location = new System.Drawing.Point(407, 156);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new System.Drawing.Size(92, 30);
			this.listBox2.TabIndex = 17;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(288, 164);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(113, 15);
			this.label10.TabIndex = 18;
			this.label10.Text = "Interpolation mode:";
			// 
			// listBox4
			// 
			this.listBox4.AllowDrop = true;
			this.listBox4.FormattingEnabled = true;
			this.listBox4.ItemHeight = 16;
			this.listBox4.Location = new System.Drawing.Point(73, 21);
			this.listBox4.Name = "listBox4";
			this.listBox4.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listBox4.Size = new System.Drawing.Size(125, 244);
			this.listBox4.TabIndex = 26;
			this.listBox4.SelectedIndexChanged += new System.EventHandler(this.listBox4_SelectedIndexChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.button13);
			this.groupBox1.Controls.Add(this.button9);
			this.groupBox1.Controls.Add(this.button4);
			this.groupBox1.Controls.Add(this.button3);
			this.groupBox1.Controls.Add(this.listBox4);
			this.groupBox1.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox1.ForeColor = System.Drawing.Color.Black;
			this.groupBox1.Location = new System.Drawing.Point(5, 28);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(208, 288);
			this.groupBox1.TabIndex = 30;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Source image/s";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "resset.png");
			this.imageList1.Images.SetKeyName(1, "+watermark.png");
			this.imageList1.Images.SetKeyName(2, "+picture.png");
			this.imageList1.Images.SetKeyName(3, "delete.png");
			this.imageList1.Images.SetKeyName(4, "plus_icon.gif");
			this.imageList1.Images.SetKeyName(5, "icon_reset.gif");
			this.imageList1.Images.SetKeyName(6, "resset.png");
			this.imageList1.Images.SetKeyName(7, "remove_icon.gif");
			this.imageList1.Images.SetKeyName(8, "can_i_do_it_icon.gif");
			this.imageList1.Images.SetKeyName(9, "48x48-open.png");
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(237, 28);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(554, 363);
			this.tabControl1.TabIndex = 31;
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.tabPage1.Controls.Add(this.button10);
			this.tabPage1.Controls.Add(this.label14);
			this.tabPage1.Controls.Add(this.label16);
			this.tabPage1.Controls.Add(this.label13);
			this.tabPage1.Controls.Add(this.listBox1);
			this.tabPage1.Controls.Add(this.listBox2);
			this.tabPage1.Controls.Add(this.label9);
			this.tabPage1.Controls.Add(this.label17);
			this.tabPage1.Controls.Add(this.listBox3);
			this.tabPage1.Controls.Add(this.label10);
			this.tabPage1.Controls.Add(this.label18);
			this.tabPage1.Controls.Add(this.label11);
			this.tabPage1.Controls.Add(this.rc4);
			this.tabPage1.Controls.Add(this.textBox1);
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this.label7);
			this.tabPage1.Controls.Add(this.rc3);
			this.tabPage1.Controls.Add(this.label6);
			this.tabPage1.Controls.Add(this.rc2);
			this.tabPage1.Controls.Add(this.label8);
			this.tabPage1.Controls.Add(this.rc1);
			this.tabPage1.Controls.Add(this.textBox2);
			this.tabPage1.Controls.Add(this.textBox3);
			this.tabPage1.Controls.Add(this.overwrite);
			this.tabPage1.Location = new System.Drawing.Point(4, 24);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(546, 335);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Resizer";
			// 
			// button10
			// 
			this.button10.Location = new System.Drawing.Point(436, 5);
			this.button10.Name = "button10";
			this.button10.Size = new System.Drawing.Size(105, 31);
			this.button10.TabIndex = 23;
			this.button10.Text = "Set as default";
			this.button10.UseVisualStyleBackColor = true;
			this.button10.Click += new System.EventHandler(this.button10_Click);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(320, 81);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(110, 15);
			this.label14.TabIndex = 22;
			this.label14.Text = "Advanced settings:";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Enabled = false;
			this.label16.Location = new System.Drawing.Point(466, 296);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(11, 15);
			this.label16.TabIndex = 55;
			this.label16.Text = "-";
			this.label16.Visible = false;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(33, 81);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(101, 15);
			this.label13.TabIndex = 21;
			this.label13.Text = "General settings:";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Enabled = false;
			this.label17.Location = new System.Drawing.Point(424, 296);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(11, 15);
			this.label17.TabIndex = 54;
			this.label17.Text = "-";
			this.label17.Visible = false;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Enabled = false;
			this.label18.Location = new System.Drawing.Point(383, 296);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(11, 15);
			this.label18.TabIndex = 53;
			this.label18.Text = "-";
			this.label18.Visible = false;
			// 
			// rc4
			// 
			this.rc4.Enabled = false;
			this.rc4.Location = new System.Drawing.Point(476, 293);
			this.rc4.Name = "rc4";
			this.rc4.Size = new System.Drawing.Size(31, 21);
			this.rc4.TabIndex = 52;
			this.rc4.Text = "8888";
			this.rc4.Visible = false;
			// 
			// rc3
			// 
			this.rc3.Enabled = false;
			this.rc3.Location = new System.Drawing.Point(434, 293);
			this.rc3.Name = "rc3";
			this.rc3.Size = new System.Drawing.Size(31, 21);
			this.rc3.TabIndex = 51;
			this.rc3.Text = "8888";
			this.rc3.Visible = false;
			// 
			// rc2
			// 
			this.rc2.Enabled = false;
			this.rc2.Location = new System.Drawing.Point(393, 293);
			this.rc2.Name = "rc2";
			this.rc2.Size = new System.Drawing.Size(31, 21);
			this.rc2.TabIndex = 50;
			this.rc2.Text = "8888";
			this.rc2.Visible = false;
			// 
			// rc1
			// 
			this.rc1.Enabled = false;
			this.rc1.Location = new System.Drawing.Point(351, 293);
			this.rc1.Name = "rc1";
			this.rc1.Size = new System.Drawing.Size(31, 21);
			this.rc1.TabIndex = 49;
			this.rc1.Text = "8888";
			this.rc1.Visible = false;
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.SystemColors.ControlLight;
			this.tabPage2.Controls.Add(this.pictureBox1);
			this.tabPage2.Controls.Add(this.button11);
			this.tabPage2.Controls.Add(this.label21);
			this.tabPage2.Controls.Add(this.offsetY);
			this.tabPage2.Controls.Add(this.label22);
			this.tabPage2.Controls.Add(this.usethis);
			this.tabPage2.Controls.Add(this.label23);
			this.tabPage2.Controls.Add(this.label24);
			this.tabPage2.Controls.Add(this.razmak);
			this.tabPage2.Controls.Add(this.xBox);
			this.tabPage2.Controls.Add(this.xP);
			this.tabPage2.Controls.Add(this.label25);
			this.tabPage2.Controls.Add(this.yP);
			this.tabPage2.Controls.Add(this.yBox);
			this.tabPage2.Controls.Add(this.label26);
			this.tabPage2.Controls.Add(this.label27);
			this.tabPage2.Controls.Add(this.providnost);
			this.tabPage2.Controls.Add(this.label28);
			this.tabPage2.Controls.Add(this.label19);
			this.tabPage2.Controls.Add(this.comboBox1);
			this.tabPage2.Controls.Add(this.label20);
			this.tabPage2.Controls.Add(this.button5);
			this.tabPage2.Controls.Add(this.txtWaterMark);
			this.tabPage2.Controls.Add(this.label15);
			this.tabPage2.Location = new System.Drawing.Point(4, 24);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(546, 335);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Watermarker";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Black;
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox1.Location = new System.Drawing.Point(279, 131);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(267, 200);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 27;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
			this.pictureBox1.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
			// 
			// button11
			// 
			this.button11.Location = new System.Drawing.Point(436, 5);
			this.button11.Name = "button11";
			this.button11.Size = new System.Drawing.Size(105, 31);
			this.button11.TabIndex = 65;
			this.button11.Text = "Set as default";
			this.button11.UseVisualStyleBackColor = true;
			this.button11.Click += new System.EventHandler(this.button11_Click);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(115, 103);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(17, 15);
			this.label21.TabIndex = 64;
			this.label21.Text = "Y:";
			// 
			// offsetY
			// 
			this.offsetY.Location = new System.Drawing.Point(138, 100);
			this.offsetY.Name = "offsetY";
			this.offsetY.Size = new System.Drawing.Size(23, 21);
			this.offsetY.TabIndex = 63;
			this.offsetY.Text = "20";
			this.offsetY.TextChanged += new System.EventHandler(this.offsetY_TextChanged);
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(32, 103);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(55, 15);
			this.label22.TabIndex = 62;
			this.label22.Text = "Offset  X:";
			// 
			// usethis
			// 
			this.usethis.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.usethis.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.usethis.FormattingEnabled = true;
			this.usethis.Items.AddRange(new object[] {
			"USE COORDINATES",
			"USE POSITIONING"});
			this.usethis.Location = new System.Drawing.Point(6, 6);
			this.usethis.Name = "usethis";
			this.usethis.Size = new System.Drawing.Size(129, 24);
			this.usethis.TabIndex = 55;
			this.usethis.Text = "USE POSITIONING";
			this.usethis.SelectedIndexChanged += new System.EventHandler(this.usethis_SelectedIndexChanged);
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(180, 131);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(18, 15);
			this.label23.TabIndex = 61;
			this.label23.Text = "%";
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(17, 38);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(126, 15);
			this.label24.TabIndex = 59;
			this.label24.Text = "Horizontal coordinate:";
			// 
			// razmak
			// 
			this.razmak.Location = new System.Drawing.Point(88, 100);
			this.razmak.Name = "razmak";
			this.razmak.Size = new System.Drawing.Size(21, 21);
			this.razmak.TabIndex = 56;
			this.razmak.Text = "20";
			this.razmak.TextChanged += new System.EventHandler(this.razmak_TextChanged);
			// 
			// xBox
			// 
			this.xBox.AutoCompleteCustomSource.AddRange(new string[] {
			"LEFT",
			"CENTER",
			"RIGHT"});
			this.xBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.xBox.CausesValidation = false;
			this.xBox.FormattingEnabled = true;
			this.xBox.Items.AddRange(new object[] {
			"LEFT",
			"CENTER",
			"RIGHT"});
			this.xBox.Location = new System.Drawing.Point(349, 31);
			this.xBox.Name = "xBox";
			this.xBox.Size = new System.Drawing.Size(82, 23);
			this.xBox.TabIndex = 54;
			this.xBox.Text = "CENTER";
			this.xBox.SelectedIndexChanged += new System.EventHandler(this.xBox_SelectedIndexChanged);
			// 
			// xP
			// 
			this.xP.Enabled = false;
			this.xP.Location = new System.Drawing.Point(150, 35);
			this.xP.Name = "xP";
			this.xP.Size = new System.Drawing.Size(56, 21);
			this.xP.TabIndex = 49;
			this.xP.Text = "0";
			this.xP.TextChanged += new System.EventHandler(this.xP_TextChanged);
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(231, 34);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(112, 15);
			this.label25.TabIndex = 57;
			this.label25.Text = "Horizontal position:";
			// 
			// yP
			// 
			this.yP.Enabled = false;
			this.yP.Location = new System.Drawing.Point(150, 59);
			this.yP.Name = "yP";
			this.yP.Size = new System.Drawing.Size(56, 21);
			this.yP.TabIndex = 50;
			this.yP.Text = "0";
			this.yP.TextChanged += new System.EventHandler(this.yP_TextChanged);
			// 
			// yBox
			// 
			this.yBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.yBox.FormattingEnabled = true;
			this.yBox.Items.AddRange(new object[] {
			"UP",
			"MIDDLE",
			"DOWN"});
			this.yBox.Location = new System.Drawing.Point(349, 54);
			this.yBox.Name = "yBox";
			this.yBox.Size = new System.Drawing.Size(82, 23);
			this.yBox.TabIndex = 53;
			this.yBox.Text = "DOWN";
			this.yBox.SelectedIndexChanged += new System.EventHandler(this.yBox_SelectedIndexChanged);
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(32, 62);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(111, 15);
			this.label26.TabIndex = 60;
			this.label26.Text = "Vertical coordinate:";
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(231, 57);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(100, 15);
			this.label27.TabIndex = 58;
			this.label27.Text = "Veritical position:";
			// 
			// providnost
			// 
			this.providnost.Location = new System.Drawing.Point(132, 128);
			this.providnost.Name = "providnost";
			this.providnost.Size = new System.Drawing.Size(42, 21);
			this.providnost.TabIndex = 51;
			this.providnost.Text = "0";
			this.providnost.TextChanged += new System.EventHandler(this.providnost_TextChanged);
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(17, 131);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(108, 15);
			this.label28.TabIndex = 52;
			this.label28.Text = "WM Transparency:";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(33, 176);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(58, 15);
			this.label19.TabIndex = 48;
			this.label19.Text = "WM from:";
			// 
			// comboBox1
			// 
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Items.AddRange(new object[] {
			"Text",
			"Picture"});
			this.comboBox1.Location = new System.Drawing.Point(99, 173);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(119, 23);
			this.comboBox1.TabIndex = 47;
			this.comboBox1.Text = "Text";
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(32, 205);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(51, 15);
			this.label20.TabIndex = 46;
			this.label20.Text = "WM text:";
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(183, 306);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(73, 22);
			this.button5.TabIndex = 44;
			this.button5.Text = "Set font";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// txtWaterMark
			// 
			this.txtWaterMark.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtWaterMark.Location = new System.Drawing.Point(24, 221);
			this.txtWaterMark.MaximumSize = new System.Drawing.Size(232, 71);
			this.txtWaterMark.Multiline = true;
			this.txtWaterMark.Name = "txtWaterMark";
			this.txtWaterMark.Size = new System.Drawing.Size(232, 71);
			this.txtWaterMark.TabIndex = 45;
			this.txtWaterMark.Text = "WaterMark me UP! All rights reserved!  2007";
			this.txtWaterMark.TextChanged += new System.EventHandler(this.txtWaterMark_TextChanged);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Location = new System.Drawing.Point(276, 112);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(186, 15);
			this.label15.TabIndex = 28;
			this.label15.Text = "Preview (scaled on mouse over):";
			// 
			// button12
			// 
			this.button12.Location = new System.Drawing.Point(118, 362);
			this.button12.Name = "button12";
			this.button12.Size = new System.Drawing.Size(95, 25);
			this.button12.TabIndex = 65;
			this.button12.Text = "WATERMARK";
			this.button12.UseVisualStyleBackColor = true;
			this.button12.Click += new System.EventHandler(this.button12_Click);
			// 
			// button8
			// 
			this.button8.Location = new System.Drawing.Point(34, 393);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(169, 24);
			this.button8.TabIndex = 66;
			this.button8.Text = "RESIZE && WATERMARK";
			this.button8.UseVisualStyleBackColor = true;
			this.button8.Click += new System.EventHandler(this.button8_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.CheckPathExists = false;
			this.saveFileDialog1.DefaultExt = "wup";
			this.saveFileDialog1.Filter = "Watermark me UP files |*.wup|All files |*.*\"";
			this.saveFileDialog1.RestoreDirectory = true;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "wup";
			this.openFileDialog1.Filter = "Watermark me UP files |*.wup|All files |*.*\"";
			this.openFileDialog1.RestoreDirectory = true;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.actionsToolStripMenuItem,
			this.helpToolStripMenuItem,
			this.aboutToolStripMenuItem1});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(794, 24);
			this.menuStrip1.TabIndex = 70;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.resetAllToolStripMenuItem,
			this.openToolStripMenuItem,
			this.saveToolStripMenuItem,
			this.exitToolStripMenuItem1});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// resetAllToolStripMenuItem
			// 
			this.resetAllToolStripMenuItem.Image = global::WindowsApplication1.Properties.Resources.resset2;
			this.resetAllToolStripMenuItem.Name = "resetAllToolStripMenuItem";
			this.resetAllToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
			this.resetAllToolStripMenuItem.Text = "Reset All";
			this.resetAllToolStripMenuItem.Click += new System.EventHandler(this.resetAllToolStripMenuItem_Click);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Image = global::WindowsApplication1.Properties.Resources.open;
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
			this.openToolStripMenuItem.Text = "Open";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Image = global::WindowsApplication1.Properties.Resources.save;
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
			this.saveToolStripMenuItem.Text = "Save As";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// exitToolStripMenuItem1
			// 
			this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
			this.exitToolStripMenuItem1.Size = new System.Drawing.Size(127, 22);
			this.exitToolStripMenuItem1.Text = "Exit";
			this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem1_Click);
			// 
			// actionsToolStripMenuItem
			// 
			this.actionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.loadWatermarkToolStripMenuItem,
			this.addImagesToolStripMenuItem,
			this.deleteImageToolStripMenuItem,
			this.resizeToolStripMenuItem,
			this.watermarkToolStripMenuItem,
			this.resizeWatermarkToolStripMenuItem});
			this.actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
			this.actionsToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
			this.actionsToolStripMenuItem.Text = "Actions";
			// 
			// loadWatermarkToolStripMenuItem
			// 
			this.loadWatermarkToolStripMenuItem.Image = global::WindowsApplication1.Properties.Resources._watermark;
			this.loadWatermarkToolStripMenuItem.Name = "loadWatermarkToolStripMenuItem";
			this.loadWatermarkToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.loadWatermarkToolStripMenuItem.Text = "Load watermark";
			this.loadWatermarkToolStripMenuItem.Click += new System.EventHandler(this.loadWatermarkToolStripMenuItem_Click);
			// 
			// addImagesToolStripMenuItem
			// 
			this.addImagesToolStripMenuItem.Image = global::WindowsApplication1.Properties.Resources._picture;
			this.addImagesToolStripMenuItem.Name = "addImagesToolStripMenuItem";
			this.addImagesToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.addImagesToolStripMenuItem.Text = "Add image/s";
			this.addImagesToolStripMenuItem.Click += new System.EventHandler(this.addImagesToolStripMenuItem_Click);
			// 
			// deleteImageToolStripMenuItem
			// 
			this.deleteImageToolStripMenuItem.Image = global::WindowsApplication1.Properties.Resources.delete1;
			this.deleteImageToolStripMenuItem.Name = "deleteImageToolStripMenuItem";
			this.deleteImageToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.deleteImageToolStripMenuItem.Text = "Remove image";
			this.deleteImageToolStripMenuItem.Click += new System.EventHandler(this.deleteImageToolStripMenuItem_Click);
			// 
			// resizeToolStripMenuItem
			// 
			this.resizeToolStripMenuItem.Name = "resizeToolStripMenuItem";
			this.resizeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.resizeToolStripMenuItem.Text = "Resize";
			this.resizeToolStripMenuItem.Click += new System.EventHandler(this.resizeToolStripMenuItem_Click);
			// 
			// watermarkToolStripMenuItem
			// 
			this.watermarkToolStripMenuItem.Name = "watermarkToolStripMenuItem";
			this.watermarkToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.watermarkToolStripMenuItem.Text = "Watermark";
			this.watermarkToolStripMenuItem.Click += new System.EventHandler(this.watermarkToolStripMenuItem_Click);
			// 
			// resizeWatermarkToolStripMenuItem
			// 
			this.resizeWatermarkToolStripMenuItem.Name = "resizeWatermarkToolStripMenuItem";
			this.resizeWatermarkToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.resizeWatermarkToolStripMenuItem.Text = "Resize && watermark";
			this.resizeWatermarkToolStripMenuItem.Click += new System.EventHandler(this.resizeWatermarkToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.generalHelpToolStripMenuItem,
			this.registationToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
			this.helpToolStripMenuItem.Text = "Help";
			this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
			// 
			// generalHelpToolStripMenuItem
			// 
			this.generalHelpToolStripMenuItem.Name = "generalHelpToolStripMenuItem";
			this.generalHelpToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
			this.generalHelpToolStripMenuItem.Text = "General help";
			this.generalHelpToolStripMenuItem.Click += new System.EventHandler(this.generalHelpToolStripMenuItem_Click);
			// 
			// registationToolStripMenuItem
			// 
			this.registationToolStripMenuItem.Name = "registationToolStripMenuItem";
			this.registationToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
			this.registationToolStripMenuItem.Text = "Registation";
			this.registationToolStripMenuItem.Click += new System.EventHandler(this.registationToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem1
			// 
			this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
			this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(48, 20);
			this.aboutToolStripMenuItem1.Text = "About";
			this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem1_Click);
			// 
			// assybrowser
			// 
			this.assybrowser.Multiselect = true;
			this.assybrowser.RestoreDirectory = true;
			// 
			// Form4
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(794, 430);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.button8);
			this.Controls.Add(this.button12);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.button6);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Form4";
			this.Text = "Watermark me UP";
			this.groupBox1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		//for drag and drop in lisBox
		void listBox4_DragOver(object sender, DragEventArgs e)
		{
			// Only file drops get an effect. For other data the effect stays None, so the drop is
			// refused and DragDrop does not run.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Move;
			}
		}

		/// <summary>
		/// Appends dropped paths to listBox4 and to fileList in the same order, so index k of the
		/// list box is index k of fileList, as removal relies on.
		/// </summary>
		void listBox4_DragDrop(object sender, DragEventArgs e)
		{
			try
			{
				if (e.Data.GetDataPresent(DataFormats.FileDrop))
				{
					// FileDrop data is an array of full paths. Nothing is filtered by type here; a
					// path that does not load as an image is counted as a failure by the batch
					// loops.
					string[] names = (string[])e.Data.GetData(DataFormats.FileDrop);

					listBox4.Items.AddRange(names);
					// With nothing loaded yet, the dropped paths become the whole list.
					if (fileList == null)
					{
						fileList = new string[names.Length];
						names.CopyTo(fileList, 0);
					}
					else
					{
						// Grows the array by copying: 3 existing paths plus 2 dropped give 5, with
						// the dropped ones at indices 3 and 4.
						string[] tempFL = new string[fileList.Length];
						fileList.CopyTo(tempFL, 0);
						fileList = new string[fileList.Length + names.Length];
						tempFL.CopyTo(fileList, 0);
						names.CopyTo(fileList, tempFL.Length);
					}

				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
			}
		}
		#region Form
		/// <summary>
		/// Only the form's own MouseDown is wired, so presses on child controls do not move the
		/// window.
		/// </summary>
		private void Form1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{

			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{

				// Releases the mouse capture the form took on the press, so the synthetic
				// title-bar press that follows can start the move.
				ReleaseCapture();
				SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
			}

		}
		#endregion
		#region Dispose
		/// <summary>
		/// components holds the tooltip and image list; the base call disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Load Images

		/// <summary>
		/// Replaces the list instead of appending, and does not touch listBox4. fileList is cleared
		/// first, so a cancelled dialog leaves it null.
		/// </summary>
		private void button9_Click(object sender, EventArgs e)
		{
			fileList = null;
			OpenFileDialog loadImg = new OpenFileDialog();
			loadImg.InitialDirectory = "";
			loadImg.Filter = "Image files|*.GIF; *.JPG; *.JPEG; *.BMP|All files (*.*)|*.*";
			loadImg.FilterIndex = 1;
			loadImg.RestoreDirectory = true;
			loadImg.Multiselect = true;
			loadImg.Title = "Watermark me UP! Browser";
			if (loadImg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					// OpenFile opens the first selected file for reading; the using block only
					// closes it again.
					if ((myStream = loadImg.OpenFile()) != null)
					{
						using (myStream)
						{
							// FileNames holds every selected path, in dialog order.
							fileList = loadImg.FileNames;
							filename = loadImg.FileName;
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
				}
			}
		}

		/// <summary>
		/// Image picker used by the resize routines when nothing is loaded. It replaces fileList
		/// and leaves listBox4 unchanged, so the prompted images are not listed.
		/// </summary>
		private void AddImages()
		{
			fileList = null;
			OpenFileDialog loadImg = new OpenFileDialog();
			loadImg.InitialDirectory = "d:\\slike";
			loadImg.Filter = "Image files|*.GIF; *.JPG; *.JPEG; *.BMP|All files (*.*)|*.*";
			loadImg.FilterIndex = 1;
			loadImg.RestoreDirectory = true;
			loadImg.Multiselect = true;
			loadImg.Title = "Watermark me UP! Browser";
			if (loadImg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					if ((myStream = loadImg.OpenFile()) != null)
					{
						using (myStream)
						{
							fileList = loadImg.FileNames;
							filename = loadImg.FileName;
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
				}
			}

		}
		#endregion


		#region ResizeBitmap

		/// <summary>
		/// Returns a new bitmap of exactly nWidth by nHeight with the whole source stretched into
		/// it; aspect ratio is up to the caller, and the caller disposes both bitmaps. A width or
		/// height of 0 makes the Bitmap constructor throw ArgumentException, which the resize loops
		/// count as a failed image.
		/// </summary>
		public Bitmap ResizeBitmap(Bitmap b, int nWidth, int nHeight)
		{
			Bitmap result = new Bitmap(nWidth, nHeight);
			using (g = Graphics.FromImage((System.Drawing.Image)result))
			{
				// Rendering settings come from the list boxes' selected text. With nothing
				// selected, the text matches no case and the Graphics defaults stay.
				switch (listBox1.Text)	
				{
					case "Linear":
						g.CompositingQuality = CompositingQuality.AssumeLinear;
						break;
					case "Gamma Cor.":
						g.CompositingQuality = CompositingQuality.GammaCorrected;
						break;
					case "High Quality":
						g.CompositingQuality = CompositingQuality.HighQuality;
						break;
					case "High Speed":
						g.CompositingQuality = CompositingQuality.HighSpeed;
						break;
					case "Invalid":
						g.CompositingQuality = CompositingQuality.Invalid;
						break;

				}

				// Interpolation decides how source pixels are sampled when scaling, so it has the
				// largest effect on resize quality.
				switch (listBox2.Text)
				{
					case "Bicubic":
						g.InterpolationMode = InterpolationMode.Bicubic;
						break;
					case "Bilinear":
						g.InterpolationMode = InterpolationMode.Bilinear;
						break;
					case "High":
						g.InterpolationMode = InterpolationMode.High;
						break;
					case "HQBicubic":
						g.InterpolationMode = InterpolationMode.HighQualityBicubic;
						break;
					case "HQBilinear":
						g.InterpolationMode = InterpolationMode.HighQualityBilinear;
						break;
					case "Invalid":
						g.InterpolationMode = InterpolationMode.Invalid;
						break;
					case "Low":
						g.InterpolationMode = InterpolationMode.Low;
						break;

				}

				// Smoothing mode applies to lines and shapes; for DrawImage the interpolation
				// setting above matters more.
				switch (listBox3.Text)
				{
					
					case "Anti Aliasing":
						g.SmoothingMode = SmoothingMode.AntiAlias;
						break;
					case "High Quality":
						g.SmoothingMode = SmoothingMode.HighQuality;
						break;
					case "High Speed":
						g.SmoothingMode = SmoothingMode.HighSpeed;
						break;
					case "Invalid":
						g.SmoothingMode = SmoothingMode.Invalid;
						break;
					case "None":
						g.SmoothingMode = SmoothingMode.None;
						break;

				}
				// Giving both a destination width and height scales the entire source into that
				// rectangle.
				g.DrawImage(b, 0, 0, nWidth, nHeight);
			}
			return result;
		}
		#endregion

		#region ResizeAll functions
		/// <summary>
		/// Resizes every image to the exact width and height typed, ignoring aspect ratio, and
		/// saves it in the source's format either over the original or into a fresh output folder.
		/// </summary>
		public void resize1()
		{
			elements = 0;
			// The single & evaluates both sides, with the same result as &&.
			while (fileList == null & brf < 2)
			{
				AddImages();
				brf++;
			}
			// If the prompts still produced nothing, the method returns without a message.
			if ((fileList == null) & (brf == 2))
			{
				return;
			}

			int fileNum = fileList.Length;
			int ws = 0;
			int he = 0;
			// Convert.ToInt16 limits sizes to 32767; controlAll has already checked that the text
			// parses.
			if (textBox1.Text != "") ws = Convert.ToInt16(textBox1.Text);
			else ws = 0;
			if (textBox2.Text != "") he = Convert.ToInt16(textBox2.Text);
			else he = 0;
			// The output folder is derived from the first image's folder only, so all outputs land
			// there, even for images from other folders.
			string resFile = direktorij(fileList[0]);
			//disable controls
			disableAll();

			//resizing loop with counting errors

			for (p = 0; p < fileNum; p++)
			{
				try
				{

					fpath = fileList[p];

					//regular images
					bmSrc = new Bitmap(fpath);

					// The resize happens before the format is read and the source is disposed,
					// while the source bitmap is still valid.
					bmSave = ResizeBitmap(bmSrc, ws, he);


					// RawFormat keeps the source's encoding, so a JPEG is saved as JPEG.
					ImageFormat format = bmSrc.RawFormat;

					// A bitmap loaded from a file keeps that file locked until disposed, so this
					// must happen before the save when overwriting the original.
					bmSrc.Dispose();
					if (overwrite.Checked == false && p == elements)
					{
						// Only the first image that loads picks the folder: p equals elements while
						// every image before it failed. If "…output" exists, the loop tries
						// "…output1", "…output2" and so on, and creates the first free name. Later
						// images reuse resFile.
						int pok = resFile.Length;
						for (int ii = 0; ii < int.MaxValue; ii++)
						{
							if (Directory.Exists(resFile) == false)
							{
								Directory.CreateDirectory(resFile);
								break;
							}
							else resFile = resFile.Substring(0, pok) + Convert.ToString(ii + 1);
						}
					}
					// With overwrite checked, fpath still holds the source path, so the save
					// replaces the original.
					if (overwrite.Checked == false)
					{
						// imeslike returns the name with its leading separator, so plain
						// concatenation gives folder plus separator plus name.
						fpath = resFile + imeslike(fpath);
					}

					//save file
					bmSave.Save(fpath, format);
					bmSave.Dispose();

					//refresh progress bar
					Application.DoEvents();
					// Progress is set before the index advances: with 4 files it shows 0, 25, 50
					// and 75, and 100 is set after the loop. DoEvents repaints the window during
					// this synchronous loop, while disableAll keeps the controls from starting
					// another action.
					progressBar1.Value = p * 100 / (fileNum);

					Application.DoEvents();

				}


				catch (ArgumentException)
				{


					// Only ArgumentException, which GDI+ raises for a missing or unreadable image
					// or a zero size, is counted; other exception types are not caught here.
					elements++;
					Application.DoEvents();
					progressBar1.Value = p * 100 / (fileNum);
					Application.DoEvents();
				}
			}

			//enable controls
			enableAll();


			// Filled bar while the result message is up, then cleared once it is dismissed.
			progressBar1.Value = 100;
			progressBar1.Refresh();

			MessageBox.Show("Resizing finished. " + Environment.NewLine + Environment.NewLine + "Failed to resize:" + Convert.ToString(elements),
			"Watermark me UP result                          ", MessageBoxButtons.OK);
			// Shows the output folder in the system file manager.
			OpenFolder(resFile);


			progressBar1.Value = 0;
			progressBar1.Refresh();
		}
		/// <summary>
		/// Same flow as resize1, but only the width is typed and each image's height follows from
		/// its own aspect ratio.
		/// </summary>
		public void resize2()
		{
			elements = 0;
			while (fileList == null & brf < 2)
			{
				AddImages();
				brf++;
			}
			if ((fileList == null) & (brf == 2))
			{
				return;
			}
			int fileNum = fileList.Length;
			//get all inputs
			int ws;
			int he;
			System.Drawing.Imaging.ImageFormat format;
			if (textBox1.Text != "") ws = Convert.ToInt16(textBox1.Text);
			else ws = 0;
			if (textBox2.Text != "") he = Convert.ToInt16(textBox2.Text);
			else he = 0;
			// As in resize1, all outputs go to a folder next to the first image.
			string resFile = direktorij(fileList[0]);
			//disable controls
			disableAll();

			for (p = 0; p < fileNum; p++)
			{

				fpath = fileList[p];
				try
				{
					//regular images
					bmSrc = new Bitmap(fpath);
					// Integer arithmetic truncates: 1600 by 1200 at width 800 gives 800 * 1200 /
					// 1600 = 600, and 1000 by 333 at width 500 gives 166.
					he = Convert.ToInt16(bmSrc.Height * ws / bmSrc.Width);
					bmSave = ResizeBitmap(bmSrc, ws, he);
					format = bmSrc.RawFormat;
					// The source is released before saving, so an overwrite can replace it.
					bmSrc.Dispose();
					if (overwrite.Checked == false && p == elements)
					{
						int pok = resFile.Length;
						for (int ii = 0; ii < int.MaxValue; ii++)
						{
							if (Directory.Exists(resFile) == false)
							{
								Directory.CreateDirectory(resFile);
								break;
							}
							else resFile = resFile.Substring(0, pok) + Convert.ToString(ii + 1);
						}
					}
					if (overwrite.Checked == false)
					{
						fpath = resFile + imeslike(fpath);
					}

					//save file
					bmSave.Save(fpath, format);
					bmSave.Dispose();

					//refresh progress bar
					Application.DoEvents();
					progressBar1.Value = p * 100 / (fileNum);

					Application.DoEvents();
				}
				catch (ArgumentException)
				{
					elements++;
					Application.DoEvents();
					progressBar1.Value = p * 100 / (fileNum);
					Application.DoEvents();
				}

			}

			//enable controls
			enableAll();



			progressBar1.Value = 100;
			progressBar1.Refresh();
			MessageBox.Show("Resizing finished. " + Environment.NewLine + Environment.NewLine + "Failed to resize:" + Convert.ToString(elements), "Watermark me UP result                          ", MessageBoxButtons.OK);
			OpenFolder(resFile);

			progressBar1.Value = 0;
			progressBar1.Refresh();
		}
		/// <summary>
		/// Same flow as resize1, but only the height is typed and each width follows from the
		/// image's aspect ratio.
		/// </summary>
		public void resize3()
		{
			elements = 0;
			while (fileList == null & brf < 2)
			{
				AddImages();
				brf++;
			}
			if ((fileList == null) & (brf == 2))
			{
				return;
			}

			int fileNum = fileList.Length;
			int ws = 0;
			int he = 0;
			System.Drawing.Imaging.ImageFormat format;
			if (textBox1.Text != "") ws = Convert.ToInt16(textBox1.Text);
			else ws = 0;
			if (textBox2.Text != "") he = Convert.ToInt16(textBox2.Text);
			else he = 0;
			string resFile = direktorij(fileList[0]);
			//disable controls
			disableAll();

			for (p = 0; p < fileNum; p++)
			{
				try
				{
					fpath = fileList[p];
					//regular images
					bmSrc = new Bitmap(fpath);
					// For example, 1200 by 1600 at height 800 gives 1200 * 800 / 1600 = 600.
					ws = Convert.ToInt16(bmSrc.Width * he / bmSrc.Height);
					bmSave = ResizeBitmap(bmSrc, ws, he);
					format = bmSrc.RawFormat;
					bmSrc.Dispose();
					if (overwrite.Checked == false && p == elements)
					{
						int pok = resFile.Length;
						for (int ii = 0; ii < int.MaxValue; ii++)
						{
							if (Directory.Exists(resFile) == false)
							{
								Directory.CreateDirectory(resFile);
								break;
							}
							else resFile = resFile.Substring(0, pok) + Convert.ToString(ii + 1);
						}
					}
					if (overwrite.Checked == false)
					{
						fpath = resFile + imeslike(fpath);
					}

					//save file
					bmSave.Save(fpath, format);
					bmSave.Dispose();

					//refresh progress bar
					Application.DoEvents();
					progressBar1.Value = p * 100 / (fileNum);

					Application.DoEvents();
				}
				catch (ArgumentException)
				{
					elements++;
					Application.DoEvents();
					progressBar1.Value = p * 100 / (fileNum);
					Application.DoEvents();
				}

			}

			//enable controls
			enableAll();



			progressBar1.Value = 100;
			progressBar1.Refresh();
			MessageBox.Show("Resizing finished. " + Environment.NewLine + Environment.NewLine + "Failed to resize:" + Convert.ToString(elements), "Watermark me UP result                          ", MessageBoxButtons.OK);
			OpenFolder(resFile);


			progressBar1.Value = 0;
			progressBar1.Refresh();

		}
		/// <summary>
		/// Scales every image by the percentage in textBox3, applied to both sides, so aspect ratio
		/// is kept.
		/// </summary>
		public void resize4()
		{

			elements = 0;
			while (fileList == null & brf < 2)
			{
				AddImages();
				brf++;
			}
			if ((fileList == null) & (brf == 2))
			{
				return;
			}

			int fileNum = fileList.Length;
			int ws;
			int he;
			System.Drawing.Imaging.ImageFormat format;
			string resFile = direktorij(fileList[0]);
			//disable controls
			disableAll();

			for (p = 0; p < fileNum; p++)
			{

				fpath = fileList[p];

				// Checked per image; with the box empty, nothing is processed and the loop just
				// runs out.
				if (textBox3.Text != "")
				{
					try
					{
						bmSrc = new Bitmap(fpath);
						// 50 percent of 1024 gives 512, and 33 percent of 1000 gives 330, with
						// integer division truncating.
						ws = Convert.ToInt16((Convert.ToInt16(textBox3.Text) * bmSrc.Width) / 100);
						he = Convert.ToInt16((Convert.ToInt16(textBox3.Text) * bmSrc.Height) / 100);
						bmSave = ResizeBitmap(bmSrc, ws, he);
						format = bmSrc.RawFormat;

						bmSrc.Dispose();


						if (overwrite.Checked == false && p == elements)
						{
							int pok = resFile.Length;
							for (int ii = 0; ii < int.MaxValue; ii++)
							{
								if (Directory.Exists(resFile) == false)
								{
									Directory.CreateDirectory(resFile);
									break;
								}
								else resFile = resFile.Substring(0, pok) + Convert.ToString(ii + 1);
							}
						}
						if (overwrite.Checked == false)
						{
							fpath = resFile + imeslike(fpath);
						}


						//save file
						bmSave.Save(fpath, format);
						bmSave.Dispose();

						//refresh progress bar
						Application.DoEvents();
						progressBar1.Value = p * 100 / (fileNum);

						Application.DoEvents();
					}
					catch (ArgumentException)
					{
						elements++;
						Application.DoEvents();
						progressBar1.Value = p * 100 / (fileNum);
						Application.DoEvents();
					}
				}
			}

			//enable controls
			enableAll();



			progressBar1.Value = 100;
			progressBar1.Refresh();
			MessageBox.Show("Resizing finished. " + Environment.NewLine + Environment.NewLine + "Failed to resize:" + Convert.ToString(elements), "Watermark me UP result                          ", MessageBoxButtons.OK);
			OpenFolder(resFile);


			progressBar1.Value = 0;
			progressBar1.Refresh();

		}
		/// <summary>
		/// Shared entry for RESIZE and the Resize menu item. It checks that the filled size boxes
		/// parse, then dispatches to one of the four resize routines.
		/// </summary>
		private void controlAll()
		{
			int ws;
			try
			{
				// ws is discarded; the conversions only test that each filled box holds an
				// integer. Only FormatException is caught here.
				if (textBox1.Text != "") { ws = Convert.ToInt16(textBox1.Text); }
				if (textBox2.Text != "") { ws = Convert.ToInt16(textBox2.Text); }
				if (textBox3.Text != "") { ws = Convert.ToInt16(textBox3.Text); }
			}

			catch (FormatException)
			{
				MessageBox.Show("Values must be integers");
				return;
			}
			// The same resize is dispatched on both branches. With overwrite checked it runs only
			// once the question is confirmed, and Cancel resizes nothing.
			if (overwrite.Checked && (MessageBox.Show("Original pictures will be overwrited! Proceed?",
						"Watermark me UP!", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK))
			{
				if (textBox1.Text != "" & textBox2.Text != "") resize1();
				if (textBox1.Text != "" & textBox2.Text == "") resize2();
				if (textBox1.Text == "" & textBox2.Text != "") resize3();
				if (textBox3.Text != "") resize4();
			}
			else if (overwrite.Checked == false)
			{
				// The TextChanged handlers keep percent and width/height from being filled at
				// once, so at most one of these calls runs. With every box empty, none runs.
				if (textBox1.Text != "" & textBox2.Text != "") resize1();
				if (textBox1.Text != "" & textBox2.Text == "") resize2();
				if (textBox1.Text == "" & textBox2.Text != "") resize3();
				if (textBox3.Text != "") resize4();
			}



		}
		#endregion

		#region Event handling
		/// <summary>
		/// RESIZE button.
		/// </summary>
		private void button6_Click(object sender, System.EventArgs e)
		{
			controlAll();

		}
		/// <summary>
		/// Percent and width/height are exclusive modes. Typing a percentage clears the explicit
		/// sizes. A box that was just cleared clears nothing, so it does not wipe what was typed.
		/// </summary>
		private void textBox3_TextChanged(object sender, System.EventArgs e)
		{
			if (textBox3.Text == "") return;
			textBox1.Text = "";
			textBox2.Text = "";
		}
		/// <summary>
		/// Typing a width or height clears only the percentage, so both dimensions can be filled
		/// together for resize1.
		/// </summary>
		private void textBox2_TextChanged(object sender, System.EventArgs e)
		{
			if (textBox2.Text == "") return;
			textBox3.Text = "";
		}
		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			if (textBox1.Text == "") return;
			textBox3.Text = "";
		}
		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}
		private void exitToolStripMenuItem3_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}
		private void exitToolStripMenuItem2_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}
		#endregion

		#region Path handling
		/// <summary>
		/// Full output path for one image; the result equals direktorij(fpath) followed by
		/// imeslike(fpath).
		/// </summary>
		public string putanja(string fpath)
		{

			string direktorij, filename;
			int pok = 0;
			// This scans back for the last directory separator. The loop stops before index 0, so a
			// path without one gives pok 0 and the whole string counts as the file name.
			for (int i = fpath.Length - 1; i > 0; i--)
			{
				if (fpath[i] == Path.DirectorySeparatorChar)
				{
					pok = i;
					break;
				}
			}
			direktorij = fpath.Substring(0, pok);
			// The file part keeps its leading separator. For example, "C:\a\b.jpg" gives directory
			// "C:\a" and name "\b.jpg".
			filename = fpath.Substring(pok, fpath.Length - pok);
			direktorij = direktorij + Path.DirectorySeparatorChar + "Watermark me UP output" + filename;
			return direktorij;
		}
		/// <summary>
		/// File name with its leading separator: "C:\a\b.jpg" gives "\b.jpg". A path without a
		/// separator is returned whole.
		/// </summary>
		public string imeslike(string fpath)
		{

			string filename;
			int pok = 0;
			for (int i = fpath.Length - 1; i > 0; i--)
			{
				if (fpath[i] == Path.DirectorySeparatorChar)
				{
					pok = i;
					break;
				}
			}
			// The name keeps the separator so that callers can append it directly to a folder
			// path.
			filename = fpath.Substring(pok, fpath.Length - pok);
			return filename;
		}
		/// <summary>
		/// Output folder beside an image: "C:\a\b.jpg" gives "C:\a", the separator, and the fixed
		/// output folder name. Callers add digits to this name when it already exists.
		/// </summary>
		public string direktorij(string fpath)
		{

			string direktorij;
			int pok = 0;
			for (int i = fpath.Length - 1; i > 0; i--)
			{
				if (fpath[i] == Path.DirectorySeparatorChar)
				{
					pok = i;
					break;
				}
			}
			// Without any separator, pok stays 0, so the result starts with the separator itself.
			direktorij = fpath.Substring(0, pok);
			direktorij = direktorij + Path.DirectorySeparatorChar + "Watermark me UP output";
			return direktorij;
		}

		//hands the output folder to the file manager: Process.Start(folder) throws under Mono on Unix
		private static void OpenFolder(string folder)
		{
			// On Unix, the folder goes to xdg-open; elsewhere, Process.Start opens the folder
			// through the shell.
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				Process.Start("xdg-open", "\"" + folder + "\"");
			else
				Process.Start(folder);
		}
		#endregion

		#region Last Settings Handling
		/// <summary>
		/// Shows the warning on every change of the box, including a change made by LoadSettings.
		/// </summary>
		private void overwrite_CheckedChanged(object sender, System.EventArgs e)
		{
			toolTip1.Show("If checked original images will be lost!\nThis action is irreversible!", overwrite);
		}
		#endregion

		#region Watermarking

		#region FileBrowser
		/// <summary>
		/// Appends the picked files to fileList, unlike AddImages, which replaces it, and then
		/// rebuilds listBox4 from fileList and selects the first entry, which triggers a preview.
		/// </summary>
		private void BrowseFiles()
		{
			String[] temp = null;

			assybrowser.InitialDirectory = "";
			assybrowser.Filter = "Image files|*.JPG; *.JPEG; *.BMP|All files (*.*)|*.*";
			assybrowser.FilterIndex = 1;


			assybrowser.Multiselect = true;
			assybrowser.Title = "WaterMark me UP! Browser";


			if (assybrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					if ((myStream = assybrowser.OpenFile()) != null)
					{
						using (myStream)
						{
							// With nothing loaded, the selection becomes the whole list.
							if (fileList == null)
							{
								fileList = assybrowser.FileNames;
							}
							else
							{
								temp = assybrowser.FileNames;
								string[] fileLista = new string[fileList.Length];
								fileList.CopyTo(fileLista, 0);
								// Old paths first, then new ones: 2 loaded plus 3 picked give 5,
								// the picked ones at indices 2 to 4.
								fileList = new string[temp.Length + fileLista.Length];
								fileLista.CopyTo(fileList, 0);
								temp.CopyTo(fileList, fileLista.Length);
							}

							filename = assybrowser.FileName;

						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
				}
			}


			//reloading file names in listBox4
			listBox4.Items.Clear();
			// Rebuilding from fileList keeps the list box and the array in step even after a
			// cancelled dialog. A null or empty fileList throws here, the empty catch absorbs it,
			// and the list stays cleared.
			try
			{

				for (int h = 0; h < fileList.Length; h++)
				{
					listBox4.Items.Add(fileList[h]);
				}
				// In multi-select mode this adds index 0 to the selection. Its
				// SelectedIndexChanged redraws the preview from listBox4.Text, the text of the
				// first selected item.
				listBox4.SetSelected(0, true);
			}
			catch (Exception)
			{

			}

		}
		private void button4_Click(object sender, EventArgs e)
		{
			BrowseFiles();

		}
		#endregion


		#region DeleteImg
		/// <summary>
		/// Removes the entry at index n: later entries shift left, then all but the last are copied
		/// into a shorter array. ["a","b","c"] with n = 1 becomes ["a","c","c"], then ["a","c"].
		/// </summary>
		private void removeimage(int n)
		{

			try
			{
				int i = n;
				// This local i hides the field of the same name.
				for (int j = i; j < fileList.Length - 1; j++) fileList[j] = fileList[j + 1];
				// On a null or empty list, this line or the loop above throws, the empty catch
				// absorbs it, and fileList stays as it was.
				string[] temp1 = new string[fileList.Length - 1];
				for (int h = 0; h < fileList.Length - 1; h++)
				{
					temp1[h] = fileList[h];

				}
				fileList = new string[temp1.Length];
				temp1.CopyTo(fileList, 0);



			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Removes the selected entries and rebuilds the list. It works like button13_Click_1,
		/// which also returns early for a null list and resets an emptied list to null.
		/// </summary>
		private void button13_Click(object sender, EventArgs e)
		{
			// Indices are copied out first, because the loops below read from the array.
			int[] topulists1 = new int[listBox4.SelectedIndices.Count];
			listBox4.SelectedIndices.CopyTo(topulists1, 0);

			// Sorts the indices in descending order, so that removing one never shifts another
			// still waiting: a selection of 1 and 3 removes 3, then 1.
			for (int j = 0; j < listBox4.SelectedIndices.Count - 1; j++)
			{
				for (int h = j + 1; h < listBox4.SelectedIndices.Count; h++)
				{
					if (topulists1[j] < topulists1[h])
					{
						int temp5 = topulists1[j];
						topulists1[j] = topulists1[h];
						topulists1[h] = temp5;
					}
				}
			}

			// The list box is only cleared after all removals, so SelectedIndices.Count stays
			// fixed through these loops.
			for (int x = 0; x < listBox4.SelectedIndices.Count; x++)
			{
				removeimage(topulists1[x]);
			}
			// Rebuilt from fileList, so the list box matches the array again.
			listBox4.Items.Clear();
			for (int r = 0; r < fileList.Length; r++)
			{
				listBox4.Items.Add(fileList[r]);
			}
		}
		#endregion

		#region Watermark
		#region ImageRefresh
		/// <summary>
		/// Picture watermark preview: draws the loaded watermark picture onto the first selected
		/// image and shows the result. Any exception, such as a transparency that is not a number,
		/// leaves the current preview in place.
		/// </summary>
		private void imageref()
		{
			try
			{
				// The validator shows a message box for each missing input, so a refresh with
				// incomplete inputs can show several of them.
				bool cc = myurdja1();
				if (cc == false)
				{
					return;
				}
				// Setting the mode to Text fires the combo-box handler, which redraws the preview
				// as text instead.
				if (FilePath == null || FilePath == "Watermark me UP!")
				{
					comboBox1.Text = "Text";
				}
				else
				{
					// Picture opacity uses the text's alpha, 255 - t * 2.55: t = 0 gives 255, t = 50
					// gives 128 (127.5 rounded to even), and t = 100 gives 0. SetOpacity turns it
					// into the alpha factor alpha / 255.
					int pr = Convert.ToInt16(255 - Convert.ToInt16(providnost.Text) * 2.55);
					loaded = Image.FromFile(FilePath);
					Image watermarkedpic;//picture
					// listBox4.Text is the first selected path. This image becomes the preview
					// itself, so its file stays open until the preview is replaced.
					Image orig = Image.FromFile(listBox4.Text);

					// Position is computed from the two images' sizes and resolutions; see rePos.
					point = rePos(orig, loaded);
					// Draws onto orig in place and returns the same object.
					watermarkedpic = Watermarked(orig, loaded, point, pr);
					loaded.Dispose();
					// The preview it replaces is released with its file.
					Image shown = pictureBox1.Image;
					pictureBox1.Image = watermarkedpic;
					if (shown != null) shown.Dispose();

				}
			}
			catch (Exception) { }
		}
		/// <summary>
		/// Text watermark preview: measures the text on the first selected image, places it and
		/// draws it there. Exceptions leave the current preview in place.
		/// </summary>
		private void imageref1()
		{
			try
			{
				bool cc = myurdja();
				if (cc == false)
				{
					return;
				}
				// Same opacity scale as the picture preview: transparency 0 gives alpha 255, and
				// 100 gives 0.
				int th = Convert.ToInt16(255 - Convert.ToInt16(providnost.Text) * 2.55);


				Image orig = Image.FromFile(listBox4.Text);//loading the base image
				Image watermarkedpic;
				// The text is measured with a Graphics of the image itself, so the size matches
				// the resolution WatermarkedText draws at.
				Graphics fG = Graphics.FromImage(orig);
				fG.RotateTransform(0);
				z = fG.MeasureString(txtWaterMark.Text, newWMFontt);
				fG.Dispose();
				// The measured size lets the positioning modes keep the whole text box inside the
				// edge offsets.
				point = rePos1(orig, z);
				watermarkedpic = WatermarkedText(orig, txtWaterMark.Text, point, th, newWMFontt, WMColor);
				Image shown = pictureBox1.Image;
				pictureBox1.Image = watermarkedpic;
				if (shown != null) shown.Dispose();

			}
			catch (Exception) { }
		}
		/// <summary>
		/// A new selection redraws the preview for the first selected image.
		/// </summary>
		private void listBox4_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshPreview();
		}

		#endregion


		#region wmSettings load/save
		//clears the image list and stores the current settings as default
		private void ResetSettings()
		{
			// The list box is cleared first, while fileList still holds the images, so that its
			// preview finds nothing to draw. null is then the one "no images" state that every
			// check sees.
			listBox4.Items.Clear();
			fileList = null;
			// Raised while the current values are written as the defaults.
			gen = true;
			SaveSettings("\\reSettings.dll");
			SaveWaterMarkSettings("\\wmSettings.dll");
			gen = false;
		}
		#endregion

		#region SetPictureForWM
		/// <summary>
		/// Asks for one watermark picture, switches the mode to Picture and redraws the preview.
		/// FilePath changes only when the dialog returns OK and the file opens; a cancel keeps the
		/// previous picture but still switches the mode.
		/// </summary>
		private void LoadWatermark()
		{
			OpenFileDialog loadWmImg = new OpenFileDialog();
			loadWmImg.InitialDirectory = "";
			loadWmImg.Filter = "Image files|*.PNG; *.GIF; *.JPG; *.JPEG; *.BMP|All files (*.*)|*.*";
			loadWmImg.FilterIndex = 1;
			loadWmImg.RestoreDirectory = true;
			loadWmImg.Multiselect = false;
			loadWmImg.Title = "WaterMark me UP! Browser";
			if (loadWmImg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					// The file is opened once only to prove it can be read.
					if ((myStream = loadWmImg.OpenFile()) != null)
					{
						using (myStream)
						{

							FilePath = loadWmImg.FileName;



						}

					}
				}
				catch (Exception ex)
				{
					MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
				}
			}
			// Makes the combo-box change on the next line skip its own refresh, so the preview is
			// drawn once, by the explicit call below.
			rc = true;
			comboBox1.Text = "Picture";
			RefreshPreview();
		}
		#endregion

		#region myurdja
		/// <summary>
		/// Checks the text watermark inputs. Every check runs and shows its own message box, and
		/// the result is false if any check failed.
		/// </summary>
		private bool myurdja()
		{
			bool fine = true;
			if (fileList == null)
			{
				MessageBox.Show("Image/s not loaded. Click on Load Images Button", "WM me UP! Error");
				fine = false;
			}

			// && binds tighter than ||, so this reads as razmak empty, or offsetY empty in
			// positioning mode: an empty X offset fails in either mode, and an empty Y offset only
			// in positioning mode.
			if (razmak.Text == "" || offsetY.Text == "" && usethis.Text == "USE POSITIONING")
			{
				MessageBox.Show("Please type in offset", "WM me UP! Error");
				fine = false;
			}
			if (providnost.Text == "")
			{
				MessageBox.Show("Please type in transparency", "WM me UP! Error");
				fine = false;
			}
			// Coordinates mode also needs both typed coordinates.
			if (usethis.Text == "USE COORDINATES")
			{
				if (xP.Text == "")
				{
					MessageBox.Show("Please type in horizontal coordinate", "WM me UP! Error");
					fine = false;
				}
				if (yP.Text == "")
				{
					MessageBox.Show("Please type in vertical coordinate", "WM me UP! Error");
					fine = false;
				}
			}
			return fine;
		}

		/// <summary>
		/// Same checks as myurdja, plus a loaded watermark picture.
		/// </summary>
		private bool myurdja1()
		{
			bool fine = true;
			// Both comparisons run, and comparing null with a string does not throw.
			if ((FilePath == null) | (FilePath == ""))
			{
				MessageBox.Show("Watermark not loaded. Click on Load WM Button", "WM me UP! Error");
				fine = false;
			}
			if (fileList == null)
			{
				MessageBox.Show("Image/s not loaded. Click on Load Images Button", "WM me UP! Error");
				fine = false;
			}

			if (razmak.Text == "" || offsetY.Text == "" && usethis.Text == "USE POSITIONING")
			{
				MessageBox.Show("Please type in offset", "WM me UP! Error");
				fine = false;
			}
			if (providnost.Text == "")
			{
				MessageBox.Show("Please type in transparency", "WM me UP! Error");
				fine = false;
			}
			if (usethis.Text == "USE COORDINATES")
			{
				if (xP.Text == "")
				{
					MessageBox.Show("Please type in horizontal coordinate", "WM me UP! Error");
					fine = false;
				}
				if (yP.Text == "")
				{
					MessageBox.Show("Please type in vertical coordinate", "WM me UP! Error");
					fine = false;
				}
			}
			return fine;

		}

		//checks the inputs of the selected watermark type
		private bool WatermarkInputsValid()
		{
			// Picks the validator that matches the current watermark mode.
			if (comboBox1.Text == "Picture")
			{
				return myurdja1();
			}
			else
				return myurdja();
		}
		#endregion

		#region Reposition
		/// <summary>
		/// Top-left point for a watermark of size mala inside image velika. Coordinates mode
		/// returns the typed point unchanged. Otherwise, the xBox and yBox choices pick one of nine
		/// anchors, with razmak as the gap from the left or right edge and offsetY as the gap from
		/// the top or bottom. CENTER and MIDDLE ignore the offsets.
		/// </summary>
		public Point rePos1(Image velika, SizeF mala)
		{
			Point point;
			int x = 0;
			int y = 0;
			// Typed coordinates are used as given, even if they place the watermark partly outside
			// the image.
			if (usethis.Text == "USE COORDINATES")
			{
				point = new Point((int)Convert.ToInt16(xP.Text), (int)Convert.ToInt16(yP.Text));
				return point;
			}
			// If xBox or yBox holds text matching none of the nine cases, no branch runs and the
			// point stays at (0, 0).
			if (xBox.Text == "LEFT" & yBox.Text == "UP")
			{
				x = Convert.ToInt16(razmak.Text);
				y = Convert.ToInt16(offsetY.Text);
			}
			if (xBox.Text == "LEFT" & yBox.Text == "MIDDLE")
			{
				x = Convert.ToInt16(razmak.Text);
				// velika.Height / 2 is integer division, and the float half-height is then
				// subtracted: image 600, text 30 gives 300 - 15 = 285.
				y = Convert.ToInt16((velika.Height / 2) - (mala.Height / 2));
			}
			if (xBox.Text == "LEFT" & yBox.Text == "DOWN")
			{
				x = Convert.ToInt16(razmak.Text);
				y = Convert.ToInt16(velika.Height - mala.Height - Convert.ToInt16(offsetY.Text));
			}
			if (xBox.Text == "CENTER" & yBox.Text == "UP")
			{
				x = Convert.ToInt16((velika.Width / 2) - (mala.Width / 2));
				y = Convert.ToInt16(offsetY.Text);
			}
			if (xBox.Text == "CENTER" & yBox.Text == "MIDDLE")
			{
				x = Convert.ToInt16((velika.Width / 2) - (mala.Width / 2));
				y = Convert.ToInt16((velika.Height / 2) - (mala.Height / 2));
			}
			if (xBox.Text == "CENTER" & yBox.Text == "DOWN")
			{
				x = Convert.ToInt16((velika.Width / 2) - (mala.Width / 2));
				y = Convert.ToInt16(velika.Height - mala.Height - Convert.ToInt16(offsetY.Text));
			}
			if (xBox.Text == "RIGHT" & yBox.Text == "UP")
			{
				// For example, image 800 wide, text 200 wide and gap 20 give 800 - 200 - 20 = 580.
				// A watermark wider than the image gives a negative x.
				x = Convert.ToInt16(velika.Width - mala.Width - Convert.ToInt16(razmak.Text));
				y = Convert.ToInt16(offsetY.Text);
			}
			if (xBox.Text == "RIGHT" & yBox.Text == "MIDDLE")
			{
				x = Convert.ToInt16(velika.Width - mala.Width - Convert.ToInt16(razmak.Text));
				y = Convert.ToInt16((velika.Height / 2) - (mala.Height / 2));
			}
			if (xBox.Text == "RIGHT" & yBox.Text == "DOWN")
			{
				x = Convert.ToInt16(velika.Width - mala.Width - Convert.ToInt16(razmak.Text));
				y = Convert.ToInt16(velika.Height - mala.Height - Convert.ToInt16(offsetY.Text));
			}


			// Convert.ToInt16 of a float rounds to the nearest integer, with halves going to the
			// even one.
			point = new Point(x, y);
			return point;
		}

		/// <summary>
		/// This works like rePos1, but the watermark size is scaled by the ratio of the two
		/// resolutions. Mono's libgdiplus draws it at its pixel size, so there it is placed by that.
		/// </summary>
		public Point rePos(Image velika, Image mala)
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				return rePos1(velika, mala.Size);
			// Windows path: the watermark's drawn size is its pixel size scaled by the ratio of
			// the two resolutions.
			Point point;
			int x = 0;
			int y = 0;
			if (usethis.Text == "USE COORDINATES")
			{
				point = new Point((int)Convert.ToInt16(xP.Text), (int)Convert.ToInt16(yP.Text));
				return point;
			}
			else
			{
				// For example, a 200-pixel-high watermark at 96 dpi on a 300 dpi image is drawn
				// 300 / 96 * 200 = 625 pixels high, and that drawn size is what the anchors
				// subtract.
				if (xBox.Text == "LEFT" & yBox.Text == "UP")
				{
					x = Convert.ToInt16(razmak.Text);
					y = Convert.ToInt16(offsetY.Text);
				}
				if (xBox.Text == "LEFT" & yBox.Text == "MIDDLE")
				{
					x = Convert.ToInt16(razmak.Text);
					// Halving happens after the scaling, so MIDDLE centres the drawn height.
					y = Convert.ToInt16((velika.Height / 2) - (((velika.VerticalResolution) / (mala.VerticalResolution)) * mala.Height / 2));
				}
				if (xBox.Text == "LEFT" & yBox.Text == "DOWN")
				{
					x = Convert.ToInt16(razmak.Text);
					y = Convert.ToInt16(velika.Height - (((velika.VerticalResolution) / (mala.VerticalResolution)) * mala.Height) - Convert.ToInt16(offsetY.Text));
				}
				if (xBox.Text == "CENTER" & yBox.Text == "UP")
				{
					// The same scaling is applied horizontally, with the horizontal resolutions.
					x = Convert.ToInt16((velika.Width / 2) - ((velika.HorizontalResolution) / (mala.HorizontalResolution) * mala.Width / 2));
					y = Convert.ToInt16(offsetY.Text);
				}
				if (xBox.Text == "CENTER" & yBox.Text == "MIDDLE")
				{
					x = Convert.ToInt16((velika.Width / 2) - ((velika.HorizontalResolution) / (mala.HorizontalResolution) * mala.Width / 2));
					y = Convert.ToInt16((velika.Height / 2) - (((velika.VerticalResolution) / (mala.VerticalResolution)) * mala.Height / 2));
				}
				if (xBox.Text == "CENTER" & yBox.Text == "DOWN")
				{
					x = Convert.ToInt16((velika.Width / 2) - ((velika.HorizontalResolution) / (mala.HorizontalResolution) * mala.Width / 2));
					y = Convert.ToInt16(velika.Height - ((velika.VerticalResolution) / (mala.VerticalResolution)) * mala.Height - Convert.ToInt16(offsetY.Text));
				}
				if (xBox.Text == "RIGHT" & yBox.Text == "UP")
				{
					x = Convert.ToInt16(velika.Width - ((velika.HorizontalResolution) / (mala.HorizontalResolution) * mala.Width) - Convert.ToInt16(razmak.Text));
					y = Convert.ToInt16(offsetY.Text);
				}
				if (xBox.Text == "RIGHT" & yBox.Text == "MIDDLE")
				{
					x = Convert.ToInt16(velika.Width - ((velika.HorizontalResolution) / (mala.HorizontalResolution) * mala.Width) - Convert.ToInt16(razmak.Text));
					y = Convert.ToInt16((velika.Height / 2) - (((velika.VerticalResolution) / (mala.VerticalResolution)) * mala.Height / 2));
				}
				if (xBox.Text == "RIGHT" & yBox.Text == "DOWN")
				{
					x = Convert.ToInt16(velika.Width - ((velika.HorizontalResolution) / (mala.HorizontalResolution) * mala.Width) - Convert.ToInt16(razmak.Text));
					y = Convert.ToInt16(velika.Height - (((velika.VerticalResolution) / (mala.VerticalResolution)) * mala.Height) - Convert.ToInt16(offsetY.Text));
				}


				point = new Point(x, y);
				return point;
			}
		}
		#endregion


		#region MakeWM

		/// <summary>
		/// Draws the text onto original in place and returns that same object, so the caller owns
		/// and disposes one image. opacity is an alpha from 0 to 255 combined with the colour's
		/// RGB; outside that range, Color.FromArgb throws ArgumentException, which the batch loops
		/// count as a failure.
		/// </summary>
		public static Image WatermarkedText(Image original, string text, Point myPoint, int opacity, Font myFontt, Color myWMC)
		{
			Graphics gr = Graphics.FromImage(original);
			Brush br = new SolidBrush(Color.FromArgb(opacity, myWMC));
			// The point is the top-left of the text's layout box, matching the size MeasureString
			// gave.
			gr.DrawString(text, myFontt, br, (PointF)myPoint);
			br.Dispose();
			gr.Dispose();
			return original;
		}
		#region ApplyWM
		/// <summary>
		/// WATERMARK button: picture or text batch, depending on the mode.
		/// </summary>
		private void button12_Click(object sender, EventArgs e)
		{
			if (comboBox1.Text == "Picture")
			{
				WM1();
			}
			else
				WM();
		}

		/// <summary>
		/// Picture watermark batch without resizing. The watermark is loaded once and drawn on
		/// every image, and each result goes into a newly created output folder beside the first
		/// image, under its original file name. The overwrite option is not used here.
		/// </summary>
		private void WM1()
		{
			elements = 0;
			bool cb = myurdja1();
			if (cb == false)
			{
				return;
			}
			// This uses the same opacity scale as the preview, so the output matches what was
			// shown. A transparency that is no integer stops the run, as the size boxes do.
			int th;
			try
			{
				th = Convert.ToInt16(255 - Convert.ToInt16(providnost.Text) * 2.55);
			}
			catch (FormatException)
			{
				MessageBox.Show("Values must be integers");
				return;
			}

			int fileNum = fileList.Length;

			// Loaded once for the whole batch and disposed after the loop.
			loaded = Image.FromFile(FilePath);

			Bitmap orig;
			Image watermark;
			ImageFormat format;
			// The folder name derives from the first image only.
			string fpath = fileList[0];
			string direktorij1 = direktorij(fpath);

			int pok = direktorij1.Length;
			// If the output folder exists, the digits 1, 2 and so on are tried in turn; with the
			// base name and its "1" variant both taken, the folder ending in "2" is created.
			for (int i = 0; i < int.MaxValue; i++)
			{
				if (Directory.Exists(direktorij1) == false)
				{
					Directory.CreateDirectory(direktorij1);
					break;
				}
				else direktorij1 = direktorij1.Substring(0, pok) + Convert.ToString(i + 1);
			}






			//disable controls
			disableAll();

			for (int n = 0; n < fileNum; n++)
			{
				try
				{
					fpath = fileList[n];
					// A Graphics cannot be created on an indexed-colour image such as many GIFs,
					// so such files throw further on and are counted as failures.
					orig = new Bitmap(fpath);

					// Read before drawing, so the result is saved in the source's format.
					format = orig.RawFormat;

					string filename = imeslike(fpath);

					// Recomputed per image, because the size and resolution of each image change
					// the position.
					point = rePos(orig, loaded);

					// Draws onto orig in place, so watermark and orig are the same bitmap.
					watermark = Watermarked(orig, loaded, point, th);

					// Unregistered copies also get a red banner at the top-left, with alpha 80, in
					// the current watermark font.
					if (wmf == false)
					{
						watermark = WatermarkedText(watermark, "!! Watermark me UP!\nUNREGISTERED VERSION !!", new Point(0, 0), 80, newWMFontt, Color.Red);
					}
					// The output path is the folder plus imeslike's name, which starts with a
					// separator.
					watermark.Save(direktorij1 + filename, format);
					// Disposes the saved result too, since it is the same object.
					orig.Dispose();


					//refresh progressbar
					Application.DoEvents();
					// Progress as a percentage of images started: with 4 files it shows 0, 25, 50
					// and 75.
					progressBar1.Value = n * 100 / (fileList.Length);
					Application.DoEvents();



				}
				catch (Exception)
				{
					// Any exception counts as one failed image, and the loop continues.
					elements++;
				}


			}
			// Released only after every image has been drawn.
			loaded.Dispose();




			//enable controls
			enableAll();
			progressBar1.Value = 0;
			progressBar1.Refresh();


			MessageBox.Show("Watermarking finished. " + Environment.NewLine + Environment.NewLine + "Failed to watermark: " + Convert.ToString(elements),
			"Watermark me UP result                          ", MessageBoxButtons.OK);
			OpenFolder(direktorij1);


		}
		/// <summary>
		/// Text watermark batch without resizing; same flow as WM1, but the text is measured and
		/// placed per image.
		/// </summary>
		private void WM()
		{
			elements = 0;
			// The whole body sits in this try with an empty catch, so an error before the loop,
			// such as a transparency that is not a number, ends the method without a message.
			try
			{
				bool cbb = myurdja();
				if (cbb == false)
				{
					return;
				}
				int th = Convert.ToInt16(255 - Convert.ToInt16(providnost.Text) * 2.55);

				int fileNum = fileList.Length;



				Bitmap orig;
				Image watermark;
				ImageFormat format;
				string fpath = fileList[0];
				// As in WM1, a fresh output folder beside the first image.
				string direktorij1 = direktorij(fpath);

				int pok = direktorij1.Length;
				for (int i = 0; i < int.MaxValue; i++)
				{
					if (Directory.Exists(direktorij1) == false)
					{
						Directory.CreateDirectory(direktorij1);
						break;
					}
					else direktorij1 = direktorij1.Substring(0, pok) + Convert.ToString(i + 1);
				}






				//disable controls
				disableAll();

				for (int n = 0; n < fileNum; n++)
				{
					try
					{
						fpath = fileList[n];

						orig = new Bitmap(fpath);
						format = orig.RawFormat;

						string filename = imeslike(fpath);

						// Measured per image, because the measured size depends on that image's
						// resolution.
						Graphics fG = Graphics.FromImage(orig);
						z = fG.MeasureString(txtWaterMark.Text, newWMFontt);
						fG.Dispose();

						// Text placement uses the measured box, without the resolution scaling
						// rePos applies to pictures.
						point = rePos1(orig, z);

						watermark = WatermarkedText(orig, txtWaterMark.Text, point, th, newWMFontt, WMColor);

						if (wmf == false)
						{
							watermark = WatermarkedText(watermark, "!! Watermark me UP!\nUNREGISTERED VERSION !!", new Point(0, 0), 80, newWMFontt, Color.Red);
						}
						watermark.Save(direktorij1 + filename, format);
						orig.Dispose();


						//refresh progressbar
						Application.DoEvents();
						progressBar1.Value = n * 100 / (fileList.Length);
						Application.DoEvents();



					}
					catch (Exception)
					{
						elements++;
					}


				}




				//enable controls
				enableAll();
				progressBar1.Value = 0;
				progressBar1.Refresh();


				MessageBox.Show("Watermarking finished. " + Environment.NewLine + Environment.NewLine + "Failed to watermark: " + Convert.ToString(elements),
				"Watermark me UP result                          ", MessageBoxButtons.OK);
				OpenFolder(direktorij1);
			}


			catch (Exception)
			{
			}
		}

		#endregion

		#region ResizeAndWatermark
		//watermarks the resized image in bmSave and saves it into the output folder
		private void WatermarkResized(string outDir, ImageFormat format, int index, int fileNum, bool progressOnTextError)
		{
			// Works on the fields instead of parameters: bmSave must hold the resized image, and
			// fpath the source path whose file name is reused. Errors are counted into elements
			// here and not rethrown.
			Image watermark;
			int th;
			// Picture mode reloads the watermark file for every image and disposes it after
			// drawing.
			if (comboBox1.Text == "Picture")
			{
				try
				{
					th = Convert.ToInt16(255 - Convert.ToInt16(providnost.Text) * 2.55);
					// The file is read again for each image.
					loaded = Image.FromFile(FilePath);
					// bmSrc now refers to the same bitmap as bmSave, which the caller disposes
					// after this returns.
					bmSrc = bmSave;
					string filename = imeslike(fpath);
					point = rePos(bmSrc, loaded);
					watermark = Watermarked(bmSrc, loaded, point, th);
					loaded.Dispose();
					// Same red banner as the plain batches when unregistered.
					if (wmf == false)
					{
						watermark = WatermarkedText(watermark, "!! Watermark me UP!\nUNREGISTERED VERSION !!", new Point(0, 0), 80, newWMFontt, Color.Red);
					}
					watermark.Save(outDir + filename, format);

					//refresh progressbar
					Application.DoEvents();
					progressBar1.Value = index * 100 / (fileNum);
					Application.DoEvents();
				}
				catch (Exception)
				{
					elements++;
				}
			}
			else
			{
				// Text mode: measure on the resized bitmap, place with rePos1, draw, save.
				try
				{
					th = Convert.ToInt16(255 - Convert.ToInt16(providnost.Text) * 2.55);
					bmSrc = bmSave;
					string filename = imeslike(fpath);
					Graphics fG = Graphics.FromImage(bmSrc);
					z = fG.MeasureString(txtWaterMark.Text, newWMFontt);
					fG.Dispose();
					point = rePos1(bmSrc, z);
					watermark = WatermarkedText(bmSrc, txtWaterMark.Text, point, th, newWMFontt, WMColor);
					if (wmf == false)
					{
						watermark = WatermarkedText(watermark, "!! Watermark me UP!\nUNREGISTERED VERSION !!", new Point(0, 0), 80, newWMFontt, Color.Red);
					}
					watermark.Save(outDir + filename, format);

					//refresh progressbar
					Application.DoEvents();
					progressBar1.Value = index * 100 / (fileNum);
					Application.DoEvents();
				}
				catch (Exception)
				{
					// Res4 passes true, so a failed image in text mode still advances the bar.
					if (progressOnTextError)
					{
						Application.DoEvents();
						progressBar1.Value = index * 100 / (fileNum);
						Application.DoEvents();
					}
					elements++;
				}
			}
		}

		//creates a free output folder next to the first image
		private string CreateOutputDir(string firstFile)
		{
			// Example: if the base name and its "1" variant both exist, the loop tries the "2"
			// variant, finds it free and creates it.
			string direktorij1 = direktorij(firstFile);
			int pok = direktorij1.Length;
			// The digit is appended to the original base name each time, never to the previous
			// attempt.
			for (int i = 0; i < int.MaxValue; i++)
			{
				if (Directory.Exists(direktorij1) == false)
				{
					Directory.CreateDirectory(direktorij1);
					break;
				}
				else direktorij1 = direktorij1.Substring(0, pok) + Convert.ToString(i + 1);
			}
			return direktorij1;
		}

		//resize to width and height, then watermark
		private void Res1()
		{
			// Unlike resize1, it does not prompt; with no images it returns silently.
			if (fileList == null) return;
			elements = 0;
			int fileNum = fileList.Length;
			int ws;
			int he;
			if (textBox1.Text != "") ws = Convert.ToInt16(textBox1.Text);
			else ws = 0;
			if (textBox2.Text != "") he = Convert.ToInt16(textBox2.Text);
			else he = 0;
			// The folder is created before the watermark inputs are checked. Resize and watermark
			// always write to a new folder; the overwrite option is not used.
			string direktorij1 = CreateOutputDir(fileList[0]);
			if (WatermarkInputsValid() == false) return;

			//disable controls
			disableAll();

			for (int n = 0; n < fileNum; n++)
			{
				try
				{
					fpath = fileList[n];
					bmSrc = new Bitmap(fpath);
					ImageFormat format = bmSrc.RawFormat;
					// Exact size, ignoring the aspect ratio, as in resize1.
					bmSave = ResizeBitmap(bmSrc, ws, he);
					bmSrc.Dispose();
					// false: a text-mode failure is counted without moving the bar.
					WatermarkResized(direktorij1, format, n, fileNum, false);
					// The watermarked result was drawn into bmSave and has been saved, so it can
					// be released.
					bmSave.Dispose();
				}
				catch (Exception)
				{
					// Reached only by load or resize errors, since WatermarkResized catches its
					// own.
					Application.DoEvents();
					progressBar1.Value = n * 100 / (fileNum);
					Application.DoEvents();
					progressBar1.Refresh();
					elements++;
				}
			}

			//enable controls
			enableAll();
			MessageBox.Show("Resizing & watermarking finished. " + Environment.NewLine + Environment.NewLine + "Failed to resize & watermark: " + Convert.ToString(elements),
			"Watermark me UP result                          ", MessageBoxButtons.OK);
			progressBar1.Value = 0;
			progressBar1.Refresh();
			OpenFolder(direktorij1);
		}

		//resize to width keeping the aspect ratio, then watermark
		private void Res2()
		{
			// Same flow as Res1, with the height derived from each image's aspect ratio.
			if (fileList == null) return;
			elements = 0;
			int fileNum = fileList.Length;
			int ws;
			int he;
			if (textBox1.Text != "") ws = Convert.ToInt16(textBox1.Text);
			else ws = 0;
			if (textBox2.Text != "") he = Convert.ToInt16(textBox2.Text);
			else he = 0;
			string direktorij1 = CreateOutputDir(fileList[0]);
			if (WatermarkInputsValid() == false) return;

			//disable controls
			disableAll();

			for (int n = 0; n < fileNum; n++)
			{
				try
				{
					fpath = fileList[n];
					bmSrc = new Bitmap(fpath);
					// For example, 1600 by 1200 at width 800 gives 600.
					he = Convert.ToInt16(bmSrc.Height * ws / bmSrc.Width);
					ImageFormat format = bmSrc.RawFormat;
					bmSave = ResizeBitmap(bmSrc, ws, he);
					bmSrc.Dispose();
					WatermarkResized(direktorij1, format, n, fileNum, false);
					bmSave.Dispose();
				}
				catch (Exception)
				{
					Application.DoEvents();
					progressBar1.Value = n * 100 / (fileNum);
					Application.DoEvents();
					elements++;
				}
			}

			//enable controls
			enableAll();
			MessageBox.Show("Resizing & watermarking finished. " + Environment.NewLine + Environment.NewLine + "Failed to resize & watermark: " + Convert.ToString(elements),
			"Watermark me UP result                          ", MessageBoxButtons.OK);
			progressBar1.Value = 0;
			progressBar1.Refresh();
			OpenFolder(direktorij1);
		}

		//resize to height keeping the aspect ratio, then watermark
		private void Res3()
		{
			// Same flow as Res1, with the width derived from each image's aspect ratio.
			if (fileList == null) return;
			elements = 0;
			int fileNum = fileList.Length;
			int ws;
			int he;
			if (textBox1.Text != "") ws = Convert.ToInt16(textBox1.Text);
			else ws = 0;
			if (textBox2.Text != "") he = Convert.ToInt16(textBox2.Text);
			else he = 0;
			string direktorij1 = CreateOutputDir(fileList[0]);
			if (WatermarkInputsValid() == false) return;

			//disable controls
			disableAll();

			for (int n = 0; n < fileNum; n++)
			{
				try
				{
					fpath = fileList[n];
					bmSrc = new Bitmap(fpath);
					// For example, 1200 by 1600 at height 800 gives 600.
					ws = Convert.ToInt16(bmSrc.Width * he / bmSrc.Height);
					ImageFormat format = bmSrc.RawFormat;
					bmSave = ResizeBitmap(bmSrc, ws, he);
					bmSrc.Dispose();
					WatermarkResized(direktorij1, format, n, fileNum, false);
					bmSave.Dispose();
				}
				catch (Exception)
				{
					Application.DoEvents();
					progressBar1.Value = n * 100 / (fileNum);
					Application.DoEvents();
					elements++;
				}
			}

			//enable controls
			enableAll();
			MessageBox.Show("Resizing & atermarking finished. " + Environment.NewLine + Environment.NewLine + "Failed to resize & watermark: " + Convert.ToString(elements),
			"Watermark me UP result                          ", MessageBoxButtons.OK);
			progressBar1.Value = 0;
			progressBar1.Refresh();
			OpenFolder(direktorij1);
		}

		//resize to a percentage of the original size, then watermark
		private void Res4()
		{
			// Same flow as Res1, with both sides scaled by the percentage in textBox3.
			if (fileList == null) return;
			elements = 0;
			int fileNum = fileList.Length;
			int ws;
			int he;
			string direktorij1 = CreateOutputDir(fileList[0]);
			if (WatermarkInputsValid() == false) return;

			//disable controls
			disableAll();

			for (int n = 0; n < fileNum; n++)
			{
				try
				{
					fpath = fileList[n];
					bmSrc = new Bitmap(fpath);
					// For example, 50 percent of 1024 by 768 gives 512 by 384.
					ws = Convert.ToInt16((Convert.ToInt16(textBox3.Text) * bmSrc.Width) / 100);
					he = Convert.ToInt16((Convert.ToInt16(textBox3.Text) * bmSrc.Height) / 100);
					ImageFormat format = bmSrc.RawFormat;
					bmSave = ResizeBitmap(bmSrc, ws, he);
					bmSrc.Dispose();
					// true: text-mode failures still advance the progress bar.
					WatermarkResized(direktorij1, format, n, fileNum, true);
					bmSave.Dispose();
				}
				catch (Exception)
				{
					elements++;
				}
			}

			//enable controls
			enableAll();
			MessageBox.Show("Resizing & atermarking finished. " + Environment.NewLine + Environment.NewLine + "Failed to resize & watermark: " + Convert.ToString(elements),
			"Watermark me UP result                          ", MessageBoxButtons.OK);
			progressBar1.Value = 0;
			progressBar1.Refresh();
			OpenFolder(direktorij1);
		}

		/// <summary>
		/// RESIZE &amp; WATERMARK button: the same integer check and dispatch as controlAll, but to
		/// Res1 to Res4, with no overwrite question.
		/// </summary>
		private void button8_Click(object sender, EventArgs e)
		{
			int ws;
			try
			{
				if (textBox1.Text != "") { ws = Convert.ToInt16(textBox1.Text); }
				if (textBox2.Text != "") { ws = Convert.ToInt16(textBox2.Text); }
				if (textBox3.Text != "") { ws = Convert.ToInt16(textBox3.Text); }
			}

			catch (FormatException)
			{
				MessageBox.Show("Values must be integers");
				return;
			}
			// As in controlAll, the TextChanged handlers leave at most one of these conditions
			// true.
			if (textBox1.Text != "" & textBox2.Text != "") Res1();
			if (textBox1.Text != "" & textBox2.Text == "") Res2();
			if (textBox1.Text == "" & textBox2.Text != "") Res3();
			if (textBox3.Text != "") Res4();
		}
		#endregion

		#region Watermarking
		/// <summary>
		/// Draws a faded copy of water onto original at myPoint and returns original itself.
		/// DrawImage with only a point draws at the watermark's physical size, scaled by the ratio
		/// of the two resolutions, which rePos accounts for.
		/// </summary>
		public static Image Watermarked(Image original, Image water, Point myPoint, int opacity)
		{
			Graphics gr = Graphics.FromImage(original);
			// The faded copy is temporary and disposed below; water stays with the caller.
			Image water1 = SetOpacity(water, opacity);
			gr.DrawImage(water1, myPoint);
			gr.Dispose();
			water1.Dispose();
			return original;
		}

		/// <summary>
		/// Returns a new bitmap of the same pixel size with every pixel's alpha multiplied by
		/// opacity / 255; the colour channels are unchanged. The caller disposes it.
		/// </summary>
		public static Image SetOpacity(Image original, float opacity)
		{
			// The new bitmap has an alpha channel, so the faded copy keeps its transparency.
			Bitmap bmp = new Bitmap(original.Width, original.Height);
			Graphics gr = Graphics.FromImage(bmp);
			// A new ColorMatrix is the identity, so only the alpha factor set below changes
			// anything: opacity 128 gives about 0.502 of each pixel's alpha.
			System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix();
			// ColorMatrix alpha factors are fractions of the source alpha, so the 0..255 alpha is
			// divided by 255.
			matrix.Matrix33 = opacity / 255;
			System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
			imageAttributes.SetColorMatrix(matrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Default);
			// Drawn pixel to pixel, source rectangle to a destination of the same size, so only
			// alpha changes.
			gr.DrawImage(original, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, original.Width, original.Height, GraphicsUnit.Pixel, imageAttributes);
			gr.Dispose();
			return bmp;
		}
		#endregion
		#endregion

		#endregion

		#endregion

		#region EventHandlers

		//=====Events that refresh the preview

		//enable the controls of the chosen positioning type
		private void usethis_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only the inputs of the chosen mode stay editable; the designer starts with xP and yP
			// disabled, matching positioning mode.
			if (usethis.Text == "USE COORDINATES")
			{
				xBox.Enabled = false;
				yBox.Enabled = false;
				razmak.Enabled = false;
				offsetY.Enabled = false;
				xP.Enabled = true;
				yP.Enabled = true;
			}
			else
			{
				xBox.Enabled = true;
				yBox.Enabled = true;
				razmak.Enabled = true;
				offsetY.Enabled = true;
				xP.Enabled = false;
				yP.Enabled = false;
			}

		}
		//refresh preview when offset changed
		private void offsetY_TextChanged(object sender, EventArgs e)
		{

			// Every keystroke reloads and redraws the whole preview.
			RefreshPreview();
		}
		//refresh preview when offset changed
		private void razmak_TextChanged(object sender, EventArgs e)
		{

			RefreshPreview();
		}
		private void xP_TextChanged(object sender, EventArgs e)
		{

		}
		//refresh preview unless settings are being loaded
		private void RefreshPreview()
		{
			// The single entry point for previews: nothing is drawn while gen is raised, otherwise
			// the redraw matches the current mode.
			if (!gen)
			{
				if (comboBox1.Text == "Picture")
				{
					imageref();
				}
				else
					imageref1();
			}
		}
		//refresh preview when yP changed
		private void yP_TextChanged(object sender, EventArgs e)
		{

			RefreshPreview();
		}
		//refresh preview when xBox poz.type changed
		private void xBox_SelectedIndexChanged(object sender, EventArgs e)
		{

			RefreshPreview();
		}
		//refresh preview when yBox poz.type changed
		private void yBox_SelectedIndexChanged(object sender, EventArgs e)
		{

			RefreshPreview();
		}
		//refresh preview when transparency changed
		private void providnost_TextChanged(object sender, EventArgs e)
		{

			RefreshPreview();
		}
		//refresh preview when WM from changed
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skips exactly one refresh after LoadWatermark, which refreshes by itself.
			if (!rc) RefreshPreview();
			rc = false;
		}
		//refresh preview when txtWaterMark changed
		private void txtWaterMark_TextChanged(object sender, EventArgs e)
		{
			// Typing the watermark text switches the mode back to Text, so the preview shows the
			// text being typed. A bulk load (gen raised) keeps the mode it loaded.
			if (!gen) comboBox1.Text = "Text";
			RefreshPreview();
		}
		//choose font
		private void button5_Click(object sender, EventArgs e)
		{
			// The dialog starts from the current font and colour; only OK or another non-cancel
			// result replaces them.
			fontDialog1.ShowColor = true;
			fontDialog1.Font = newWMFontt;
			fontDialog1.Color = WMColor;
			if (fontDialog1.ShowDialog() != DialogResult.Cancel)
			{
				newWMFontt = fontDialog1.Font;
				WMColor = fontDialog1.Color;
			}
			// Runs even after Cancel, redrawing with unchanged settings.
			RefreshPreview();
		}

		//enlarge the preview on mouse over
		private void pictureBox1_MouseEnter(object sender, EventArgs e)
		{
			// Covers the whole tab page while the pointer is over the preview.
			pictureBox1.Size = new Size(546, 334);
			pictureBox1.Location = new Point(0, 0);
		}
		private void pictureBox1_MouseLeave(object sender, EventArgs e)
		{
			// Must match the designer bounds of pictureBox1, or leaving the preview would move it.
			pictureBox1.Location = new Point(279, 131);
			pictureBox1.Size = new Size(267, 200);
		}

		#endregion

		#region Registration
		//builds the registration code from the OS and disk serial numbers
		public void generateRC()
		{
			// The two WMI values are appended to r1 and r2, which start empty.
			r1 += GetHardwareValue("OperatingSystem", "SerialNumber");
			r2 += GetHardwareValue("DiskDrive", "Signature");
			// Fixed digit strings stand in when WMI returns nothing.
			if (r1 == "") r1 = "1381447439834774";
			if (r2 == "") r2 = "8418369366861231";
			// Keeps only the digits, so the values can be parsed as numbers.
			r1 = ReturnClear(r1);
			r2 = ReturnClear(r2);
			// Both become exactly 16 digits.
			r1 = ReturnLenght(r1, 16);
			r2 = ReturnLenght(r2, 16);
			// Fills the four hidden code boxes and c1 to c4.
			GenRC(r1, r2);
		}

		//compares the key in registration.txt with the one expected for this machine
		private void CheckRegistration()
		{
			// A missing key file or a key that is not a number ends up in the empty catch, leaving
			// wmf false.
			try
			{
				Int64 expected;
				Int64 entered;
				string key;
				String root = Convert.ToString(Application.StartupPath.ToString());
				String path = root + "\\registration.txt";
				// Only the first line of the file is used as the key.
				using (StreamReader registration = File.OpenText(path))
				{
					key = registration.ReadLine();
				}
				expected = Convert.ToInt64(265.0 * Math.Sqrt(Convert.ToDouble(c1)) * c3 + Math.Log(13.0 + Convert.ToDouble(c2)) * c1 + 1.0 + 6400.0 * Math.Log10((double)(1 + c3 + c4 * c4)));
				// An empty first line is read as "0".
				if (key == "") key = "0";
				entered = Convert.ToInt64(key);
				// On a match, wmf lifts the banner from all later outputs.
				if (expected == entered)
				{
					wmf = true;
					blockElements();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns the first instance of the WMI class whose property converts to a string, or ""
		/// when none does.
		/// </summary>
		private static string GetHardwareValue(string wmiClass, string property)
		{
			// The class name is prefixed with "Win32_", so "DiskDrive" queries Win32_DiskDrive.
			ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_" + wmiClass);
			foreach (ManagementObject mo in searcher.Get())
			{
				try
				{
					// A null property makes ToString throw; the catch moves on to the next
					// instance.
					return mo[property].ToString();
				}
				catch (Exception)
				{
				}
			}
			return "";
		}

		/// <summary>
		/// Averages the two 16-digit numbers and splits the decimal result into four groups of four
		/// digits. The sum of two values below 10^16 fits easily in Int64.
		/// </summary>
		public void GenRC(string ulaz1, string ulaz2)
		{
			Int64 first = Convert.ToInt64(ulaz1);
			Int64 second = Convert.ToInt64(ulaz2);
			Int64 average = (first + second) / 2;
			string code = Convert.ToString(average);
			// Substring needs at least 16 digits in the average, which two 16-digit inputs without
			// leading zeros provide.
			rc1.Text = code.Substring(0, 4);
			rc2.Text = code.Substring(4, 4);
			rc3.Text = code.Substring(8, 4);
			rc4.Text = code.Substring(12, 4);
			c1 = Convert.ToInt64(code.Substring(0, 4));
			c2 = Convert.ToInt64(code.Substring(4, 4));
			c3 = Convert.ToInt64(code.Substring(8, 4));
			c4 = Convert.ToInt64(code.Substring(12, 4));
		}

		//keeps only the digits
		public static string ReturnClear(string ulaz)
		{
			// For example, "AB12-34" gives "1234", and a string without digits gives "".
			string result = "";
			for (int i = 0; i < ulaz.Length; i++)
			{
				if (ulaz[i] >= '0' && ulaz[i] <= '9')
				{
					result = result + ulaz[i];
				}
			}
			return result;
		}

		//cuts or pads with "1" to the given length
		public static string ReturnLenght(string ulaz, int duzina)
		{
			// Cuts or pads to exactly duzina characters: "12345" with 8 gives "12345111", an empty
			// string gives eight "1"s, and a 19-digit string keeps its first 16.
			string result = "";
			// Length > duzina - 1 means the input is at least as long as the target, so it is cut.
			if (ulaz.Length > duzina - 1)
			{
				result = ulaz.Substring(0, duzina);
			}
			else
			{
				result = ulaz;
				for (int i = 0; i < duzina - ulaz.Length; i++)
				{
					result += "1";
				}
			}
			return result;
		}

		public void blockElements()
		{
			String root = Convert.ToString(Application.StartupPath.ToString());
			String path = root + "\\registration.txt";
			using (StreamReader registration = File.OpenText(path))
			{
				registration.ReadLine();
			}
		}
		#endregion

		#region Adv. Settings

		#region SaveSettings(String filepath)
		//saves resize settings on desired location
		private void SaveSettings(String filepath)
		{
			// filepath is appended as is, so it must start with a separator, as in
			// "\\reSettings.dll".
			String root = Convert.ToString(Application.StartupPath.ToString());
			String mydirSettings = root + filepath;
			// CreateText creates or truncates the file.
			using (StreamWriter settings = File.CreateText(mydirSettings))
			{

				settings.WriteLine(textBox1.Text);
				settings.WriteLine(textBox2.Text);
				settings.WriteLine(textBox3.Text);
				// The bool is written as "True" or "False", which LoadSettings turns back with
				// Convert.ToBoolean. The seven lines are the same ones, in the same order, that
				// SaveAll writes first.
				settings.WriteLine(overwrite.Checked.ToString());
				settings.WriteLine(listBox1.Text);
				settings.WriteLine(listBox2.Text);
				settings.WriteLine(listBox3.Text);


			}

		}
		#endregion

		#region LoadSettings
		//load resize settings from DEFAULT location
		private void LoadSettings()
		{
			// The file must exist; File.OpenText throws otherwise.
			String root = Convert.ToString(Application.StartupPath.ToString());
			String path = root + "\\reSettings.dll";
			using (StreamReader settings = File.OpenText(path))
			{
				// Lines are read in the order SaveSettings writes them. Past the end, ReadLine
				// returns null, which clears a text box.
				textBox1.Text = settings.ReadLine();
				textBox2.Text = settings.ReadLine();
				textBox3.Text = settings.ReadLine();
				// Convert.ToBoolean of null gives false, so a short file leaves overwrite
				// unchecked.
				overwrite.Checked = Convert.ToBoolean(settings.ReadLine());
				// Setting a list box's Text selects the item with that text.
				listBox1.Text = settings.ReadLine();
				listBox2.Text = settings.ReadLine();
				listBox3.Text = settings.ReadLine();
			}
		}
		#endregion

		#region SaveWMSettings
		//save wm settings on desired location
		private void SaveWaterMarkSettings(String filepath)
		{
			// Writes the watermark block, one value per line, in the order LoadWMSettings reads:
			// mode, coordinates, anchors, offsets, transparency, watermark kind, picture path,
			// font name, size, style and colour, then the text.
			String root = Convert.ToString(Application.StartupPath.ToString());
			String mydirWMSettings = root + filepath;
			using (StreamWriter settings = File.CreateText(mydirWMSettings))
			{

				settings.WriteLine(usethis.Text);
				settings.WriteLine(xP.Text);
				settings.WriteLine(yP.Text);
				settings.WriteLine(xBox.Text);
				settings.WriteLine(yBox.Text);
				settings.WriteLine(razmak.Text);
				settings.WriteLine(offsetY.Text);
				settings.WriteLine(providnost.Text);
				settings.WriteLine(comboBox1.Text);
				settings.WriteLine(FilePath);
				string preName = newWMFontt.Name.ToString();
				// Written in the current culture's number format and read back with
				// Convert.ToSingle in the same culture.
				float fSize = Convert.ToSingle(newWMFontt.Size.ToString());
				settings.WriteLine(preName);
				settings.WriteLine(fSize);
				// Style prints as a list of flags, such as "Bold, Italic", which the loader
				// searches with Contains.
				settings.WriteLine(newWMFontt.Style.ToString());
				// Color.ToString gives "Color [Red]" for a named colour; the loaders cut off the
				// wrapper.
				string color = WMColor.ToString();
				settings.WriteLine(color);
				// The watermark text is written last because it may span several lines. The
				// loaders read it with ReadToEnd, so no line break is added after it.
				settings.Write(txtWaterMark.Text);
			}

		}
		#endregion

		#region LoadWMSettings
		//load wm settings from DEFAULT location
		private void LoadWMSettings()
		{
			// The file must exist and follow the layout written by SaveWaterMarkSettings.
			String root = Convert.ToString(Application.StartupPath.ToString());
			String path1 = root + "\\wmSettings.dll";
			using (StreamReader settings = File.OpenText(path1))
			{
				usethis.Text = settings.ReadLine();
				xP.Text = settings.ReadLine();
				yP.Text = settings.ReadLine();
				xBox.Text = settings.ReadLine();
				yBox.Text = settings.ReadLine();
				razmak.Text = settings.ReadLine();
				offsetY.Text = settings.ReadLine();
				providnost.Text = settings.ReadLine();
				comboBox1.Text = settings.ReadLine();
				FilePath = settings.ReadLine();
				string tempFN = settings.ReadLine();
				float sie = Convert.ToSingle(settings.ReadLine());
				// The font is built as regular first, and each style found below is OR-ed in.
				newWMFontt = new Font(tempFN, sie, FontStyle.Regular);
				string style = settings.ReadLine();
				Font FF = newWMFontt;
				// Each new Font takes its family and size from FF and its style from the fonts
				// built so far: "Bold, Italic" gives Bold, then Bold with Italic.
				if (style.Contains("Bold"))
				{
					newWMFontt = new Font(FF, newWMFontt.Style | FontStyle.Bold);
				}
				if (style.Contains("Italic"))
				{
					newWMFontt = new Font(FF, newWMFontt.Style | FontStyle.Italic);
				}
				if (style.Contains("Underline"))
				{
					newWMFontt = new Font(FF, newWMFontt.Style | FontStyle.Underline);
				}
				if (style.Contains("Strikeout"))
				{
					newWMFontt = new Font(FF, newWMFontt.Style | FontStyle.Strikeout);
				}
				// "Color [Red]" is 11 characters; Substring(7, 11 - 8) drops "Color [" and the
				// closing bracket, leaving "Red" for FromName.
				string colors = settings.ReadLine();
				WMColor = Color.FromName(colors.Substring(7, colors.Length - 8));
				// ReadToEnd returns everything that remains: the whole text, as written.
				txtWaterMark.Text = settings.ReadToEnd();
			}
		}
		#endregion

		//set current resize settings as default
		private void button10_Click(object sender, EventArgs e)
		{
			// Makes the current resize settings the ones loaded at startup and on reset.
			SaveSettings("\\reSettings.dll");
		}
		//wm same as resize
		private void button11_Click(object sender, EventArgs e)
		{
			// Makes the current watermark settings the ones loaded at startup and on reset.
			SaveWaterMarkSettings("\\wmSettings.dll");
		}
		#endregion

		#region Open/Save
        /// <summary>
        /// Save As: writes the seven resize lines followed by the watermark block, so one file
        /// holds what the two default files hold, in the same order.
        /// </summary>
        private void SaveAll()
        {
            // The dialog starts in a folder beside the executable.
            saveFileDialog1.InitialDirectory = Application.StartupPath + "\\Saved Files";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // OpenFile creates or truncates the chosen file; it is closed at once and
                    // written again by name below.
                    if ((myStream = saveFileDialog1.OpenFile()) != null)
                    {
                        using (myStream)
                        {
                            filename = saveFileDialog1.FileName;

                        }
                    }
                    // Mono's OpenFile returns null, not an exception, when it cannot create the file.
                    else throw new IOException("Could not create " + saveFileDialog1.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not write file to disk. Original error: " + ex.Message);
                    return;
                }
                //write to file
                using (StreamWriter settings = File.CreateText(filename))
                {
                    //resize
                    settings.WriteLine(textBox1.Text);
                    // Resize block, in the SaveSettings order.
                    settings.WriteLine(textBox2.Text);
                    settings.WriteLine(textBox3.Text);
                    settings.WriteLine(overwrite.Checked.ToString());
                    settings.WriteLine(listBox1.Text);
                    settings.WriteLine(listBox2.Text);
                    settings.WriteLine(listBox3.Text);
                    //WM
                    settings.WriteLine(usethis.Text);
                    // Watermark block, in the SaveWaterMarkSettings order, with the text written
                    // last and without a trailing line break.
                    settings.WriteLine(xP.Text);
                    settings.WriteLine(yP.Text);
                    settings.WriteLine(xBox.Text);
                    settings.WriteLine(yBox.Text);
                    settings.WriteLine(razmak.Text);
                    settings.WriteLine(offsetY.Text);
                    settings.WriteLine(providnost.Text);
                    settings.WriteLine(comboBox1.Text);
                    settings.WriteLine(FilePath);
                    string newName = newWMFontt.Name.ToString();
                    float fSi = Convert.ToSingle(newWMFontt.Size.ToString());
                    settings.WriteLine(newName);
                    settings.WriteLine(fSi);
                    settings.WriteLine(newWMFontt.Style.ToString());
                    string color = WMColor.ToString();
                    settings.WriteLine(color);
                    settings.Write(txtWaterMark.Text);
                }
                // Shown only after the writer has been closed and flushed.
                MessageBox.Show("ALL SAVED", "Watermark me up save result");

            }
        }

        private void RestoreAll()
        {
            // Previews are suppressed until every field is restored, then drawn once, and gen
            // is cleared even when the dialog is cancelled or the file cannot be opened.
            gen = true;
            openFileDialog1.InitialDirectory = Application.StartupPath + "\\Saved Files";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Opening the stream only checks the file can be read; the reading happens
                    // below, by name.
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {
                        using (myStream)
                        {
                            filename = openFileDialog1.FileName;

                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                    gen = false;
                    return;
                }
                //read from file
                using (StreamReader settings = File.OpenText(filename))
                {
                    //resize
                    textBox1.Text = settings.ReadLine();
                    // Same order as SaveAll writes; each assignment fires its change handler, but
                    // gen keeps previews off.
                    textBox2.Text = settings.ReadLine();
                    textBox3.Text = settings.ReadLine();
                    overwrite.Checked = Convert.ToBoolean(settings.ReadLine());
                    listBox1.Text = settings.ReadLine();
                    listBox2.Text = settings.ReadLine();
                    listBox3.Text = settings.ReadLine();
                    //WM
                    usethis.Text = settings.ReadLine();
                    xP.Text = settings.ReadLine();
                    yP.Text = settings.ReadLine();
                    xBox.Text = settings.ReadLine();
                    yBox.Text = settings.ReadLine();
                    razmak.Text = settings.ReadLine();
                    offsetY.Text = settings.ReadLine();
                    providnost.Text = settings.ReadLine();
                    comboBox1.Text = settings.ReadLine();
                    FilePath = settings.ReadLine();
                    string tempFN = settings.ReadLine();
                    float sie = Convert.ToSingle(settings.ReadLine());
                    newWMFontt = new Font(tempFN, sie, FontStyle.Regular);
                    string style = settings.ReadLine();
                    Font newFont = newWMFontt;
                    if (style.Contains("Bold"))
                    {
                        newWMFontt = new Font(newFont, newWMFontt.Style | FontStyle.Bold);
                    }
                    if (style.Contains("Italic"))
                    {
                        newWMFontt = new Font(newFont, newWMFontt.Style | FontStyle.Italic);
                    }
                    if (style.Contains("Underline"))
                    {
                        newWMFontt = new Font(newFont, newWMFontt.Style | FontStyle.Underline);
                    }
                    if (style.Contains("Strikeout"))
                    {
                        newWMFontt = new Font(newFont, newWMFontt.Style | FontStyle.Strikeout);
                    }
                    string colors = settings.ReadLine();
                    WMColor = Color.FromName(colors.Substring(7, colors.Length - 8));
                    txtWaterMark.Text = settings.ReadToEnd();
                }
                gen = false;
                RefreshPreview();
            }
            gen = false;
        }
		//reset all
		private void resetAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Clears the images, stores the current values as defaults, then reads them back.
			ResetSettings();
			LoadSettings();
			LoadWMSettings();
		}
		//load batch
		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RestoreAll();
		}
		//save batch
		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveAll();
		}
		//exit
		private void exitToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}
		#endregion

		#region Menu
		/// <summary>
		/// Single-instance pattern: the scan sets regF to false if a Registracija window is open,
		/// otherwise true; the form itself is always in OpenForms, so the loop runs at least once.
		/// </summary>
		private void registationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// If this form comes first and a Registracija window later, regF is first set true and
			// then false, and the break keeps it false.
			foreach (Form f in Application.OpenForms)
			{
				if (f is Registracija)
				{
					regF = false;
					break;
				}
				else
				{
					regF = true;
				}
			}

			// No window open: create and show one, then focus it in front of this form.
			if (regF)
			{
				aForm = new Registracija();
				aForm.Visible = true;
				aForm.Focus();
				this.Activate();
				aForm.Focus();
			}
			else
			{
				// An open window is focused through the reference kept from when this handler
				// created it.
				aForm.Focus();
			}

		}
		private void addImagesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Appends images, like the Add button.
			BrowseFiles();
		}
		private void resizeWatermarkToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same integer check and dispatch as the RESIZE & WATERMARK button.
			int ws;
			try
			{
				if (textBox1.Text != "") { ws = Convert.ToInt16(textBox1.Text); }
				if (textBox2.Text != "") { ws = Convert.ToInt16(textBox2.Text); }
				if (textBox3.Text != "") { ws = Convert.ToInt16(textBox3.Text); }
			}

			catch (FormatException)
			{
				MessageBox.Show("Values must be integers");
				return;
			}
			if (textBox1.Text != "" & textBox2.Text != "") Res1();
			if (textBox1.Text != "" & textBox2.Text == "") Res2();
			if (textBox1.Text == "" & textBox2.Text != "") Res3();
			if (textBox3.Text != "") Res4();
		}
		private void loadWatermarkToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LoadWatermark();
		}
		private void deleteImageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same removal as the Delete button, including its null checks.
			button13_Click_1(sender, e);
		}
		private void resizeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same path as the RESIZE button, including the overwrite question.
			controlAll();
		}
		private void watermarkToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same mode dispatch as the WATERMARK button.
			if (comboBox1.Text == "Picture")
			{
				WM1();
			}
			else
				WM();
		}
		private void helpToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Same single-instance pattern as the registration window, for the help window.
		/// </summary>
		private void generalHelpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			foreach (Form f in Application.OpenForms)
			{
				if (f is Help)
				{
					helpF = false;
					break;
				}
				else
				{
					helpF = true;
				}
			}

			if (helpF)
			{
				helpForm = new Help();
				helpForm.Visible = true;
				helpForm.Focus();
				this.Activate();
				helpForm.Focus();
			}
			else
			{
				helpForm.Focus();
			}

		}
		private void Images_Click(object sender, EventArgs e)
		{

		}
		/// <summary>
		/// ResetSettings has just written the current values as defaults, so these loads read them
		/// back; the visible effect is mainly an empty image list.
		/// </summary>
		private void button3_Click_1(object sender, EventArgs e)
		{
			ResetSettings();
			LoadSettings();
			LoadWMSettings();
		}
		/// <summary>
		/// Load watermark button.
		/// </summary>
		private void button4_Click_1(object sender, EventArgs e)
		{
			LoadWatermark();
		}
		/// <summary>
		/// Add images button; appends to the list.
		/// </summary>
		private void button9_Click_1(object sender, EventArgs e)
		{
			BrowseFiles();
		}
		/// <summary>
		/// Delete button: removes every selected entry and rebuilds the list.
		/// </summary>
		private void button13_Click_1(object sender, EventArgs e)
		{
			if (fileList == null)
			{
				return;
			}
			// Sorted below in descending order, so that earlier removals do not shift later
			// indices.
			int[] topulists1 = new int[listBox4.SelectedIndices.Count];
			listBox4.SelectedIndices.CopyTo(topulists1, 0);

			for (int j = 0; j < listBox4.SelectedIndices.Count - 1; j++)
			{
				for (int h = j + 1; h < listBox4.SelectedIndices.Count; h++)
				{
					if (topulists1[j] < topulists1[h])
					{
						int temp5 = topulists1[j];
						topulists1[j] = topulists1[h];
						topulists1[h] = temp5;
					}
				}
			}

			// The list box is not changed until all removals are done, so the selection count
			// stays fixed.
			for (int x = 0; x < listBox4.SelectedIndices.Count; x++)
			{
				removeimage(topulists1[x]);
			}
			// Rebuilt so list-box indices match fileList again.
			listBox4.Items.Clear();
			for (int r = 0; r < fileList.Length; r++)
			{
				listBox4.Items.Add(fileList[r]);
			}
			// An emptied list goes back to null, the one "no images" state the validators test
			// for.
			if (fileList.Length == 0) fileList = null;
		}
		/// <summary>
		/// Same single-instance pattern, for the about box.
		/// </summary>
		private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			foreach (Form f in Application.OpenForms)
			{
				if (f is AboutBox1)
				{
					aboutF = false;
					break;
				}
				else
				{
					aboutF = true;
				}
			}

			if (aboutF)
			{
				aboutform = new AboutBox1();
				aboutform.Visible = true;
				aboutform.Focus();
				this.Activate();
				aboutform.Focus();
			}
			else
			{
				aboutform.Focus();
			}

		}
		private void button1_Click(object sender, EventArgs e)
		{
			disableAll();
		}
		/// <summary>
		/// Disables everything that could start another action or change the image list while a
		/// batch runs, since the loops call DoEvents and would otherwise accept clicks. enableAll
		/// must touch the same controls.
		/// </summary>
		public void disableAll()
		{
			listBox4.Enabled = false;
			button12.Enabled = false;
			button6.Enabled = false;
			button8.Enabled = false;
			button13.Enabled = false;
			button3.Enabled = false;
			button4.Enabled = false;
			button9.Enabled = false;
			tabControl1.Enabled = false;
			menuStrip1.Enabled = false;
		}
		/// <summary>
		/// Mirror of disableAll, called when a batch finishes.
		/// </summary>
		public void enableAll()
		{
			listBox4.Enabled = true;
			button12.Enabled = true;
			button6.Enabled = true;
			button8.Enabled = true;
			button13.Enabled = true;
			button3.Enabled = true;
			button4.Enabled = true;
			button9.Enabled = true;
			tabControl1.Enabled = true;
			menuStrip1.Enabled = true;
		}
		#endregion
	}
}
