/*
 * Dialog for editing an X/Y print offset in millimetres and a save-as-default flag. The caller
 * sets offsetX, offsetY and checkOverIni first, Load copies them into the controls, and only OK
 * copies them back, so after Cancel the fields keep the caller's values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OverLayPrintMacro
{
	// 下絵なし印刷の位置補正（mm）。checkOverIni で toolset.ini に書く
	public class printOffset : Form
	{
		public double offsetX;
		public double offsetY;
		public bool checkOverIni;

		public printOffset()
		{
			InitializeComponent();
		}

		private void printOffset_Load(object sender, EventArgs e)
		{
			// Offsets must lie within the spinners' range of -100 to 100, or setting Value throws.
			numericUpDownX.Value = (decimal)offsetX;
			numericUpDownY.Value = (decimal)offsetY;
			checkBoxIni.Checked = checkOverIni;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			offsetX = (double)numericUpDownX.Value;
			offsetY = (double)numericUpDownY.Value;
			checkOverIni = checkBoxIni.Checked;
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.numericUpDownX = new NumericUpDown();
			this.label2 = new Label();
			this.numericUpDownY = new NumericUpDown();
			this.checkBoxIni = new CheckBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "横方向 X（mm）";
			this.numericUpDownX.DecimalPlaces = 1;
			this.numericUpDownX.Location = new Point(120, 12);
			this.numericUpDownX.Maximum = 100;
			this.numericUpDownX.Minimum = -100;
			this.numericUpDownX.Name = "numericUpDownX";
			this.numericUpDownX.Size = new Size(70, 19);
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 45);
			this.label2.Name = "label2";
			this.label2.Text = "縦方向 Y（mm）";
			this.numericUpDownY.DecimalPlaces = 1;
			this.numericUpDownY.Location = new Point(120, 42);
			this.numericUpDownY.Maximum = 100;
			this.numericUpDownY.Minimum = -100;
			this.numericUpDownY.Name = "numericUpDownY";
			this.numericUpDownY.Size = new Size(70, 19);
			this.checkBoxIni.AutoSize = true;
			this.checkBoxIni.Location = new Point(14, 74);
			this.checkBoxIni.Name = "checkBoxIni";
			this.checkBoxIni.Text = "初期値として保存（toolset.ini）";
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(84, 106);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(165, 106);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Text = "キャンセル";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(252, 141);
			this.Controls.AddRange(new Control[] { this.label1, this.numericUpDownX, this.label2, this.numericUpDownY, this.checkBoxIni, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "printOffset";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "印刷位置の補正";
			this.Load += new EventHandler(this.printOffset_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private Label label1;
		private NumericUpDown numericUpDownX;
		private Label label2;
		private NumericUpDown numericUpDownY;
		private CheckBox checkBoxIni;
		private Button btnOK;
		private Button btnCancel;
	}
}
