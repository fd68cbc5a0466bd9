namespace OverLayPrintMacro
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
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.buttonLoadImageFilter = new System.Windows.Forms.Button();
			this.buttonFromXPS = new System.Windows.Forms.Button();
			this.buttonScanner = new System.Windows.Forms.Button();
			this.buttonBaseCond = new System.Windows.Forms.Button();
			this.buttonBaseClear = new System.Windows.Forms.Button();
			this.buttonLoadImagePart = new System.Windows.Forms.Button();
			this.buttonFromClipPart = new System.Windows.Forms.Button();
			this.buttonMaxArea = new System.Windows.Forms.Button();
			this.buttonSetFontSize = new System.Windows.Forms.Button();
			this.buttonFont = new System.Windows.Forms.Button();
			this.buttonCharSpace = new System.Windows.Forms.Button();
			this.buttonLineStyle = new System.Windows.Forms.Button();
			this.buttonInitial = new System.Windows.Forms.Button();
			this.button11 = new System.Windows.Forms.Button();
			this.buttonPreview = new System.Windows.Forms.Button();
			this.btnevenText = new System.Windows.Forms.Button();
			this.buttonRenderRichText = new System.Windows.Forms.Button();
			this.button25 = new System.Windows.Forms.Button();
			this.buttonRenderLine = new System.Windows.Forms.Button();
			this.buttonRectangle = new System.Windows.Forms.Button();
			this.buttonWhiteRectangle = new System.Windows.Forms.Button();
			this.buttonEraseLastRender = new System.Windows.Forms.Button();
			this.buttonDeleteRend = new System.Windows.Forms.Button();
			this.buttonClearAll = new System.Windows.Forms.Button();
			this.buttonRenderSave = new System.Windows.Forms.Button();
			this.buttonRenderLoad = new System.Windows.Forms.Button();
			this.buttonPrint = new System.Windows.Forms.Button();
			this.buttonPrintWObase = new System.Windows.Forms.Button();
			this.buttonQuit = new System.Windows.Forms.Button();
			this.buttonUndo = new System.Windows.Forms.Button();
			this.buttonRedo = new System.Windows.Forms.Button();
			this.buttonCut = new System.Windows.Forms.Button();
			this.buttonCopy = new System.Windows.Forms.Button();
			this.buttonPaste = new System.Windows.Forms.Button();
			this.buttonBold = new System.Windows.Forms.Button();
			this.buttonItalic = new System.Windows.Forms.Button();
			this.buttonUnderLine = new System.Windows.Forms.Button();
			this.buttonStrikeout = new System.Windows.Forms.Button();
			this.button48 = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.numericUpDown6 = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.numericUpDown5 = new System.Windows.Forms.NumericUpDown();
			this.buttonClipToRich = new System.Windows.Forms.Button();
			this.buttonRichBoxClear = new System.Windows.Forms.Button();
			this.buttonClearClip = new System.Windows.Forms.Button();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.buttonCopyToGrid = new System.Windows.Forms.Button();
			this.buttonAddRow = new System.Windows.Forms.Button();
			this.buttonInsertRow = new System.Windows.Forms.Button();
			this.buttonRemoveRow = new System.Windows.Forms.Button();
			this.buttonGridClear = new System.Windows.Forms.Button();
			this.button33 = new System.Windows.Forms.Button();
			this.button37 = new System.Windows.Forms.Button();
			this.button50 = new System.Windows.Forms.Button();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.flex = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// c1PrintPreviewControl1
			// 
			this.c1PrintPreviewControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1PrintPreviewControl1.Document = this.c1PrintDocument1;
			this.c1PrintPreviewControl1.Location = new System.Drawing.Point(0, 0);
			this.c1PrintPreviewControl1.Name = "c1PrintPreviewControl1";
			this.c1PrintPreviewControl1.PreviewPane.Controls.Add(this.pictureBox1);
			this.c1PrintPreviewControl1.Size = new System.Drawing.Size(705, 900);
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
			this.panel1.Controls.Add(this.button50);
			this.panel1.Controls.Add(this.button37);
			this.panel1.Controls.Add(this.button33);
			this.panel1.Controls.Add(this.buttonGridClear);
			this.panel1.Controls.Add(this.buttonRemoveRow);
			this.panel1.Controls.Add(this.buttonInsertRow);
			this.panel1.Controls.Add(this.buttonAddRow);
			this.panel1.Controls.Add(this.buttonCopyToGrid);
			this.panel1.Controls.Add(this.richTextBox1);
			this.panel1.Controls.Add(this.buttonClearClip);
			this.panel1.Controls.Add(this.buttonRichBoxClear);
			this.panel1.Controls.Add(this.buttonClipToRich);
			this.panel1.Controls.Add(this.numericUpDown5);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.numericUpDown6);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.comboBox1);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.button48);
			this.panel1.Controls.Add(this.buttonStrikeout);
			this.panel1.Controls.Add(this.buttonUnderLine);
			this.panel1.Controls.Add(this.buttonItalic);
			this.panel1.Controls.Add(this.buttonBold);
			this.panel1.Controls.Add(this.buttonPaste);
			this.panel1.Controls.Add(this.buttonCopy);
			this.panel1.Controls.Add(this.buttonCut);
			this.panel1.Controls.Add(this.buttonRedo);
			this.panel1.Controls.Add(this.buttonUndo);
			this.panel1.Controls.Add(this.buttonQuit);
			this.panel1.Controls.Add(this.buttonPrintWObase);
			this.panel1.Controls.Add(this.buttonPrint);
			this.panel1.Controls.Add(this.buttonRenderLoad);
			this.panel1.Controls.Add(this.buttonRenderSave);
			this.panel1.Controls.Add(this.buttonClearAll);
			this.panel1.Controls.Add(this.buttonDeleteRend);
			this.panel1.Controls.Add(this.buttonEraseLastRender);
			this.panel1.Controls.Add(this.buttonWhiteRectangle);
			this.panel1.Controls.Add(this.buttonRectangle);
			this.panel1.Controls.Add(this.buttonRenderLine);
			this.panel1.Controls.Add(this.button25);
			this.panel1.Controls.Add(this.buttonRenderRichText);
			this.panel1.Controls.Add(this.btnevenText);
			this.panel1.Controls.Add(this.buttonPreview);
			this.panel1.Controls.Add(this.button11);
			this.panel1.Controls.Add(this.buttonInitial);
			this.panel1.Controls.Add(this.buttonLineStyle);
			this.panel1.Controls.Add(this.buttonCharSpace);
			this.panel1.Controls.Add(this.buttonFont);
			this.panel1.Controls.Add(this.buttonSetFontSize);
			this.panel1.Controls.Add(this.buttonMaxArea);
			this.panel1.Controls.Add(this.buttonFromClipPart);
			this.panel1.Controls.Add(this.buttonLoadImagePart);
			this.panel1.Controls.Add(this.buttonBaseClear);
			this.panel1.Controls.Add(this.buttonBaseCond);
			this.panel1.Controls.Add(this.buttonScanner);
			this.panel1.Controls.Add(this.buttonFromXPS);
			this.panel1.Controls.Add(this.buttonLoadImageFilter);
			this.panel1.Controls.Add(this.pictureBox3);
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Controls.Add(this.textBox2);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.numericUpDown4);
			this.panel1.Controls.Add(this.numericUpDown3);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.numericUpDown2);
			this.panel1.Controls.Add(this.numericUpDown1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(705, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(695, 900);
			this.panel1.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(55, 22);
			this.label1.TabIndex = 0;
			this.label1.Text = "左上X,Y";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(60, 6);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(70, 22);
			this.numericUpDown1.TabIndex = 1;
			this.numericUpDown1.DecimalPlaces = 1;
			this.numericUpDown1.Increment = new decimal(new int[] {
				1,
				0,
				0,
				65536});
			this.numericUpDown1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericUpDown1_Click);
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Location = new System.Drawing.Point(133, 6);
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new System.Drawing.Size(70, 22);
			this.numericUpDown2.TabIndex = 2;
			this.numericUpDown2.DecimalPlaces = 1;
			this.numericUpDown2.Increment = new decimal(new int[] {
				1,
				0,
				0,
				65536});
			this.numericUpDown2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericUpDown2_Click);
			this.numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(208, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 22);
			this.label3.TabIndex = 3;
			this.label3.Text = "右下X,Y";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// numericUpDown3
			// 
			this.numericUpDown3.Location = new System.Drawing.Point(265, 6);
			this.numericUpDown3.Name = "numericUpDown3";
			this.numericUpDown3.Size = new System.Drawing.Size(70, 22);
			this.numericUpDown3.TabIndex = 4;
			this.numericUpDown3.DecimalPlaces = 1;
			this.numericUpDown3.Increment = new decimal(new int[] {
				1,
				0,
				0,
				65536});
			this.numericUpDown3.ValueChanged += new System.EventHandler(this.numericUpDown3_ValueChanged);
			// 
			// numericUpDown4
			// 
			this.numericUpDown4.Location = new System.Drawing.Point(338, 6);
			this.numericUpDown4.Name = "numericUpDown4";
			this.numericUpDown4.Size = new System.Drawing.Size(70, 22);
			this.numericUpDown4.TabIndex = 5;
			this.numericUpDown4.DecimalPlaces = 1;
			this.numericUpDown4.Increment = new decimal(new int[] {
				1,
				0,
				0,
				65536});
			this.numericUpDown4.ValueChanged += new System.EventHandler(this.numericUpDown4_ValueChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(414, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 22);
			this.label2.TabIndex = 6;
			this.label2.Text = "刻み 0.1/0.5mm";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(3, 34);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(400, 48);
			this.textBox2.TabIndex = 7;
			this.textBox2.Multiline = true;
			this.textBox2.ReadOnly = true;
			this.textBox2.Click += new System.EventHandler(this.text1_Click);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(408, 34);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(284, 22);
			this.textBox1.TabIndex = 8;
			this.textBox1.ReadOnly = true;
			this.textBox1.Click += new System.EventHandler(this.text2_Click);
			// 
			// pictureBox3
			// 
			this.pictureBox3.Location = new System.Drawing.Point(408, 62);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(90, 10);
			this.pictureBox3.BackColor = System.Drawing.Color.White;
			this.pictureBox3.TabStop = false;
			// 
			// buttonLoadImageFilter
			// 
			this.buttonLoadImageFilter.Location = new System.Drawing.Point(3, 88);
			this.buttonLoadImageFilter.Name = "buttonLoadImageFilter";
			this.buttonLoadImageFilter.Size = new System.Drawing.Size(112, 38);
			this.buttonLoadImageFilter.TabIndex = 9;
			this.buttonLoadImageFilter.Text = "下絵読込\r\n(Shift:フィルタ)";
			this.buttonLoadImageFilter.UseVisualStyleBackColor = true;
			this.buttonLoadImageFilter.Click += new System.EventHandler(this.btnLoadImageFilter);
			// 
			// buttonFromXPS
			// 
			this.buttonFromXPS.Location = new System.Drawing.Point(118, 88);
			this.buttonFromXPS.Name = "buttonFromXPS";
			this.buttonFromXPS.Size = new System.Drawing.Size(112, 38);
			this.buttonFromXPS.TabIndex = 10;
			this.buttonFromXPS.Text = "XPS/画像を下絵";
			this.buttonFromXPS.UseVisualStyleBackColor = true;
			this.buttonFromXPS.Click += new System.EventHandler(this.btnFromXPS);
			// 
			// buttonScanner
			// 
			this.buttonScanner.Location = new System.Drawing.Point(233, 88);
			this.buttonScanner.Name = "buttonScanner";
			this.buttonScanner.Size = new System.Drawing.Size(112, 38);
			this.buttonScanner.TabIndex = 11;
			this.buttonScanner.Text = "スキャナ";
			this.buttonScanner.UseVisualStyleBackColor = true;
			this.buttonScanner.Click += new System.EventHandler(this.buttonScanner_Click);
			// 
			// buttonBaseCond
			// 
			this.buttonBaseCond.Location = new System.Drawing.Point(348, 88);
			this.buttonBaseCond.Name = "buttonBaseCond";
			this.buttonBaseCond.Size = new System.Drawing.Size(112, 38);
			this.buttonBaseCond.TabIndex = 12;
			this.buttonBaseCond.Text = "フィルタ条件";
			this.buttonBaseCond.UseVisualStyleBackColor = true;
			this.buttonBaseCond.Click += new System.EventHandler(this.btnBaseCond);
			// 
			// buttonBaseClear
			// 
			this.buttonBaseClear.Location = new System.Drawing.Point(463, 88);
			this.buttonBaseClear.Name = "buttonBaseClear";
			this.buttonBaseClear.Size = new System.Drawing.Size(112, 38);
			this.buttonBaseClear.TabIndex = 13;
			this.buttonBaseClear.Text = "下絵消去";
			this.buttonBaseClear.UseVisualStyleBackColor = true;
			this.buttonBaseClear.Click += new System.EventHandler(this.btnBaseClear);
			// 
			// buttonLoadImagePart
			// 
			this.buttonLoadImagePart.Location = new System.Drawing.Point(578, 88);
			this.buttonLoadImagePart.Name = "buttonLoadImagePart";
			this.buttonLoadImagePart.Size = new System.Drawing.Size(112, 38);
			this.buttonLoadImagePart.TabIndex = 14;
			this.buttonLoadImagePart.Text = "画像を範囲へ\r\n(Shift:フィルタ)";
			this.buttonLoadImagePart.UseVisualStyleBackColor = true;
			this.buttonLoadImagePart.Click += new System.EventHandler(this.btnLoadImagePart);
			// 
			// buttonFromClipPart
			// 
			this.buttonFromClipPart.Location = new System.Drawing.Point(3, 129);
			this.buttonFromClipPart.Name = "buttonFromClipPart";
			this.buttonFromClipPart.Size = new System.Drawing.Size(112, 38);
			this.buttonFromClipPart.TabIndex = 15;
			this.buttonFromClipPart.Text = "クリップ→範囲\r\n(Shift:画面取込)";
			this.buttonFromClipPart.UseVisualStyleBackColor = true;
			this.buttonFromClipPart.Click += new System.EventHandler(this.btnFromClipPart);
			// 
			// buttonMaxArea
			// 
			this.buttonMaxArea.Location = new System.Drawing.Point(118, 129);
			this.buttonMaxArea.Name = "buttonMaxArea";
			this.buttonMaxArea.Size = new System.Drawing.Size(112, 38);
			this.buttonMaxArea.TabIndex = 16;
			this.buttonMaxArea.Text = "用紙全面を範囲に";
			this.buttonMaxArea.UseVisualStyleBackColor = true;
			this.buttonMaxArea.Click += new System.EventHandler(this.btnMaxArea);
			// 
			// buttonSetFontSize
			// 
			this.buttonSetFontSize.Location = new System.Drawing.Point(233, 129);
			this.buttonSetFontSize.Name = "buttonSetFontSize";
			this.buttonSetFontSize.Size = new System.Drawing.Size(112, 38);
			this.buttonSetFontSize.TabIndex = 17;
			this.buttonSetFontSize.Text = "範囲→文字サイズ\r\n(Shift:逆)";
			this.buttonSetFontSize.UseVisualStyleBackColor = true;
			this.buttonSetFontSize.Click += new System.EventHandler(this.btnSetFontSize);
			// 
			// buttonFont
			// 
			this.buttonFont.Location = new System.Drawing.Point(348, 129);
			this.buttonFont.Name = "buttonFont";
			this.buttonFont.Size = new System.Drawing.Size(112, 38);
			this.buttonFont.TabIndex = 18;
			this.buttonFont.Text = "フォント";
			this.buttonFont.UseVisualStyleBackColor = true;
			this.buttonFont.Click += new System.EventHandler(this.btnFont);
			// 
			// buttonCharSpace
			// 
			this.buttonCharSpace.Location = new System.Drawing.Point(463, 129);
			this.buttonCharSpace.Name = "buttonCharSpace";
			this.buttonCharSpace.Size = new System.Drawing.Size(112, 38);
			this.buttonCharSpace.TabIndex = 19;
			this.buttonCharSpace.Text = "行間・字間・字幅";
			this.buttonCharSpace.UseVisualStyleBackColor = true;
			this.buttonCharSpace.Click += new System.EventHandler(this.btnCharSpace);
			// 
			// buttonLineStyle
			// 
			this.buttonLineStyle.Location = new System.Drawing.Point(578, 129);
			this.buttonLineStyle.Name = "buttonLineStyle";
			this.buttonLineStyle.Size = new System.Drawing.Size(112, 38);
			this.buttonLineStyle.TabIndex = 20;
			this.buttonLineStyle.Text = "線スタイル";
			this.buttonLineStyle.UseVisualStyleBackColor = true;
			this.buttonLineStyle.Click += new System.EventHandler(this.btnLineStyle);
			// 
			// buttonInitial
			// 
			this.buttonInitial.Location = new System.Drawing.Point(3, 170);
			this.buttonInitial.Name = "buttonInitial";
			this.buttonInitial.Size = new System.Drawing.Size(112, 38);
			this.buttonInitial.TabIndex = 21;
			this.buttonInitial.Text = "設定呼出\r\n(Shift:登録)";
			this.buttonInitial.UseVisualStyleBackColor = true;
			this.buttonInitial.Click += new System.EventHandler(this.btnInitial);
			// 
			// button11
			// 
			this.button11.Location = new System.Drawing.Point(118, 170);
			this.button11.Name = "button11";
			this.button11.Size = new System.Drawing.Size(112, 38);
			this.button11.TabIndex = 22;
			this.button11.Text = "文字列描画\r\n左揃　0";
			this.button11.UseVisualStyleBackColor = true;
			this.button11.Click += new System.EventHandler(this.btnRenderText);
			// 
			// buttonPreview
			// 
			this.buttonPreview.Location = new System.Drawing.Point(233, 170);
			this.buttonPreview.Name = "buttonPreview";
			this.buttonPreview.Size = new System.Drawing.Size(112, 38);
			this.buttonPreview.TabIndex = 23;
			this.buttonPreview.Text = "文字プレビュー\r\n(Shift:解除)";
			this.buttonPreview.UseVisualStyleBackColor = true;
			this.buttonPreview.Click += new System.EventHandler(this.btnPreview);
			// 
			// btnevenText
			// 
			this.btnevenText.Location = new System.Drawing.Point(348, 170);
			this.btnevenText.Name = "btnevenText";
			this.btnevenText.Size = new System.Drawing.Size(112, 38);
			this.btnevenText.TabIndex = 24;
			this.btnevenText.Text = "均等文字列\r\n半 10字 左";
			this.btnevenText.UseVisualStyleBackColor = true;
			this.btnevenText.Click += new System.EventHandler(this.btnRenderEvenText);
			// 
			// buttonRenderRichText
			// 
			this.buttonRenderRichText.Location = new System.Drawing.Point(463, 170);
			this.buttonRenderRichText.Name = "buttonRenderRichText";
			this.buttonRenderRichText.Size = new System.Drawing.Size(112, 38);
			this.buttonRenderRichText.TabIndex = 25;
			this.buttonRenderRichText.Text = "リッチ文字描画\r\n(Shift:試し表示)";
			this.buttonRenderRichText.UseVisualStyleBackColor = true;
			this.buttonRenderRichText.Click += new System.EventHandler(this.btnRenderRichText);
			// 
			// button25
			// 
			this.button25.Location = new System.Drawing.Point(578, 170);
			this.button25.Name = "button25";
			this.button25.Size = new System.Drawing.Size(112, 38);
			this.button25.TabIndex = 26;
			this.button25.Text = "チェックマーク\r\nx 14";
			this.button25.UseVisualStyleBackColor = true;
			this.button25.Click += new System.EventHandler(this.btnCheck);
			// 
			// buttonRenderLine
			// 
			this.buttonRenderLine.Location = new System.Drawing.Point(3, 211);
			this.buttonRenderLine.Name = "buttonRenderLine";
			this.buttonRenderLine.Size = new System.Drawing.Size(112, 38);
			this.buttonRenderLine.TabIndex = 27;
			this.buttonRenderLine.Text = "直線描画";
			this.buttonRenderLine.UseVisualStyleBackColor = true;
			this.buttonRenderLine.Click += new System.EventHandler(this.btnRenderLine);
			// 
			// buttonRectangle
			// 
			this.buttonRectangle.Location = new System.Drawing.Point(118, 211);
			this.buttonRectangle.Name = "buttonRectangle";
			this.buttonRectangle.Size = new System.Drawing.Size(112, 38);
			this.buttonRectangle.TabIndex = 28;
			this.buttonRectangle.Text = "矩形描画";
			this.buttonRectangle.UseVisualStyleBackColor = true;
			this.buttonRectangle.Click += new System.EventHandler(this.btnRectangle);
			// 
			// buttonWhiteRectangle
			// 
			this.buttonWhiteRectangle.Location = new System.Drawing.Point(233, 211);
			this.buttonWhiteRectangle.Name = "buttonWhiteRectangle";
			this.buttonWhiteRectangle.Size = new System.Drawing.Size(112, 38);
			this.buttonWhiteRectangle.TabIndex = 29;
			this.buttonWhiteRectangle.Text = "白塗矩形\r\n(Shift:線色塗)";
			this.buttonWhiteRectangle.UseVisualStyleBackColor = true;
			this.buttonWhiteRectangle.Click += new System.EventHandler(this.btnWhiteRectangle);
			// 
			// buttonEraseLastRender
			// 
			this.buttonEraseLastRender.Location = new System.Drawing.Point(348, 211);
			this.buttonEraseLastRender.Name = "buttonEraseLastRender";
			this.buttonEraseLastRender.Size = new System.Drawing.Size(112, 38);
			this.buttonEraseLastRender.TabIndex = 30;
			this.buttonEraseLastRender.Text = "最終データ消去\r\n(Shift:ロード後)";
			this.buttonEraseLastRender.UseVisualStyleBackColor = true;
			this.buttonEraseLastRender.Click += new System.EventHandler(this.btnEraseLastRender);
			// 
			// buttonDeleteRend
			// 
			this.buttonDeleteRend.Location = new System.Drawing.Point(463, 211);
			this.buttonDeleteRend.Name = "buttonDeleteRend";
			this.buttonDeleteRend.Size = new System.Drawing.Size(112, 38);
			this.buttonDeleteRend.TabIndex = 31;
			this.buttonDeleteRend.Text = "選択データ消去";
			this.buttonDeleteRend.UseVisualStyleBackColor = true;
			this.buttonDeleteRend.Click += new System.EventHandler(this.btnDeleteRend);
			// 
			// buttonClearAll
			// 
			this.buttonClearAll.Location = new System.Drawing.Point(578, 211);
			this.buttonClearAll.Name = "buttonClearAll";
			this.buttonClearAll.Size = new System.Drawing.Size(112, 38);
			this.buttonClearAll.TabIndex = 32;
			this.buttonClearAll.Text = "全データ消去";
			this.buttonClearAll.UseVisualStyleBackColor = true;
			this.buttonClearAll.Click += new System.EventHandler(this.btnClearAll);
			// 
			// buttonRenderSave
			// 
			this.buttonRenderSave.Location = new System.Drawing.Point(3, 252);
			this.buttonRenderSave.Name = "buttonRenderSave";
			this.buttonRenderSave.Size = new System.Drawing.Size(112, 38);
			this.buttonRenderSave.TabIndex = 33;
			this.buttonRenderSave.Text = "手順セーブ";
			this.buttonRenderSave.UseVisualStyleBackColor = true;
			this.buttonRenderSave.Click += new System.EventHandler(this.btnRenderSave);
			// 
			// buttonRenderLoad
			// 
			this.buttonRenderLoad.Location = new System.Drawing.Point(118, 252);
			this.buttonRenderLoad.Name = "buttonRenderLoad";
			this.buttonRenderLoad.Size = new System.Drawing.Size(112, 38);
			this.buttonRenderLoad.TabIndex = 34;
			this.buttonRenderLoad.Text = "手順ロード";
			this.buttonRenderLoad.UseVisualStyleBackColor = true;
			this.buttonRenderLoad.Click += new System.EventHandler(this.btnRenderLoad);
			// 
			// buttonPrint
			// 
			this.buttonPrint.Location = new System.Drawing.Point(233, 252);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new System.Drawing.Size(112, 38);
			this.buttonPrint.TabIndex = 35;
			this.buttonPrint.Text = "下絵付き印刷\r\n(Shift:プリンタ)";
			this.buttonPrint.UseVisualStyleBackColor = true;
			this.buttonPrint.Click += new System.EventHandler(this.btnPrint);
			// 
			// buttonPrintWObase
			// 
			this.buttonPrintWObase.Location = new System.Drawing.Point(348, 252);
			this.buttonPrintWObase.Name = "buttonPrintWObase";
			this.buttonPrintWObase.Size = new System.Drawing.Size(112, 38);
			this.buttonPrintWObase.TabIndex = 36;
			this.buttonPrintWObase.Text = "下絵無し印刷\r\n(Shift:位置補正)";
			this.buttonPrintWObase.UseVisualStyleBackColor = true;
			this.buttonPrintWObase.Click += new System.EventHandler(this.btnPrintWObase);
			// 
			// buttonQuit
			// 
			this.buttonQuit.Location = new System.Drawing.Point(578, 252);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(112, 38);
			this.buttonQuit.TabIndex = 37;
			this.buttonQuit.Text = "終了";
			this.buttonQuit.UseVisualStyleBackColor = true;
			this.buttonQuit.Click += new System.EventHandler(this.btnQuit);
			// 
			// buttonUndo
			// 
			this.buttonUndo.Location = new System.Drawing.Point(3, 298);
			this.buttonUndo.Name = "buttonUndo";
			this.buttonUndo.Size = new System.Drawing.Size(66, 26);
			this.buttonUndo.TabIndex = 38;
			this.buttonUndo.Text = "元に戻す";
			this.buttonUndo.UseVisualStyleBackColor = true;
			this.buttonUndo.Click += new System.EventHandler(this.cmdUndo);
			// 
			// buttonRedo
			// 
			this.buttonRedo.Location = new System.Drawing.Point(72, 298);
			this.buttonRedo.Name = "buttonRedo";
			this.buttonRedo.Size = new System.Drawing.Size(66, 26);
			this.buttonRedo.TabIndex = 39;
			this.buttonRedo.Text = "やり直し";
			this.buttonRedo.UseVisualStyleBackColor = true;
			this.buttonRedo.Click += new System.EventHandler(this.cmdRedo);
			// 
			// buttonCut
			// 
			this.buttonCut.Location = new System.Drawing.Point(141, 298);
			this.buttonCut.Name = "buttonCut";
			this.buttonCut.Size = new System.Drawing.Size(66, 26);
			this.buttonCut.TabIndex = 40;
			this.buttonCut.Text = "切取り";
			this.buttonCut.UseVisualStyleBackColor = true;
			this.buttonCut.Click += new System.EventHandler(this.cmdCut);
			// 
			// buttonCopy
			// 
			this.buttonCopy.Location = new System.Drawing.Point(210, 298);
			this.buttonCopy.Name = "buttonCopy";
			this.buttonCopy.Size = new System.Drawing.Size(66, 26);
			this.buttonCopy.TabIndex = 41;
			this.buttonCopy.Text = "コピー";
			this.buttonCopy.UseVisualStyleBackColor = true;
			this.buttonCopy.Click += new System.EventHandler(this.cmdCopy);
			// 
			// buttonPaste
			// 
			this.buttonPaste.Location = new System.Drawing.Point(279, 298);
			this.buttonPaste.Name = "buttonPaste";
			this.buttonPaste.Size = new System.Drawing.Size(66, 26);
			this.buttonPaste.TabIndex = 42;
			this.buttonPaste.Text = "貼付け";
			this.buttonPaste.UseVisualStyleBackColor = true;
			this.buttonPaste.Click += new System.EventHandler(this.cmdPaste);
			// 
			// buttonBold
			// 
			this.buttonBold.Location = new System.Drawing.Point(348, 298);
			this.buttonBold.Name = "buttonBold";
			this.buttonBold.Size = new System.Drawing.Size(66, 26);
			this.buttonBold.TabIndex = 43;
			this.buttonBold.Text = "太字";
			this.buttonBold.UseVisualStyleBackColor = true;
			this.buttonBold.Click += new System.EventHandler(this.checkBold);
			// 
			// buttonItalic
			// 
			this.buttonItalic.Location = new System.Drawing.Point(417, 298);
			this.buttonItalic.Name = "buttonItalic";
			this.buttonItalic.Size = new System.Drawing.Size(66, 26);
			this.buttonItalic.TabIndex = 44;
			this.buttonItalic.Text = "斜体";
			this.buttonItalic.UseVisualStyleBackColor = true;
			this.buttonItalic.Click += new System.EventHandler(this.checkItalic);
			// 
			// buttonUnderLine
			// 
			this.buttonUnderLine.Location = new System.Drawing.Point(486, 298);
			this.buttonUnderLine.Name = "buttonUnderLine";
			this.buttonUnderLine.Size = new System.Drawing.Size(66, 26);
			this.buttonUnderLine.TabIndex = 45;
			this.buttonUnderLine.Text = "下線";
			this.buttonUnderLine.UseVisualStyleBackColor = true;
			this.buttonUnderLine.Click += new System.EventHandler(this.checkUnderLine);
			// 
			// buttonStrikeout
			// 
			this.buttonStrikeout.Location = new System.Drawing.Point(555, 298);
			this.buttonStrikeout.Name = "buttonStrikeout";
			this.buttonStrikeout.Size = new System.Drawing.Size(66, 26);
			this.buttonStrikeout.TabIndex = 46;
			this.buttonStrikeout.Text = "取消線";
			this.buttonStrikeout.UseVisualStyleBackColor = true;
			this.buttonStrikeout.Click += new System.EventHandler(this.checkStrikeout);
			// 
			// button48
			// 
			this.button48.Location = new System.Drawing.Point(624, 298);
			this.button48.Name = "button48";
			this.button48.Size = new System.Drawing.Size(66, 26);
			this.button48.TabIndex = 47;
			this.button48.Text = "文字色";
			this.button48.UseVisualStyleBackColor = true;
			this.button48.Click += new System.EventHandler(this.checkFontColor);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(3, 330);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 22);
			this.label4.TabIndex = 48;
			this.label4.Text = "書体";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(37, 330);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(160, 22);
			this.comboBox1.TabIndex = 49;
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(200, 330);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(45, 22);
			this.label5.TabIndex = 50;
			this.label5.Text = "サイズ";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// numericUpDown6
			// 
			this.numericUpDown6.Location = new System.Drawing.Point(247, 330);
			this.numericUpDown6.Name = "numericUpDown6";
			this.numericUpDown6.Size = new System.Drawing.Size(52, 22);
			this.numericUpDown6.TabIndex = 51;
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
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(302, 330);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(58, 22);
			this.label6.TabIndex = 52;
			this.label6.Text = "表示倍率";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// numericUpDown5
			// 
			this.numericUpDown5.Location = new System.Drawing.Point(362, 330);
			this.numericUpDown5.Name = "numericUpDown5";
			this.numericUpDown5.Size = new System.Drawing.Size(48, 22);
			this.numericUpDown5.TabIndex = 53;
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
			// buttonClipToRich
			// 
			this.buttonClipToRich.Location = new System.Drawing.Point(413, 328);
			this.buttonClipToRich.Name = "buttonClipToRich";
			this.buttonClipToRich.Size = new System.Drawing.Size(92, 26);
			this.buttonClipToRich.TabIndex = 54;
			this.buttonClipToRich.Text = "クリップ貼付";
			this.buttonClipToRich.UseVisualStyleBackColor = true;
			this.buttonClipToRich.Click += new System.EventHandler(this.btnClipToRich);
			// 
			// buttonRichBoxClear
			// 
			this.buttonRichBoxClear.Location = new System.Drawing.Point(508, 328);
			this.buttonRichBoxClear.Name = "buttonRichBoxClear";
			this.buttonRichBoxClear.Size = new System.Drawing.Size(84, 26);
			this.buttonRichBoxClear.TabIndex = 55;
			this.buttonRichBoxClear.Text = "文字欄消去";
			this.buttonRichBoxClear.UseVisualStyleBackColor = true;
			this.buttonRichBoxClear.Click += new System.EventHandler(this.btnRichBoxClear);
			// 
			// buttonClearClip
			// 
			this.buttonClearClip.Location = new System.Drawing.Point(595, 328);
			this.buttonClearClip.Name = "buttonClearClip";
			this.buttonClearClip.Size = new System.Drawing.Size(97, 26);
			this.buttonClearClip.TabIndex = 56;
			this.buttonClearClip.Text = "クリップ消去";
			this.buttonClearClip.UseVisualStyleBackColor = true;
			this.buttonClearClip.Click += new System.EventHandler(this.btnClearClip);
			// 
			// richTextBox1
			// 
			this.richTextBox1.Location = new System.Drawing.Point(3, 360);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(689, 170);
			this.richTextBox1.TabIndex = 57;
			this.richTextBox1.Text = "";
			// 
			// buttonCopyToGrid
			// 
			this.buttonCopyToGrid.Location = new System.Drawing.Point(3, 536);
			this.buttonCopyToGrid.Name = "buttonCopyToGrid";
			this.buttonCopyToGrid.Size = new System.Drawing.Size(115, 36);
			this.buttonCopyToGrid.TabIndex = 58;
			this.buttonCopyToGrid.Text = "マクロへ転記\r\n(Shift:座標のみ)";
			this.buttonCopyToGrid.UseVisualStyleBackColor = true;
			this.buttonCopyToGrid.Click += new System.EventHandler(this.btnCopyToGrid);
			// 
			// buttonAddRow
			// 
			this.buttonAddRow.Location = new System.Drawing.Point(121, 536);
			this.buttonAddRow.Name = "buttonAddRow";
			this.buttonAddRow.Size = new System.Drawing.Size(60, 36);
			this.buttonAddRow.TabIndex = 59;
			this.buttonAddRow.Text = "行追加";
			this.buttonAddRow.UseVisualStyleBackColor = true;
			this.buttonAddRow.Click += new System.EventHandler(this.btnAddRow);
			// 
			// buttonInsertRow
			// 
			this.buttonInsertRow.Location = new System.Drawing.Point(184, 536);
			this.buttonInsertRow.Name = "buttonInsertRow";
			this.buttonInsertRow.Size = new System.Drawing.Size(60, 36);
			this.buttonInsertRow.TabIndex = 60;
			this.buttonInsertRow.Text = "行挿入";
			this.buttonInsertRow.UseVisualStyleBackColor = true;
			this.buttonInsertRow.Click += new System.EventHandler(this.btnInsertRow);
			// 
			// buttonRemoveRow
			// 
			this.buttonRemoveRow.Location = new System.Drawing.Point(247, 536);
			this.buttonRemoveRow.Name = "buttonRemoveRow";
			this.buttonRemoveRow.Size = new System.Drawing.Size(60, 36);
			this.buttonRemoveRow.TabIndex = 61;
			this.buttonRemoveRow.Text = "行削除";
			this.buttonRemoveRow.UseVisualStyleBackColor = true;
			this.buttonRemoveRow.Click += new System.EventHandler(this.btnRemoveRow);
			// 
			// buttonGridClear
			// 
			this.buttonGridClear.Location = new System.Drawing.Point(310, 536);
			this.buttonGridClear.Name = "buttonGridClear";
			this.buttonGridClear.Size = new System.Drawing.Size(75, 36);
			this.buttonGridClear.TabIndex = 62;
			this.buttonGridClear.Text = "マクロ消去";
			this.buttonGridClear.UseVisualStyleBackColor = true;
			this.buttonGridClear.Click += new System.EventHandler(this.btnGridClear);
			// 
			// button33
			// 
			this.button33.Location = new System.Drawing.Point(388, 536);
			this.button33.Name = "button33";
			this.button33.Size = new System.Drawing.Size(75, 36);
			this.button33.TabIndex = 63;
			this.button33.Text = "マクロ実行";
			this.button33.UseVisualStyleBackColor = true;
			this.button33.Click += new System.EventHandler(this.btnExecMacro);
			// 
			// button37
			// 
			this.button37.Location = new System.Drawing.Point(466, 536);
			this.button37.Name = "button37";
			this.button37.Size = new System.Drawing.Size(115, 36);
			this.button37.TabIndex = 64;
			this.button37.Text = "Excel実行\r\n(Shift:一括印刷)";
			this.button37.UseVisualStyleBackColor = true;
			this.button37.Click += new System.EventHandler(this.btnExecExcell);
			// 
			// button50
			// 
			this.button50.Location = new System.Drawing.Point(584, 536);
			this.button50.Name = "button50";
			this.button50.Size = new System.Drawing.Size(50, 36);
			this.button50.TabIndex = 65;
			this.button50.Text = "中止";
			this.button50.UseVisualStyleBackColor = true;
			this.button50.Visible = false;
			this.button50.Click += new System.EventHandler(this.button50_Click);
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(637, 543);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(55, 22);
			this.textBox4.TabIndex = 66;
			this.textBox4.ReadOnly = true;
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(3, 576);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(689, 22);
			this.textBox3.TabIndex = 67;
			this.textBox3.ReadOnly = true;
			this.textBox3.Click += new System.EventHandler(this.textBox3_Click);
			// 
			// flex
			// 
			this.flex.Cols.Count = 12;
			this.flex.Rows.Count = 50;
			this.flex.Rows.Fixed = 1;
			this.flex.Cols.Fixed = 1;
			this.flex.Cols[0].Width = 30;
			this.flex.Cols[1].Width = 80;
			this.flex.Cols[2].Width = 55;
			this.flex.Cols[3].Width = 55;
			this.flex.Cols[4].Width = 55;
			this.flex.Cols[5].Width = 55;
			this.flex.Cols[6].Width = 55;
			this.flex.Cols[3].DataType = typeof(decimal);
			this.flex.Cols[4].DataType = typeof(decimal);
			this.flex.Cols[5].DataType = typeof(decimal);
			this.flex.Cols[6].DataType = typeof(decimal);
			this.flex.Location = new System.Drawing.Point(3, 602);
			this.flex.Name = "flex";
			this.flex.Size = new System.Drawing.Size(689, 295);
			this.flex.TabIndex = 68;
			this.flex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.flex.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.flex.RowColChange += new System.EventHandler(this.flex_RowColChange);
			this.flex.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.flex_OwnerDrawCell);
			// 
			// Form1
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1400, 900);
			this.Controls.Add(this.c1PrintPreviewControl1);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("IPAGothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "Form1";
			this.Text = "オーバーレイ印刷マクロ";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).EndInit();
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
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Button buttonLoadImageFilter;
		private System.Windows.Forms.Button buttonFromXPS;
		private System.Windows.Forms.Button buttonScanner;
		private System.Windows.Forms.Button buttonBaseCond;
		private System.Windows.Forms.Button buttonBaseClear;
		private System.Windows.Forms.Button buttonLoadImagePart;
		private System.Windows.Forms.Button buttonFromClipPart;
		private System.Windows.Forms.Button buttonMaxArea;
		private System.Windows.Forms.Button buttonSetFontSize;
		private System.Windows.Forms.Button buttonFont;
		private System.Windows.Forms.Button buttonCharSpace;
		private System.Windows.Forms.Button buttonLineStyle;
		private System.Windows.Forms.Button buttonInitial;
		private System.Windows.Forms.Button button11;
		private System.Windows.Forms.Button buttonPreview;
		private System.Windows.Forms.Button btnevenText;
		private System.Windows.Forms.Button buttonRenderRichText;
		private System.Windows.Forms.Button button25;
		private System.Windows.Forms.Button buttonRenderLine;
		private System.Windows.Forms.Button buttonRectangle;
		private System.Windows.Forms.Button buttonWhiteRectangle;
		private System.Windows.Forms.Button buttonEraseLastRender;
		private System.Windows.Forms.Button buttonDeleteRend;
		private System.Windows.Forms.Button buttonClearAll;
		private System.Windows.Forms.Button buttonRenderSave;
		private System.Windows.Forms.Button buttonRenderLoad;
		private System.Windows.Forms.Button buttonPrint;
		private System.Windows.Forms.Button buttonPrintWObase;
		private System.Windows.Forms.Button buttonQuit;
		private System.Windows.Forms.Button buttonUndo;
		private System.Windows.Forms.Button buttonRedo;
		private System.Windows.Forms.Button buttonCut;
		private System.Windows.Forms.Button buttonCopy;
		private System.Windows.Forms.Button buttonPaste;
		private System.Windows.Forms.Button buttonBold;
		private System.Windows.Forms.Button buttonItalic;
		private System.Windows.Forms.Button buttonUnderLine;
		private System.Windows.Forms.Button buttonStrikeout;
		private System.Windows.Forms.Button button48;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown numericUpDown6;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown numericUpDown5;
		private System.Windows.Forms.Button buttonClipToRich;
		private System.Windows.Forms.Button buttonRichBoxClear;
		private System.Windows.Forms.Button buttonClearClip;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Button buttonCopyToGrid;
		private System.Windows.Forms.Button buttonAddRow;
		private System.Windows.Forms.Button buttonInsertRow;
		private System.Windows.Forms.Button buttonRemoveRow;
		private System.Windows.Forms.Button buttonGridClear;
		private System.Windows.Forms.Button button33;
		private System.Windows.Forms.Button button37;
		private System.Windows.Forms.Button button50;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.TextBox textBox3;
		private C1.Win.C1FlexGrid.C1FlexGrid flex;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
	}
}
