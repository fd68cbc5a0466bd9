/*
 * Input dialog for one macro item: the caller sets LP, question, richStyle and imm before showing
 * it, then reads rtfMacroText after OK; on Cancel it stays empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OverLayPrintMacro
{
	// マクロ実行時の項目入力。richStyle 0:文字列（複数行） 1:一行 2:リッチテキスト（RTF で返す）
	public class richDialog : Form
	{
		public Point LP;
		public string question;
		public int richStyle;
		public ImeMode imm;
		public string rtfMacroText = "";

		public richDialog()
		{
			InitializeComponent();
		}

		private void richDialog_Load(object sender, EventArgs e)
		{
			// StartPosition is Manual, so this location is used exactly as given.
			Location = LP;
			labelQuestion.Text = question;
			richTextBoxInput.Multiline = richStyle != 1;
			richTextBoxInput.ImeMode = imm;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Only richStyle 2 returns RTF markup; styles 0 and 1 return plain text.
			rtfMacroText = richStyle == 2 ? richTextBoxInput.Rtf : richTextBoxInput.Text;
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.labelQuestion = new Label();
			this.richTextBoxInput = new RichTextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.labelQuestion.Location = new Point(12, 9);
			this.labelQuestion.Name = "labelQuestion";
			this.labelQuestion.Size = new Size(376, 36);
			this.richTextBoxInput.Location = new Point(14, 48);
			this.richTextBoxInput.Name = "richTextBoxInput";
			this.richTextBoxInput.Size = new Size(374, 96);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(232, 154);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(313, 154);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Text = "キャンセル";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(400, 189);
			this.Controls.AddRange(new Control[] { this.labelQuestion, this.richTextBoxInput, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "richDialog";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "入力";
			this.Load += new EventHandler(this.richDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private Label labelQuestion;
		private RichTextBox richTextBoxInput;
		private Button btnOK;
		private Button btnCancel;
	}
}
