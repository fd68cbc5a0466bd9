using System;
using System.Drawing;
using System.Windows.Forms;

namespace OverLayPrintMacro
{
	// 行間（%）・字間（mm）・字幅（%）の設定
	public class jikanDialog : Form
	{
		public float charSpacing;
		public int charWidth;
		public int lineSpacing;

		public jikanDialog()
		{
			InitializeComponent();
		}

		private void jikanDialog_Load(object sender, EventArgs e)
		{
			numericUpDownLine.Value = lineSpacing;
			numericUpDownSpacing.Value = (decimal)charSpacing;
			numericUpDownWidth.Value = charWidth;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			lineSpacing = (int)numericUpDownLine.Value;
			charSpacing = (float)numericUpDownSpacing.Value;
			charWidth = (int)numericUpDownWidth.Value;
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.numericUpDownLine = new NumericUpDown();
			this.label2 = new Label();
			this.numericUpDownSpacing = new NumericUpDown();
			this.label3 = new Label();
			this.numericUpDownWidth = new NumericUpDown();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "行間（%）";
			this.numericUpDownLine.Location = new Point(100, 12);
			this.numericUpDownLine.Maximum = 1000;
			this.numericUpDownLine.Name = "numericUpDownLine";
			this.numericUpDownLine.Size = new Size(70, 19);
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 45);
			this.label2.Name = "label2";
			this.label2.Text = "字間（mm）";
			this.numericUpDownSpacing.DecimalPlaces = 2;
			this.numericUpDownSpacing.Increment = 0.1M;
			this.numericUpDownSpacing.Location = new Point(100, 42);
			this.numericUpDownSpacing.Maximum = 100;
			this.numericUpDownSpacing.Minimum = -100;
			this.numericUpDownSpacing.Name = "numericUpDownSpacing";
			this.numericUpDownSpacing.Size = new Size(70, 19);
			this.label3.AutoSize = true;
			this.label3.Location = new Point(12, 75);
			this.label3.Name = "label3";
			this.label3.Text = "字幅（%）";
			this.numericUpDownWidth.Location = new Point(100, 72);
			this.numericUpDownWidth.Maximum = 1000;
			this.numericUpDownWidth.Name = "numericUpDownWidth";
			this.numericUpDownWidth.Size = new Size(70, 19);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(64, 108);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(145, 108);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Text = "キャンセル";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(232, 143);
			this.Controls.AddRange(new Control[] { this.label1, this.numericUpDownLine, this.label2, this.numericUpDownSpacing, this.label3, this.numericUpDownWidth, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "jikanDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "行間・字間・字幅";
			this.Load += new EventHandler(this.jikanDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private Label label1;
		private NumericUpDown numericUpDownLine;
		private Label label2;
		private NumericUpDown numericUpDownSpacing;
		private Label label3;
		private NumericUpDown numericUpDownWidth;
		private Button btnOK;
		private Button btnCancel;
	}
}
