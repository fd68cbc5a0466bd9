using System;
using System.Drawing;
using System.Windows.Forms;

namespace OverLayPrintMacro
{
	// 一行入力。labelstring が質問、def が初期値、answerstring が答え
	public class inputDialog : Form
	{
		public ImeMode imm;
		public string labelstring;
		public string def;
		public string answerstring;

		public inputDialog()
		{
			InitializeComponent();
		}

		private void inputDialog_Load(object sender, EventArgs e)
		{
			label1.Text = labelstring;
			textBoxAnswer.ImeMode = imm;
			textBoxAnswer.Text = def;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			answerstring = textBoxAnswer.Text;
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.textBoxAnswer = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 12);
			this.label1.Name = "label1";
			this.textBoxAnswer.Location = new Point(14, 34);
			this.textBoxAnswer.Name = "textBoxAnswer";
			this.textBoxAnswer.Size = new Size(300, 19);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(158, 66);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(239, 66);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Text = "キャンセル";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(326, 101);
			this.Controls.AddRange(new Control[] { this.label1, this.textBoxAnswer, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "inputDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.inputDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private Label label1;
		private TextBox textBoxAnswer;
		private Button btnOK;
		private Button btnCancel;
	}
}
