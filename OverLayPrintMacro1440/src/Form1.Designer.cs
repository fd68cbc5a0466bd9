namespace OverLayPrintMacro1440
{
	partial class Form1
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.c1PrintDocument1 = new C1.C1Preview.C1PrintDocument();
			this.c1PrintPreviewControl1 = new C1.Win.C1Preview.C1PrintPreviewControl();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.buttonUndo = new System.Windows.Forms.Button();
			this.buttonRedo = new System.Windows.Forms.Button();
			this.buttonCut = new System.Windows.Forms.Button();
			this.buttonCopy = new System.Windows.Forms.Button();
			this.buttonPaste = new System.Windows.Forms.Button();
			this.buttonClipToRich = new System.Windows.Forms.Button();
			this.buttonRichBoxClear = new System.Windows.Forms.Button();
			this.buttonClearClip = new System.Windows.Forms.Button();
			this.buttonBold = new System.Windows.Forms.Button();
			this.buttonItalic = new System.Windows.Forms.Button();
			this.buttonUnderLine = new System.Windows.Forms.Button();
			this.buttonStrikeout = new System.Windows.Forms.Button();
			this.button48 = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.numericUpDown5 = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.numericUpDown6 = new System.Windows.Forms.NumericUpDown();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.buttonCopyToGrid = new System.Windows.Forms.Button();
			this.button51 = new System.Windows.Forms.Button();
			this.buttonGridClear = new System.Windows.Forms.Button();
			this.buttonAddRow = new System.Windows.Forms.Button();
			this.buttonInsertRow = new System.Windows.Forms.Button();
			this.buttonRemoveRow = new System.Windows.Forms.Button();
			this.buttonMacroSave = new System.Windows.Forms.Button();
			this.buttonMacroLoad = new System.Windows.Forms.Button();
			this.button33 = new System.Windows.Forms.Button();
			this.button37 = new System.Windows.Forms.Button();
			this.button61 = new System.Windows.Forms.Button();
			this.button50 = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonLoadImageFilter = new System.Windows.Forms.Button();
			this.buttonLoadImagePart = new System.Windows.Forms.Button();
			this.buttonFromClipPart = new System.Windows.Forms.Button();
			this.buttonFromXPS = new System.Windows.Forms.Button();
			this.buttonScanner = new System.Windows.Forms.Button();
			this.buttonDigicame = new System.Windows.Forms.Button();
			this.buttonBaseCond = new System.Windows.Forms.Button();
			this.buttonBaseClear = new System.Windows.Forms.Button();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonMaxArea = new System.Windows.Forms.Button();
			this.buttonSetFontSize = new System.Windows.Forms.Button();
			this.buttonSetAreaHeight = new System.Windows.Forms.Button();
			this.buttonFont = new System.Windows.Forms.Button();
			this.buttonCharSpace = new System.Windows.Forms.Button();
			this.buttonLineStyle = new System.Windows.Forms.Button();
			this.buttonInitial = new System.Windows.Forms.Button();
			this.button59 = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.buttonRenderText = new System.Windows.Forms.Button();
			this.button53 = new System.Windows.Forms.Button();
			this.buttonTextPreview = new System.Windows.Forms.Button();
			this.buttonEvenText = new System.Windows.Forms.Button();
			this.button54 = new System.Windows.Forms.Button();
			this.buttonRenderRichText = new System.Windows.Forms.Button();
			this.button58 = new System.Windows.Forms.Button();
			this.button63 = new System.Windows.Forms.Button();
			this.buttonRenderLine = new System.Windows.Forms.Button();
			this.buttonRectangle = new System.Windows.Forms.Button();
			this.buttonWhiteRectangle = new System.Windows.Forms.Button();
			this.button52 = new System.Windows.Forms.Button();
			this.buttonCheck = new System.Windows.Forms.Button();
			this.button55 = new System.Windows.Forms.Button();
			this.buttonCheckPreview = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.buttonEraseLastRender = new System.Windows.Forms.Button();
			this.buttonDeleteRend = new System.Windows.Forms.Button();
			this.buttonClearAll = new System.Windows.Forms.Button();
			this.buttonRenderSave = new System.Windows.Forms.Button();
			this.buttonRenderLoad = new System.Windows.Forms.Button();
			this.buttonPrint = new System.Windows.Forms.Button();
			this.buttonPrintWObase = new System.Windows.Forms.Button();
			this.buttonQuit = new System.Windows.Forms.Button();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.flex = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			// 
			// c1PrintPreviewControl1
			// 
			this.c1PrintPreviewControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1PrintPreviewControl1.Document = this.c1PrintDocument1;
			this.c1PrintPreviewControl1.Location = new System.Drawing.Point(0, 0);
			this.c1PrintPreviewControl1.Name = "c1PrintPreviewControl1";
			this.c1PrintPreviewControl1.PreviewPane.Controls.Add(this.pictureBox1);
			this.c1PrintPreviewControl1.Size = new System.Drawing.Size(580, 940);
			this.c1PrintPreviewControl1.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PreviewPane_MouseDown);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.flex);
			this.panel1.Controls.Add(this.textBox3);
			this.panel1.Controls.Add(this.textBox4);
			this.panel1.Controls.Add(this.groupBox4);
			this.panel1.Controls.Add(this.groupBox3);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.groupBox5);
			this.panel1.Controls.Add(this.pictureBox3);
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Controls.Add(this.textBox2);
			this.panel1.Controls.Add(this.numericUpDown6);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.comboBox1);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.numericUpDown5);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.button48);
			this.panel1.Controls.Add(this.buttonStrikeout);
			this.panel1.Controls.Add(this.buttonUnderLine);
			this.panel1.Controls.Add(this.buttonItalic);
			this.panel1.Controls.Add(this.buttonBold);
			this.panel1.Controls.Add(this.buttonClearClip);
			this.panel1.Controls.Add(this.buttonRichBoxClear);
			this.panel1.Controls.Add(this.buttonClipToRich);
			this.panel1.Controls.Add(this.buttonPaste);
			this.panel1.Controls.Add(this.buttonCopy);
			this.panel1.Controls.Add(this.buttonCut);
			this.panel1.Controls.Add(this.buttonRedo);
			this.panel1.Controls.Add(this.buttonUndo);
			this.panel1.Controls.Add(this.richTextBox1);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.numericUpDown4);
			this.panel1.Controls.Add(this.numericUpDown3);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.numericUpDown2);
			this.panel1.Controls.Add(this.numericUpDown1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(580, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1000, 940);
			this.panel1.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 22);
			this.label1.TabIndex = 0;
			this.label1.Text = "左上X,Y";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(53, 6);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(60, 22);
			this.numericUpDown1.TabIndex = 1;
			this.numericUpDown1.DecimalPlaces = 1;
			this.numericUpDown1.Increment = new decimal(new int[] {
				1,
				0,
				0,
				65536});
			this.numericUpDown1.Maximum = new decimal(new int[] {
				1000,
				0,
				0,
				0});
			this.numericUpDown1.Click += new System.EventHandler(this.numericUpDown1_Click);
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Location = new System.Drawing.Point(115, 6);
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new System.Drawing.Size(60, 22);
			this.numericUpDown2.TabIndex = 2;
			this.numericUpDown2.DecimalPlaces = 1;
			this.numericUpDown2.Increment = new decimal(new int[] {
				1,
				0,
				0,
				65536});
			this.numericUpDown2.Maximum = new decimal(new int[] {
				1000,
				0,
				0,
				0});
			this.numericUpDown2.Click += new System.EventHandler(this.numericUpDown2_Click);
			this.numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(177, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 22);
			this.label3.TabIndex = 3;
			this.label3.Text = "右下X,Y";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// numericUpDown3
			// 
			this.numericUpDown3.Location = new System.Drawing.Point(227, 6);
			this.numericUpDown3.Name = "numericUpDown3";
			this.numericUpDown3.Size = new System.Drawing.Size(60, 22);
			this.numericUpDown3.TabIndex = 4;
			this.numericUpDown3.DecimalPlaces = 1;
			this.numericUpDown3.Increment = new decimal(new int[] {
				1,
				0,
				0,
				65536});
			this.numericUpDown3.Maximum = new decimal(new int[] {
				1000,
				0,
				0,
				0});
			this.numericUpDown3.ValueChanged += new System.EventHandler(this.numericUpDown3_ValueChanged);
			// 
			// numericUpDown4
			// 
			this.numericUpDown4.Location = new System.Drawing.Point(289, 6);
			this.numericUpDown4.Name = "numericUpDown4";
			this.numericUpDown4.Size = new System.Drawing.Size(60, 22);
			this.numericUpDown4.TabIndex = 5;
			this.numericUpDown4.DecimalPlaces = 1;
			this.numericUpDown4.Increment = new decimal(new int[] {
				1,
				0,
				0,
				65536});
			this.numericUpDown4.Maximum = new decimal(new int[] {
				1000,
				0,
				0,
				0});
			this.numericUpDown4.ValueChanged += new System.EventHandler(this.numericUpDown4_ValueChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(352, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 22);
			this.label2.TabIndex = 6;
			this.label2.Text = "刻み 0.1/0.5";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// richTextBox1
			// 
			this.richTextBox1.Location = new System.Drawing.Point(3, 34);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(437, 226);
			this.richTextBox1.TabIndex = 7;
			this.richTextBox1.Text = "";
			// 
			// buttonUndo
			// 
			this.buttonUndo.Location = new System.Drawing.Point(3, 264);
			this.buttonUndo.Name = "buttonUndo";
			this.buttonUndo.Size = new System.Drawing.Size(107, 26);
			this.buttonUndo.TabIndex = 8;
			this.buttonUndo.Text = "元に戻す";
			this.buttonUndo.UseVisualStyleBackColor = true;
			this.buttonUndo.Click += new System.EventHandler(this.cmdUndo);
			// 
			// buttonRedo
			// 
			this.buttonRedo.Location = new System.Drawing.Point(113, 264);
			this.buttonRedo.Name = "buttonRedo";
			this.buttonRedo.Size = new System.Drawing.Size(107, 26);
			this.buttonRedo.TabIndex = 9;
			this.buttonRedo.Text = "やり直し";
			this.buttonRedo.UseVisualStyleBackColor = true;
			this.buttonRedo.Click += new System.EventHandler(this.cmdRedo);
			// 
			// buttonCut
			// 
			this.buttonCut.Location = new System.Drawing.Point(223, 264);
			this.buttonCut.Name = "buttonCut";
			this.buttonCut.Size = new System.Drawing.Size(107, 26);
			this.buttonCut.TabIndex = 10;
			this.buttonCut.Text = "切取り";
			this.buttonCut.UseVisualStyleBackColor = true;
			this.buttonCut.Click += new System.EventHandler(this.cmdCut);
			// 
			// buttonCopy
			// 
			this.buttonCopy.Location = new System.Drawing.Point(333, 264);
			this.buttonCopy.Name = "buttonCopy";
			this.buttonCopy.Size = new System.Drawing.Size(107, 26);
			this.buttonCopy.TabIndex = 11;
			this.buttonCopy.Text = "コピー";
			this.buttonCopy.UseVisualStyleBackColor = true;
			this.buttonCopy.Click += new System.EventHandler(this.cmdCopy);
			// 
			// buttonPaste
			// 
			this.buttonPaste.Location = new System.Drawing.Point(3, 292);
			this.buttonPaste.Name = "buttonPaste";
			this.buttonPaste.Size = new System.Drawing.Size(107, 26);
			this.buttonPaste.TabIndex = 12;
			this.buttonPaste.Text = "貼付け";
			this.buttonPaste.UseVisualStyleBackColor = true;
			this.buttonPaste.Click += new System.EventHandler(this.cmdPaste);
			// 
			// buttonClipToRich
			// 
			this.buttonClipToRich.Location = new System.Drawing.Point(113, 292);
			this.buttonClipToRich.Name = "buttonClipToRich";
			this.buttonClipToRich.Size = new System.Drawing.Size(107, 26);
			this.buttonClipToRich.TabIndex = 13;
			this.buttonClipToRich.Text = "クリップ貼付";
			this.buttonClipToRich.UseVisualStyleBackColor = true;
			this.buttonClipToRich.Click += new System.EventHandler(this.btnClipToRich);
			// 
			// buttonRichBoxClear
			// 
			this.buttonRichBoxClear.Location = new System.Drawing.Point(223, 292);
			this.buttonRichBoxClear.Name = "buttonRichBoxClear";
			this.buttonRichBoxClear.Size = new System.Drawing.Size(107, 26);
			this.buttonRichBoxClear.TabIndex = 14;
			this.buttonRichBoxClear.Text = "文字欄消去";
			this.buttonRichBoxClear.UseVisualStyleBackColor = true;
			this.buttonRichBoxClear.Click += new System.EventHandler(this.btnRichBoxClear);
			// 
			// buttonClearClip
			// 
			this.buttonClearClip.Location = new System.Drawing.Point(333, 292);
			this.buttonClearClip.Name = "buttonClearClip";
			this.buttonClearClip.Size = new System.Drawing.Size(107, 26);
			this.buttonClearClip.TabIndex = 15;
			this.buttonClearClip.Text = "クリップ消去";
			this.buttonClearClip.UseVisualStyleBackColor = true;
			this.buttonClearClip.Click += new System.EventHandler(this.btnClearClip);
			// 
			// buttonBold
			// 
			this.buttonBold.Location = new System.Drawing.Point(3, 322);
			this.buttonBold.Name = "buttonBold";
			this.buttonBold.Size = new System.Drawing.Size(52, 26);
			this.buttonBold.TabIndex = 16;
			this.buttonBold.Text = "太字";
			this.buttonBold.UseVisualStyleBackColor = true;
			this.buttonBold.Click += new System.EventHandler(this.checkBold);
			// 
			// buttonItalic
			// 
			this.buttonItalic.Location = new System.Drawing.Point(57, 322);
			this.buttonItalic.Name = "buttonItalic";
			this.buttonItalic.Size = new System.Drawing.Size(52, 26);
			this.buttonItalic.TabIndex = 17;
			this.buttonItalic.Text = "斜体";
			this.buttonItalic.UseVisualStyleBackColor = true;
			this.buttonItalic.Click += new System.EventHandler(this.checkItalic);
			// 
			// buttonUnderLine
			// 
			this.buttonUnderLine.Location = new System.Drawing.Point(111, 322);
			this.buttonUnderLine.Name = "buttonUnderLine";
			this.buttonUnderLine.Size = new System.Drawing.Size(52, 26);
			this.buttonUnderLine.TabIndex = 18;
			this.buttonUnderLine.Text = "下線";
			this.buttonUnderLine.UseVisualStyleBackColor = true;
			this.buttonUnderLine.Click += new System.EventHandler(this.checkUnderLine);
			// 
			// buttonStrikeout
			// 
			this.buttonStrikeout.Location = new System.Drawing.Point(165, 322);
			this.buttonStrikeout.Name = "buttonStrikeout";
			this.buttonStrikeout.Size = new System.Drawing.Size(52, 26);
			this.buttonStrikeout.TabIndex = 19;
			this.buttonStrikeout.Text = "取消線";
			this.buttonStrikeout.UseVisualStyleBackColor = true;
			this.buttonStrikeout.Click += new System.EventHandler(this.checkStrikeout);
			// 
			// button48
			// 
			this.button48.Location = new System.Drawing.Point(219, 322);
			this.button48.Name = "button48";
			this.button48.Size = new System.Drawing.Size(60, 26);
			this.button48.TabIndex = 20;
			this.button48.Text = "文字色";
			this.button48.UseVisualStyleBackColor = true;
			this.button48.Click += new System.EventHandler(this.checkFontColor);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(283, 324);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(60, 22);
			this.label6.TabIndex = 21;
			this.label6.Text = "表示倍率";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// numericUpDown5
			// 
			this.numericUpDown5.Location = new System.Drawing.Point(345, 324);
			this.numericUpDown5.Name = "numericUpDown5";
			this.numericUpDown5.Size = new System.Drawing.Size(55, 22);
			this.numericUpDown5.TabIndex = 22;
			this.numericUpDown5.DecimalPlaces = 1;
			this.numericUpDown5.Increment = new decimal(new int[] {
				1,
				0,
				0,
				65536});
			this.numericUpDown5.Maximum = new decimal(new int[] {
				5,
				0,
				0,
				0});
			this.numericUpDown5.Minimum = new decimal(new int[] {
				5,
				0,
				0,
				65536});
			this.numericUpDown5.Value = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.numericUpDown5.ValueChanged += new System.EventHandler(this.numericUpDown5_ValueChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(3, 352);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(35, 22);
			this.label4.TabIndex = 23;
			this.label4.Text = "書体";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(40, 352);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(250, 22);
			this.comboBox1.TabIndex = 24;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(293, 352);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(70, 22);
			this.label5.TabIndex = 25;
			this.label5.Text = "文字サイズ";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// numericUpDown6
			// 
			this.numericUpDown6.Location = new System.Drawing.Point(365, 352);
			this.numericUpDown6.Name = "numericUpDown6";
			this.numericUpDown6.Size = new System.Drawing.Size(55, 22);
			this.numericUpDown6.TabIndex = 26;
			this.numericUpDown6.DecimalPlaces = 1;
			this.numericUpDown6.Maximum = new decimal(new int[] {
				200,
				0,
				0,
				0});
			this.numericUpDown6.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.numericUpDown6.Value = new decimal(new int[] {
				12,
				0,
				0,
				0});
			this.numericUpDown6.ValueChanged += new System.EventHandler(this.checkFontSize);
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(3, 380);
			this.textBox2.Multiline = true;
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(437, 36);
			this.textBox2.TabIndex = 27;
			this.textBox2.Click += new System.EventHandler(this.text1_Click);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(3, 420);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(340, 22);
			this.textBox1.TabIndex = 28;
			this.textBox1.Click += new System.EventHandler(this.text2_Click);
			// 
			// pictureBox3
			// 
			this.pictureBox3.BackColor = System.Drawing.Color.White;
			this.pictureBox3.Location = new System.Drawing.Point(350, 427);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(86, 8);
			this.pictureBox3.TabStop = false;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.button50);
			this.groupBox5.Controls.Add(this.button61);
			this.groupBox5.Controls.Add(this.button37);
			this.groupBox5.Controls.Add(this.button33);
			this.groupBox5.Controls.Add(this.buttonMacroLoad);
			this.groupBox5.Controls.Add(this.buttonMacroSave);
			this.groupBox5.Controls.Add(this.buttonRemoveRow);
			this.groupBox5.Controls.Add(this.buttonInsertRow);
			this.groupBox5.Controls.Add(this.buttonAddRow);
			this.groupBox5.Controls.Add(this.buttonGridClear);
			this.groupBox5.Controls.Add(this.button51);
			this.groupBox5.Controls.Add(this.buttonCopyToGrid);
			this.groupBox5.Location = new System.Drawing.Point(3, 448);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(437, 139);
			this.groupBox5.TabIndex = 29;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "マクロ・Excel";
			// 
			// buttonCopyToGrid
			// 
			this.buttonCopyToGrid.Location = new System.Drawing.Point(6, 18);
			this.buttonCopyToGrid.Name = "buttonCopyToGrid";
			this.buttonCopyToGrid.Size = new System.Drawing.Size(104, 36);
			this.buttonCopyToGrid.TabIndex = 0;
			this.buttonCopyToGrid.Text = "マクロへ転記";
			this.buttonCopyToGrid.UseVisualStyleBackColor = true;
			this.buttonCopyToGrid.Click += new System.EventHandler(this.btnCopyToGrid);
			// 
			// button51
			// 
			this.button51.Location = new System.Drawing.Point(113, 18);
			this.button51.Name = "button51";
			this.button51.Size = new System.Drawing.Size(104, 36);
			this.button51.TabIndex = 1;
			this.button51.Text = "座標のみ転記";
			this.button51.UseVisualStyleBackColor = true;
			this.button51.Click += new System.EventHandler(this.button51_Click);
			// 
			// buttonGridClear
			// 
			this.buttonGridClear.Location = new System.Drawing.Point(220, 18);
			this.buttonGridClear.Name = "buttonGridClear";
			this.buttonGridClear.Size = new System.Drawing.Size(104, 36);
			this.buttonGridClear.TabIndex = 2;
			this.buttonGridClear.Text = "マクロ消去";
			this.buttonGridClear.UseVisualStyleBackColor = true;
			this.buttonGridClear.Click += new System.EventHandler(this.btnGridClear);
			// 
			// buttonAddRow
			// 
			this.buttonAddRow.Location = new System.Drawing.Point(327, 18);
			this.buttonAddRow.Name = "buttonAddRow";
			this.buttonAddRow.Size = new System.Drawing.Size(104, 36);
			this.buttonAddRow.TabIndex = 3;
			this.buttonAddRow.Text = "行追加";
			this.buttonAddRow.UseVisualStyleBackColor = true;
			this.buttonAddRow.Click += new System.EventHandler(this.btnAddRow);
			// 
			// buttonInsertRow
			// 
			this.buttonInsertRow.Location = new System.Drawing.Point(6, 57);
			this.buttonInsertRow.Name = "buttonInsertRow";
			this.buttonInsertRow.Size = new System.Drawing.Size(104, 36);
			this.buttonInsertRow.TabIndex = 4;
			this.buttonInsertRow.Text = "行挿入";
			this.buttonInsertRow.UseVisualStyleBackColor = true;
			this.buttonInsertRow.Click += new System.EventHandler(this.btnInsertRow);
			// 
			// buttonRemoveRow
			// 
			this.buttonRemoveRow.Location = new System.Drawing.Point(113, 57);
			this.buttonRemoveRow.Name = "buttonRemoveRow";
			this.buttonRemoveRow.Size = new System.Drawing.Size(104, 36);
			this.buttonRemoveRow.TabIndex = 5;
			this.buttonRemoveRow.Text = "行削除";
			this.buttonRemoveRow.UseVisualStyleBackColor = true;
			this.buttonRemoveRow.Click += new System.EventHandler(this.btnRemoveRow);
			// 
			// buttonMacroSave
			// 
			this.buttonMacroSave.Location = new System.Drawing.Point(220, 57);
			this.buttonMacroSave.Name = "buttonMacroSave";
			this.buttonMacroSave.Size = new System.Drawing.Size(104, 36);
			this.buttonMacroSave.TabIndex = 6;
			this.buttonMacroSave.Text = "マクロセーブ";
			this.buttonMacroSave.UseVisualStyleBackColor = true;
			this.buttonMacroSave.Click += new System.EventHandler(this.btnMacroSave);
			// 
			// buttonMacroLoad
			// 
			this.buttonMacroLoad.Location = new System.Drawing.Point(327, 57);
			this.buttonMacroLoad.Name = "buttonMacroLoad";
			this.buttonMacroLoad.Size = new System.Drawing.Size(104, 36);
			this.buttonMacroLoad.TabIndex = 7;
			this.buttonMacroLoad.Text = "マクロロード";
			this.buttonMacroLoad.UseVisualStyleBackColor = true;
			this.buttonMacroLoad.Click += new System.EventHandler(this.btnMacroLoad);
			// 
			// button33
			// 
			this.button33.Location = new System.Drawing.Point(6, 96);
			this.button33.Name = "button33";
			this.button33.Size = new System.Drawing.Size(104, 36);
			this.button33.TabIndex = 8;
			this.button33.Text = "マクロ実行\r\n(1行ずつ)";
			this.button33.UseVisualStyleBackColor = true;
			this.button33.Click += new System.EventHandler(this.btnExecMacro);
			// 
			// button37
			// 
			this.button37.Location = new System.Drawing.Point(113, 96);
			this.button37.Name = "button37";
			this.button37.Size = new System.Drawing.Size(104, 36);
			this.button37.TabIndex = 9;
			this.button37.Text = "Excel実行\r\n(1件)";
			this.button37.UseVisualStyleBackColor = true;
			this.button37.Click += new System.EventHandler(this.btnExecExcell);
			// 
			// button61
			// 
			this.button61.Location = new System.Drawing.Point(220, 96);
			this.button61.Name = "button61";
			this.button61.Size = new System.Drawing.Size(104, 36);
			this.button61.TabIndex = 10;
			this.button61.Text = "Excel一括印刷";
			this.button61.UseVisualStyleBackColor = true;
			this.button61.Click += new System.EventHandler(this.button61_Click);
			// 
			// button50
			// 
			this.button50.Location = new System.Drawing.Point(327, 96);
			this.button50.Name = "button50";
			this.button50.Size = new System.Drawing.Size(104, 36);
			this.button50.TabIndex = 11;
			this.button50.Text = "中止";
			this.button50.UseVisualStyleBackColor = true;
			this.button50.Visible = false;
			this.button50.Click += new System.EventHandler(this.button50_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBox2);
			this.groupBox1.Controls.Add(this.checkBox1);
			this.groupBox1.Controls.Add(this.buttonBaseClear);
			this.groupBox1.Controls.Add(this.buttonBaseCond);
			this.groupBox1.Controls.Add(this.buttonDigicame);
			this.groupBox1.Controls.Add(this.buttonScanner);
			this.groupBox1.Controls.Add(this.buttonFromXPS);
			this.groupBox1.Controls.Add(this.buttonFromClipPart);
			this.groupBox1.Controls.Add(this.buttonLoadImagePart);
			this.groupBox1.Controls.Add(this.buttonLoadImageFilter);
			this.groupBox1.Location = new System.Drawing.Point(446, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(544, 100);
			this.groupBox1.TabIndex = 30;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "画像・下絵";
			// 
			// buttonLoadImageFilter
			// 
			this.buttonLoadImageFilter.Location = new System.Drawing.Point(6, 18);
			this.buttonLoadImageFilter.Name = "buttonLoadImageFilter";
			this.buttonLoadImageFilter.Size = new System.Drawing.Size(104, 36);
			this.buttonLoadImageFilter.TabIndex = 0;
			this.buttonLoadImageFilter.Text = "画像ファイル\r\n→全面/下絵";
			this.buttonLoadImageFilter.UseVisualStyleBackColor = true;
			this.buttonLoadImageFilter.Click += new System.EventHandler(this.btnLoadImageFilter);
			// 
			// buttonLoadImagePart
			// 
			this.buttonLoadImagePart.Location = new System.Drawing.Point(113, 18);
			this.buttonLoadImagePart.Name = "buttonLoadImagePart";
			this.buttonLoadImagePart.Size = new System.Drawing.Size(104, 36);
			this.buttonLoadImagePart.TabIndex = 1;
			this.buttonLoadImagePart.Text = "画像ファイル\r\n→範囲";
			this.buttonLoadImagePart.UseVisualStyleBackColor = true;
			this.buttonLoadImagePart.Click += new System.EventHandler(this.btnLoadImagePart);
			// 
			// buttonFromClipPart
			// 
			this.buttonFromClipPart.Location = new System.Drawing.Point(220, 18);
			this.buttonFromClipPart.Name = "buttonFromClipPart";
			this.buttonFromClipPart.Size = new System.Drawing.Size(104, 36);
			this.buttonFromClipPart.TabIndex = 2;
			this.buttonFromClipPart.Text = "画面切取\r\n→範囲";
			this.buttonFromClipPart.UseVisualStyleBackColor = true;
			this.buttonFromClipPart.Click += new System.EventHandler(this.btnFromClipPart);
			// 
			// buttonFromXPS
			// 
			this.buttonFromXPS.Location = new System.Drawing.Point(327, 18);
			this.buttonFromXPS.Name = "buttonFromXPS";
			this.buttonFromXPS.Size = new System.Drawing.Size(104, 36);
			this.buttonFromXPS.TabIndex = 3;
			this.buttonFromXPS.Text = "XPS/画像\r\n→全面";
			this.buttonFromXPS.UseVisualStyleBackColor = true;
			this.buttonFromXPS.Click += new System.EventHandler(this.btnFromXPS);
			// 
			// buttonScanner
			// 
			this.buttonScanner.Location = new System.Drawing.Point(434, 18);
			this.buttonScanner.Name = "buttonScanner";
			this.buttonScanner.Size = new System.Drawing.Size(104, 36);
			this.buttonScanner.TabIndex = 4;
			this.buttonScanner.Text = "スキャナ";
			this.buttonScanner.UseVisualStyleBackColor = true;
			this.buttonScanner.Click += new System.EventHandler(this.buttonScanner_Click);
			// 
			// buttonDigicame
			// 
			this.buttonDigicame.Location = new System.Drawing.Point(6, 57);
			this.buttonDigicame.Name = "buttonDigicame";
			this.buttonDigicame.Size = new System.Drawing.Size(104, 36);
			this.buttonDigicame.TabIndex = 5;
			this.buttonDigicame.Text = "DC写真補正";
			this.buttonDigicame.UseVisualStyleBackColor = true;
			this.buttonDigicame.Click += new System.EventHandler(this.btnDigicame);
			// 
			// buttonBaseCond
			// 
			this.buttonBaseCond.Location = new System.Drawing.Point(113, 57);
			this.buttonBaseCond.Name = "buttonBaseCond";
			this.buttonBaseCond.Size = new System.Drawing.Size(104, 36);
			this.buttonBaseCond.TabIndex = 6;
			this.buttonBaseCond.Text = "フィルタ条件";
			this.buttonBaseCond.UseVisualStyleBackColor = true;
			this.buttonBaseCond.Click += new System.EventHandler(this.btnBaseCond);
			// 
			// buttonBaseClear
			// 
			this.buttonBaseClear.Location = new System.Drawing.Point(220, 57);
			this.buttonBaseClear.Name = "buttonBaseClear";
			this.buttonBaseClear.Size = new System.Drawing.Size(104, 36);
			this.buttonBaseClear.TabIndex = 7;
			this.buttonBaseClear.Text = "下絵消去";
			this.buttonBaseClear.UseVisualStyleBackColor = true;
			this.buttonBaseClear.Click += new System.EventHandler(this.btnBaseClear);
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(333, 57);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(98, 36);
			this.checkBox1.TabIndex = 8;
			this.checkBox1.Text = "全面に\r\nフィルタ";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.toolTip1.SetToolTip(this.checkBox1, "全面画像をフィルタ条件で補正して読み込む");
			// 
			// checkBox2
			// 
			this.checkBox2.Location = new System.Drawing.Point(440, 57);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(98, 36);
			this.checkBox2.TabIndex = 9;
			this.checkBox2.Text = "範囲に\r\nフィルタ";
			this.checkBox2.UseVisualStyleBackColor = true;
			this.toolTip1.SetToolTip(this.checkBox2, "範囲画像をフィルタ条件で補正して読み込む");
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.button59);
			this.groupBox2.Controls.Add(this.buttonInitial);
			this.groupBox2.Controls.Add(this.buttonLineStyle);
			this.groupBox2.Controls.Add(this.buttonCharSpace);
			this.groupBox2.Controls.Add(this.buttonFont);
			this.groupBox2.Controls.Add(this.buttonSetAreaHeight);
			this.groupBox2.Controls.Add(this.buttonSetFontSize);
			this.groupBox2.Controls.Add(this.buttonMaxArea);
			this.groupBox2.Location = new System.Drawing.Point(446, 107);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(544, 100);
			this.groupBox2.TabIndex = 31;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "範囲・書式";
			// 
			// buttonMaxArea
			// 
			this.buttonMaxArea.Location = new System.Drawing.Point(6, 18);
			this.buttonMaxArea.Name = "buttonMaxArea";
			this.buttonMaxArea.Size = new System.Drawing.Size(104, 36);
			this.buttonMaxArea.TabIndex = 0;
			this.buttonMaxArea.Text = "用紙全面\r\nを範囲に";
			this.buttonMaxArea.UseVisualStyleBackColor = true;
			this.buttonMaxArea.Click += new System.EventHandler(this.btnMaxArea);
			// 
			// buttonSetFontSize
			// 
			this.buttonSetFontSize.Location = new System.Drawing.Point(113, 18);
			this.buttonSetFontSize.Name = "buttonSetFontSize";
			this.buttonSetFontSize.Size = new System.Drawing.Size(104, 36);
			this.buttonSetFontSize.TabIndex = 1;
			this.buttonSetFontSize.Text = "範囲高\r\n→文字サイズ";
			this.buttonSetFontSize.UseVisualStyleBackColor = true;
			this.buttonSetFontSize.Click += new System.EventHandler(this.btnSetFontSize);
			// 
			// buttonSetAreaHeight
			// 
			this.buttonSetAreaHeight.Location = new System.Drawing.Point(220, 18);
			this.buttonSetAreaHeight.Name = "buttonSetAreaHeight";
			this.buttonSetAreaHeight.Size = new System.Drawing.Size(104, 36);
			this.buttonSetAreaHeight.TabIndex = 2;
			this.buttonSetAreaHeight.Text = "文字サイズ\r\n→範囲高";
			this.buttonSetAreaHeight.UseVisualStyleBackColor = true;
			this.buttonSetAreaHeight.Click += new System.EventHandler(this.btnSetAreaHeight);
			// 
			// buttonFont
			// 
			this.buttonFont.Location = new System.Drawing.Point(327, 18);
			this.buttonFont.Name = "buttonFont";
			this.buttonFont.Size = new System.Drawing.Size(104, 36);
			this.buttonFont.TabIndex = 3;
			this.buttonFont.Text = "フォント";
			this.buttonFont.UseVisualStyleBackColor = true;
			this.buttonFont.Click += new System.EventHandler(this.btnFont);
			// 
			// buttonCharSpace
			// 
			this.buttonCharSpace.Location = new System.Drawing.Point(434, 18);
			this.buttonCharSpace.Name = "buttonCharSpace";
			this.buttonCharSpace.Size = new System.Drawing.Size(104, 36);
			this.buttonCharSpace.TabIndex = 4;
			this.buttonCharSpace.Text = "行間・字間\r\n・字幅";
			this.buttonCharSpace.UseVisualStyleBackColor = true;
			this.buttonCharSpace.Click += new System.EventHandler(this.btnCharSpace);
			// 
			// buttonLineStyle
			// 
			this.buttonLineStyle.Location = new System.Drawing.Point(6, 57);
			this.buttonLineStyle.Name = "buttonLineStyle";
			this.buttonLineStyle.Size = new System.Drawing.Size(104, 36);
			this.buttonLineStyle.TabIndex = 5;
			this.buttonLineStyle.Text = "線スタイル";
			this.buttonLineStyle.UseVisualStyleBackColor = true;
			this.buttonLineStyle.Click += new System.EventHandler(this.btnLineStyle);
			// 
			// buttonInitial
			// 
			this.buttonInitial.Location = new System.Drawing.Point(113, 57);
			this.buttonInitial.Name = "buttonInitial";
			this.buttonInitial.Size = new System.Drawing.Size(104, 36);
			this.buttonInitial.TabIndex = 6;
			this.buttonInitial.Text = "書式設定\r\n呼出";
			this.buttonInitial.UseVisualStyleBackColor = true;
			this.buttonInitial.Click += new System.EventHandler(this.btnInitial);
			// 
			// button59
			// 
			this.button59.Location = new System.Drawing.Point(220, 57);
			this.button59.Name = "button59";
			this.button59.Size = new System.Drawing.Size(104, 36);
			this.button59.TabIndex = 7;
			this.button59.Text = "書式設定\r\n登録";
			this.button59.UseVisualStyleBackColor = true;
			this.button59.Click += new System.EventHandler(this.button59_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.buttonCheckPreview);
			this.groupBox3.Controls.Add(this.button55);
			this.groupBox3.Controls.Add(this.buttonCheck);
			this.groupBox3.Controls.Add(this.button52);
			this.groupBox3.Controls.Add(this.buttonWhiteRectangle);
			this.groupBox3.Controls.Add(this.buttonRectangle);
			this.groupBox3.Controls.Add(this.buttonRenderLine);
			this.groupBox3.Controls.Add(this.button63);
			this.groupBox3.Controls.Add(this.button58);
			this.groupBox3.Controls.Add(this.buttonRenderRichText);
			this.groupBox3.Controls.Add(this.button54);
			this.groupBox3.Controls.Add(this.buttonEvenText);
			this.groupBox3.Controls.Add(this.buttonTextPreview);
			this.groupBox3.Controls.Add(this.button53);
			this.groupBox3.Controls.Add(this.buttonRenderText);
			this.groupBox3.Location = new System.Drawing.Point(446, 211);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(544, 139);
			this.groupBox3.TabIndex = 32;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "描画";
			// 
			// buttonRenderText
			// 
			this.buttonRenderText.Location = new System.Drawing.Point(6, 18);
			this.buttonRenderText.Name = "buttonRenderText";
			this.buttonRenderText.Size = new System.Drawing.Size(104, 36);
			this.buttonRenderText.TabIndex = 0;
			this.buttonRenderText.Text = "文字列描画";
			this.buttonRenderText.UseVisualStyleBackColor = true;
			this.buttonRenderText.Click += new System.EventHandler(this.btnRenderText);
			// 
			// button53
			// 
			this.button53.Location = new System.Drawing.Point(113, 18);
			this.button53.Name = "button53";
			this.button53.Size = new System.Drawing.Size(104, 36);
			this.button53.TabIndex = 1;
			this.button53.Text = "左揃　0°";
			this.button53.UseVisualStyleBackColor = true;
			this.toolTip1.SetToolTip(this.button53, "文字の揃え・角度の設定");
			this.button53.Click += new System.EventHandler(this.button53_Click);
			// 
			// buttonTextPreview
			// 
			this.buttonTextPreview.Location = new System.Drawing.Point(220, 18);
			this.buttonTextPreview.Name = "buttonTextPreview";
			this.buttonTextPreview.Size = new System.Drawing.Size(104, 36);
			this.buttonTextPreview.TabIndex = 2;
			this.buttonTextPreview.Text = "文字列\r\nプレビュー";
			this.buttonTextPreview.UseVisualStyleBackColor = true;
			this.buttonTextPreview.Click += new System.EventHandler(this.btnTextPreview);
			// 
			// buttonEvenText
			// 
			this.buttonEvenText.Location = new System.Drawing.Point(327, 18);
			this.buttonEvenText.Name = "buttonEvenText";
			this.buttonEvenText.Size = new System.Drawing.Size(104, 36);
			this.buttonEvenText.TabIndex = 3;
			this.buttonEvenText.Text = "均等文字列\r\n描画";
			this.buttonEvenText.UseVisualStyleBackColor = true;
			this.buttonEvenText.Click += new System.EventHandler(this.btnEvenText_Click);
			// 
			// button54
			// 
			this.button54.Location = new System.Drawing.Point(434, 18);
			this.button54.Name = "button54";
			this.button54.Size = new System.Drawing.Size(104, 36);
			this.button54.TabIndex = 4;
			this.button54.Text = "半 10字 左";
			this.button54.UseVisualStyleBackColor = true;
			this.toolTip1.SetToolTip(this.button54, "均等文字列の埋め文字・字数・詰め方向の設定");
			this.button54.Click += new System.EventHandler(this.button54_Click);
			// 
			// buttonRenderRichText
			// 
			this.buttonRenderRichText.Location = new System.Drawing.Point(6, 57);
			this.buttonRenderRichText.Name = "buttonRenderRichText";
			this.buttonRenderRichText.Size = new System.Drawing.Size(104, 36);
			this.buttonRenderRichText.TabIndex = 5;
			this.buttonRenderRichText.Text = "リッチテキスト\r\n描画";
			this.buttonRenderRichText.UseVisualStyleBackColor = true;
			this.buttonRenderRichText.Click += new System.EventHandler(this.btnRenderRichText);
			// 
			// button58
			// 
			this.button58.Location = new System.Drawing.Point(113, 57);
			this.button58.Name = "button58";
			this.button58.Size = new System.Drawing.Size(104, 36);
			this.button58.TabIndex = 6;
			this.button58.Text = "リッチテキスト\r\nプレビュー";
			this.button58.UseVisualStyleBackColor = true;
			this.button58.Click += new System.EventHandler(this.button58_Click);
			// 
			// button63
			// 
			this.button63.Location = new System.Drawing.Point(220, 57);
			this.button63.Name = "button63";
			this.button63.Size = new System.Drawing.Size(104, 36);
			this.button63.TabIndex = 7;
			this.button63.Text = "プレビュー\r\n解除";
			this.button63.UseVisualStyleBackColor = true;
			this.button63.Click += new System.EventHandler(this.button63_Click);
			// 
			// buttonRenderLine
			// 
			this.buttonRenderLine.Location = new System.Drawing.Point(327, 57);
			this.buttonRenderLine.Name = "buttonRenderLine";
			this.buttonRenderLine.Size = new System.Drawing.Size(104, 36);
			this.buttonRenderLine.TabIndex = 8;
			this.buttonRenderLine.Text = "直線描画";
			this.buttonRenderLine.UseVisualStyleBackColor = true;
			this.buttonRenderLine.Click += new System.EventHandler(this.btnRenderLine);
			// 
			// buttonRectangle
			// 
			this.buttonRectangle.Location = new System.Drawing.Point(434, 57);
			this.buttonRectangle.Name = "buttonRectangle";
			this.buttonRectangle.Size = new System.Drawing.Size(104, 36);
			this.buttonRectangle.TabIndex = 9;
			this.buttonRectangle.Text = "矩形描画";
			this.buttonRectangle.UseVisualStyleBackColor = true;
			this.buttonRectangle.Click += new System.EventHandler(this.btnRectangle);
			// 
			// buttonWhiteRectangle
			// 
			this.buttonWhiteRectangle.Location = new System.Drawing.Point(6, 96);
			this.buttonWhiteRectangle.Name = "buttonWhiteRectangle";
			this.buttonWhiteRectangle.Size = new System.Drawing.Size(104, 36);
			this.buttonWhiteRectangle.TabIndex = 10;
			this.buttonWhiteRectangle.Text = "白塗矩形";
			this.buttonWhiteRectangle.UseVisualStyleBackColor = true;
			this.buttonWhiteRectangle.Click += new System.EventHandler(this.btnWhiteRectangle);
			// 
			// button52
			// 
			this.button52.Location = new System.Drawing.Point(113, 96);
			this.button52.Name = "button52";
			this.button52.Size = new System.Drawing.Size(104, 36);
			this.button52.TabIndex = 11;
			this.button52.Text = "線色塗矩形";
			this.button52.UseVisualStyleBackColor = true;
			this.button52.Click += new System.EventHandler(this.button52_Click);
			// 
			// buttonCheck
			// 
			this.buttonCheck.Location = new System.Drawing.Point(220, 96);
			this.buttonCheck.Name = "buttonCheck";
			this.buttonCheck.Size = new System.Drawing.Size(104, 36);
			this.buttonCheck.TabIndex = 12;
			this.buttonCheck.Text = "チェック\r\nマーク描画";
			this.buttonCheck.UseVisualStyleBackColor = true;
			this.buttonCheck.Click += new System.EventHandler(this.btnCheck);
			// 
			// button55
			// 
			this.button55.Location = new System.Drawing.Point(327, 96);
			this.button55.Name = "button55";
			this.button55.Size = new System.Drawing.Size(104, 36);
			this.button55.TabIndex = 13;
			this.button55.Text = "x 14";
			this.button55.UseVisualStyleBackColor = true;
			this.toolTip1.SetToolTip(this.button55, "チェックマークの種類・サイズの設定");
			this.button55.Click += new System.EventHandler(this.button55_Click);
			// 
			// buttonCheckPreview
			// 
			this.buttonCheckPreview.Location = new System.Drawing.Point(434, 96);
			this.buttonCheckPreview.Name = "buttonCheckPreview";
			this.buttonCheckPreview.Size = new System.Drawing.Size(104, 36);
			this.buttonCheckPreview.TabIndex = 14;
			this.buttonCheckPreview.Text = "チェック\r\nプレビュー";
			this.buttonCheckPreview.UseVisualStyleBackColor = true;
			this.buttonCheckPreview.Click += new System.EventHandler(this.btnCheckPreview);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.buttonQuit);
			this.groupBox4.Controls.Add(this.buttonPrintWObase);
			this.groupBox4.Controls.Add(this.buttonPrint);
			this.groupBox4.Controls.Add(this.buttonRenderLoad);
			this.groupBox4.Controls.Add(this.buttonRenderSave);
			this.groupBox4.Controls.Add(this.buttonClearAll);
			this.groupBox4.Controls.Add(this.buttonDeleteRend);
			this.groupBox4.Controls.Add(this.buttonEraseLastRender);
			this.groupBox4.Location = new System.Drawing.Point(446, 353);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(544, 100);
			this.groupBox4.TabIndex = 33;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "消去・保存・印刷";
			// 
			// buttonEraseLastRender
			// 
			this.buttonEraseLastRender.Location = new System.Drawing.Point(6, 18);
			this.buttonEraseLastRender.Name = "buttonEraseLastRender";
			this.buttonEraseLastRender.Size = new System.Drawing.Size(104, 36);
			this.buttonEraseLastRender.TabIndex = 0;
			this.buttonEraseLastRender.Text = "最終データ消去\r\n(Shift:ロード後)";
			this.buttonEraseLastRender.UseVisualStyleBackColor = true;
			this.buttonEraseLastRender.Click += new System.EventHandler(this.btnEraseLastRender);
			// 
			// buttonDeleteRend
			// 
			this.buttonDeleteRend.Location = new System.Drawing.Point(113, 18);
			this.buttonDeleteRend.Name = "buttonDeleteRend";
			this.buttonDeleteRend.Size = new System.Drawing.Size(104, 36);
			this.buttonDeleteRend.TabIndex = 1;
			this.buttonDeleteRend.Text = "選択データ消去";
			this.buttonDeleteRend.UseVisualStyleBackColor = true;
			this.buttonDeleteRend.Click += new System.EventHandler(this.btnDeleteRend);
			// 
			// buttonClearAll
			// 
			this.buttonClearAll.Location = new System.Drawing.Point(220, 18);
			this.buttonClearAll.Name = "buttonClearAll";
			this.buttonClearAll.Size = new System.Drawing.Size(104, 36);
			this.buttonClearAll.TabIndex = 2;
			this.buttonClearAll.Text = "全データ消去";
			this.buttonClearAll.UseVisualStyleBackColor = true;
			this.buttonClearAll.Click += new System.EventHandler(this.btnClearAll);
			// 
			// buttonRenderSave
			// 
			this.buttonRenderSave.Location = new System.Drawing.Point(327, 18);
			this.buttonRenderSave.Name = "buttonRenderSave";
			this.buttonRenderSave.Size = new System.Drawing.Size(104, 36);
			this.buttonRenderSave.TabIndex = 3;
			this.buttonRenderSave.Text = "手順セーブ";
			this.buttonRenderSave.UseVisualStyleBackColor = true;
			this.buttonRenderSave.Click += new System.EventHandler(this.btnRenderSave);
			// 
			// buttonRenderLoad
			// 
			this.buttonRenderLoad.Location = new System.Drawing.Point(434, 18);
			this.buttonRenderLoad.Name = "buttonRenderLoad";
			this.buttonRenderLoad.Size = new System.Drawing.Size(104, 36);
			this.buttonRenderLoad.TabIndex = 4;
			this.buttonRenderLoad.Text = "手順ロード";
			this.buttonRenderLoad.UseVisualStyleBackColor = true;
			this.buttonRenderLoad.Click += new System.EventHandler(this.btnRenderLoad);
			// 
			// buttonPrint
			// 
			this.buttonPrint.Location = new System.Drawing.Point(6, 57);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new System.Drawing.Size(104, 36);
			this.buttonPrint.TabIndex = 5;
			this.buttonPrint.Text = "下絵付き印刷\r\n(Shift:プリンタ)";
			this.buttonPrint.UseVisualStyleBackColor = true;
			this.buttonPrint.Click += new System.EventHandler(this.btnPrint);
			// 
			// buttonPrintWObase
			// 
			this.buttonPrintWObase.Location = new System.Drawing.Point(113, 57);
			this.buttonPrintWObase.Name = "buttonPrintWObase";
			this.buttonPrintWObase.Size = new System.Drawing.Size(104, 36);
			this.buttonPrintWObase.TabIndex = 6;
			this.buttonPrintWObase.Text = "下絵無し印刷\r\n(Shift:補正値)";
			this.buttonPrintWObase.UseVisualStyleBackColor = true;
			this.buttonPrintWObase.Click += new System.EventHandler(this.btnPrintWObase);
			// 
			// buttonQuit
			// 
			this.buttonQuit.Location = new System.Drawing.Point(220, 57);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(104, 36);
			this.buttonQuit.TabIndex = 7;
			this.buttonQuit.Text = "終了";
			this.buttonQuit.UseVisualStyleBackColor = true;
			this.buttonQuit.Click += new System.EventHandler(this.btnQuit);
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(3, 590);
			this.textBox4.Name = "textBox4";
			this.textBox4.ReadOnly = true;
			this.textBox4.Size = new System.Drawing.Size(70, 22);
			this.textBox4.TabIndex = 34;
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(76, 590);
			this.textBox3.Name = "textBox3";
			this.textBox3.ReadOnly = true;
			this.textBox3.Size = new System.Drawing.Size(921, 22);
			this.textBox3.TabIndex = 35;
			this.textBox3.Click += new System.EventHandler(this.textBox3_Click);
			// 
			// flex
			// 
			this.flex.Cols.Count = 12;
			this.flex.Rows.Count = 50;
			this.flex.Rows.Fixed = 1;
			this.flex.Cols.Fixed = 1;
			this.flex.Cols[3].DataType = typeof(decimal);
			this.flex.Cols[4].DataType = typeof(decimal);
			this.flex.Cols[5].DataType = typeof(decimal);
			this.flex.Cols[6].DataType = typeof(decimal);
			this.flex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.flex.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.flex.Location = new System.Drawing.Point(3, 616);
			this.flex.Name = "flex";
			this.flex.Size = new System.Drawing.Size(994, 321);
			this.flex.TabIndex = 36;
			this.flex.Click += new System.EventHandler(this.flex_Click);
			this.flex.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.flex_OwnerDrawCell);
			this.flex.RowColChange += new System.EventHandler(this.flex_RowColChange);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1580, 940);
			this.Controls.Add(this.c1PrintPreviewControl1);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("IPAGothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "オーバーレイ印刷マクロ 1440";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private C1.C1Preview.C1PrintDocument c1PrintDocument1;
		private C1.Win.C1Preview.C1PrintPreviewControl c1PrintPreviewControl1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.NumericUpDown numericUpDown2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDown3;
		private System.Windows.Forms.NumericUpDown numericUpDown4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Button buttonUndo;
		private System.Windows.Forms.Button buttonRedo;
		private System.Windows.Forms.Button buttonCut;
		private System.Windows.Forms.Button buttonCopy;
		private System.Windows.Forms.Button buttonPaste;
		private System.Windows.Forms.Button buttonClipToRich;
		private System.Windows.Forms.Button buttonRichBoxClear;
		private System.Windows.Forms.Button buttonClearClip;
		private System.Windows.Forms.Button buttonBold;
		private System.Windows.Forms.Button buttonItalic;
		private System.Windows.Forms.Button buttonUnderLine;
		private System.Windows.Forms.Button buttonStrikeout;
		private System.Windows.Forms.Button button48;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown numericUpDown5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown numericUpDown6;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Button buttonCopyToGrid;
		private System.Windows.Forms.Button button51;
		private System.Windows.Forms.Button buttonGridClear;
		private System.Windows.Forms.Button buttonAddRow;
		private System.Windows.Forms.Button buttonInsertRow;
		private System.Windows.Forms.Button buttonRemoveRow;
		private System.Windows.Forms.Button buttonMacroSave;
		private System.Windows.Forms.Button buttonMacroLoad;
		private System.Windows.Forms.Button button33;
		private System.Windows.Forms.Button button37;
		private System.Windows.Forms.Button button61;
		private System.Windows.Forms.Button button50;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonLoadImageFilter;
		private System.Windows.Forms.Button buttonLoadImagePart;
		private System.Windows.Forms.Button buttonFromClipPart;
		private System.Windows.Forms.Button buttonFromXPS;
		private System.Windows.Forms.Button buttonScanner;
		private System.Windows.Forms.Button buttonDigicame;
		private System.Windows.Forms.Button buttonBaseCond;
		private System.Windows.Forms.Button buttonBaseClear;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button buttonMaxArea;
		private System.Windows.Forms.Button buttonSetFontSize;
		private System.Windows.Forms.Button buttonSetAreaHeight;
		private System.Windows.Forms.Button buttonFont;
		private System.Windows.Forms.Button buttonCharSpace;
		private System.Windows.Forms.Button buttonLineStyle;
		private System.Windows.Forms.Button buttonInitial;
		private System.Windows.Forms.Button button59;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button buttonRenderText;
		private System.Windows.Forms.Button button53;
		private System.Windows.Forms.Button buttonTextPreview;
		private System.Windows.Forms.Button buttonEvenText;
		private System.Windows.Forms.Button button54;
		private System.Windows.Forms.Button buttonRenderRichText;
		private System.Windows.Forms.Button button58;
		private System.Windows.Forms.Button button63;
		private System.Windows.Forms.Button buttonRenderLine;
		private System.Windows.Forms.Button buttonRectangle;
		private System.Windows.Forms.Button buttonWhiteRectangle;
		private System.Windows.Forms.Button button52;
		private System.Windows.Forms.Button buttonCheck;
		private System.Windows.Forms.Button button55;
		private System.Windows.Forms.Button buttonCheckPreview;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button buttonEraseLastRender;
		private System.Windows.Forms.Button buttonDeleteRend;
		private System.Windows.Forms.Button buttonClearAll;
		private System.Windows.Forms.Button buttonRenderSave;
		private System.Windows.Forms.Button buttonRenderLoad;
		private System.Windows.Forms.Button buttonPrint;
		private System.Windows.Forms.Button buttonPrintWObase;
		private System.Windows.Forms.Button buttonQuit;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.TextBox textBox3;
		private C1.Win.C1FlexGrid.C1FlexGrid flex;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ToolTip toolTip1;
	}
}
