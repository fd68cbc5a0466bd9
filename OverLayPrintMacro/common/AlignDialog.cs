using System;
using System.Drawing;
using System.Windows.Forms;

namespace OverLayPrintMacro
{
	// 文字列の揃え（C1align 0～6）と角度の設定
	public class AlignDialog : Form
	{
		public int C1align;
		public float C1angle;

		public AlignDialog()
		{
			InitializeComponent();
		}

		private void AlignDialog_Load(object sender, EventArgs e)
		{
			comboBoxAlign.SelectedIndex = C1align;
			numericUpDownAngle.Value = (decimal)C1angle;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			C1align = comboBoxAlign.SelectedIndex;
			C1angle = (float)numericUpDownAngle.Value;
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.comboBoxAlign = new ComboBox();
			this.label2 = new Label();
			this.numericUpDownAngle = new NumericUpDown();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "揃え";
			this.comboBoxAlign.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxAlign.Items.AddRange(new object[] {
				"左揃え（水平 左詰め）", "中揃え（水平 中央）", "右揃え（水平 右詰め）",
				"縦左（垂直 上詰め）", "縦右（垂直 下詰め）",
				"一行縦変換（縦書き 上詰め）", "一行縦下揃（縦書き 下詰め）"});
			this.comboBoxAlign.Location = new Point(80, 12);
			this.comboBoxAlign.Name = "comboBoxAlign";
			this.comboBoxAlign.Size = new Size(200, 20);
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 45);
			this.label2.Name = "label2";
			this.label2.Text = "角度（°）";
			this.numericUpDownAngle.DecimalPlaces = 1;
			this.numericUpDownAngle.Location = new Point(80, 42);
			this.numericUpDownAngle.Maximum = 360;
			this.numericUpDownAngle.Minimum = -360;
			this.numericUpDownAngle.Name = "numericUpDownAngle";
			this.numericUpDownAngle.Size = new Size(80, 19);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(124, 78);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(205, 78);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Text = "キャンセル";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(292, 113);
			this.Controls.AddRange(new Control[] { this.label1, this.comboBoxAlign, this.label2, this.numericUpDownAngle, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AlignDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "文字揃え・角度";
			this.Load += new EventHandler(this.AlignDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private Label label1;
		private ComboBox comboBoxAlign;
		private Label label2;
		private NumericUpDown numericUpDownAngle;
		private Button btnOK;
		private Button btnCancel;
	}
}
