using System;
using System.Drawing;
using System.Windows.Forms;

namespace OverLayPrintMacro
{
	// チェックマーク（mark 1～5 = "xレo*○"）とサイズ（pt）の設定
	public class markDialog : Form
	{
		public int mark;
		public float pt;

		public markDialog()
		{
			InitializeComponent();
		}

		private void markDialog_Load(object sender, EventArgs e)
		{
			comboBoxMark.SelectedIndex = Math.Max(mark - 1, 0);
			numericUpDownPt.Value = (decimal)pt;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			mark = comboBoxMark.SelectedIndex + 1;
			pt = (float)numericUpDownPt.Value;
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.comboBoxMark = new ComboBox();
			this.label2 = new Label();
			this.numericUpDownPt = new NumericUpDown();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "マーク";
			this.comboBoxMark.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxMark.Items.AddRange(new object[] { "x", "レ", "o", "*", "○" });
			this.comboBoxMark.Location = new Point(100, 12);
			this.comboBoxMark.Name = "comboBoxMark";
			this.comboBoxMark.Size = new Size(60, 20);
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 45);
			this.label2.Name = "label2";
			this.label2.Text = "サイズ（pt）";
			this.numericUpDownPt.DecimalPlaces = 1;
			this.numericUpDownPt.Location = new Point(100, 42);
			this.numericUpDownPt.Maximum = 200;
			this.numericUpDownPt.Minimum = 1;
			this.numericUpDownPt.Name = "numericUpDownPt";
			this.numericUpDownPt.Size = new Size(60, 19);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(34, 78);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(115, 78);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Text = "キャンセル";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(202, 113);
			this.Controls.AddRange(new Control[] { this.label1, this.comboBoxMark, this.label2, this.numericUpDownPt, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "markDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "チェックマーク";
			this.Load += new EventHandler(this.markDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private Label label1;
		private ComboBox comboBoxMark;
		private Label label2;
		private NumericUpDown numericUpDownPt;
		private Button btnOK;
		private Button btnCancel;
	}
}
