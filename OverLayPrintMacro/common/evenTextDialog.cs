using System;
using System.Drawing;
using System.Windows.Forms;

namespace OverLayPrintMacro
{
	// 均等文字列の埋め文字・文字数・詰め方向の設定
	public class evenTextDialog : Form
	{
		public string fillChar;
		public int numEvenText;
		public bool boolEven;	// true は左詰め（右を埋める）

		public evenTextDialog()
		{
			InitializeComponent();
		}

		private void evenTextDialog_Load(object sender, EventArgs e)
		{
			textBoxFill.Text = fillChar;
			numericUpDownNum.Value = Math.Max(numEvenText, 1);
			radioButtonLeft.Checked = boolEven;
			radioButtonRight.Checked = !boolEven;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			fillChar = textBoxFill.Text == "" ? " " : textBoxFill.Text;
			numEvenText = (int)numericUpDownNum.Value;
			boolEven = radioButtonLeft.Checked;
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.textBoxFill = new TextBox();
			this.label2 = new Label();
			this.numericUpDownNum = new NumericUpDown();
			this.radioButtonLeft = new RadioButton();
			this.radioButtonRight = new RadioButton();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "埋め文字";
			this.textBoxFill.Location = new Point(90, 12);
			this.textBoxFill.MaxLength = 1;
			this.textBoxFill.Name = "textBoxFill";
			this.textBoxFill.Size = new Size(30, 19);
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 45);
			this.label2.Name = "label2";
			this.label2.Text = "文字数";
			this.numericUpDownNum.Location = new Point(90, 42);
			this.numericUpDownNum.Maximum = 255;
			this.numericUpDownNum.Minimum = 1;
			this.numericUpDownNum.Name = "numericUpDownNum";
			this.numericUpDownNum.Size = new Size(60, 19);
			this.radioButtonLeft.AutoSize = true;
			this.radioButtonLeft.Location = new Point(14, 72);
			this.radioButtonLeft.Name = "radioButtonLeft";
			this.radioButtonLeft.Text = "左詰め（右を埋める）";
			this.radioButtonRight.AutoSize = true;
			this.radioButtonRight.Location = new Point(14, 96);
			this.radioButtonRight.Name = "radioButtonRight";
			this.radioButtonRight.Text = "右詰め（左を埋める）";
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(104, 128);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(185, 128);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Text = "キャンセル";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(272, 163);
			this.Controls.AddRange(new Control[] { this.label1, this.textBoxFill, this.label2, this.numericUpDownNum, this.radioButtonLeft, this.radioButtonRight, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "evenTextDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "均等文字列";
			this.Load += new EventHandler(this.evenTextDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private Label label1;
		private TextBox textBoxFill;
		private Label label2;
		private NumericUpDown numericUpDownNum;
		private RadioButton radioButtonLeft;
		private RadioButton radioButtonRight;
		private Button btnOK;
		private Button btnCancel;
	}
}
