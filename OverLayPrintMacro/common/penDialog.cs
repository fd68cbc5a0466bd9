using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.C1Preview;

namespace OverLayPrintMacro
{
	// 線幅・線色・線種・矩形の角半径の設定
	public class penDialog : Form
	{
		public Unit C1lfWidth;
		public Color C1lfColor;
		public DashStyle C1lfDashStylle;
		public Unit C1radius;

		// 実線/点線/破線/一点鎖線/二点鎖線 の順（mesOfDashStyle と同じ）
		private static readonly DashStyle[] dashes = { DashStyle.Solid, DashStyle.Dot, DashStyle.Dash, DashStyle.DashDot, DashStyle.DashDotDot };

		public penDialog()
		{
			InitializeComponent();
		}

		private void penDialog_Load(object sender, EventArgs e)
		{
			numericUpDownWidth.Value = (decimal)C1lfWidth.Value;
			btnColor.BackColor = C1lfColor;
			comboBoxDash.SelectedIndex = Math.Max(Array.IndexOf(dashes, C1lfDashStylle), 0);
			numericUpDownRadius.Value = (decimal)C1radius.Value;
		}

		private void btnColor_Click(object sender, EventArgs e)
		{
			using (ColorDialog cd = new ColorDialog())
			{
				cd.Color = btnColor.BackColor;
				if (cd.ShowDialog(this) == DialogResult.OK) btnColor.BackColor = cd.Color;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			C1lfWidth = Convert.ToString((double)numericUpDownWidth.Value) + "mm";
			C1lfColor = btnColor.BackColor;
			C1lfDashStylle = dashes[comboBoxDash.SelectedIndex];
			C1radius = Convert.ToString((double)numericUpDownRadius.Value) + "mm";
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.numericUpDownWidth = new NumericUpDown();
			this.label2 = new Label();
			this.btnColor = new Button();
			this.label3 = new Label();
			this.comboBoxDash = new ComboBox();
			this.label4 = new Label();
			this.numericUpDownRadius = new NumericUpDown();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "線幅（mm）";
			this.numericUpDownWidth.DecimalPlaces = 2;
			this.numericUpDownWidth.Increment = 0.05M;
			this.numericUpDownWidth.Location = new Point(110, 12);
			this.numericUpDownWidth.Maximum = 20;
			this.numericUpDownWidth.Name = "numericUpDownWidth";
			this.numericUpDownWidth.Size = new Size(70, 19);
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 45);
			this.label2.Name = "label2";
			this.label2.Text = "線色";
			this.btnColor.Location = new Point(110, 40);
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new Size(70, 23);
			this.btnColor.Click += new EventHandler(this.btnColor_Click);
			this.label3.AutoSize = true;
			this.label3.Location = new Point(12, 75);
			this.label3.Name = "label3";
			this.label3.Text = "線種";
			this.comboBoxDash.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxDash.Items.AddRange(new object[] { "実線", "点線", "破線", "一点鎖線", "二点鎖線" });
			this.comboBoxDash.Location = new Point(110, 72);
			this.comboBoxDash.Name = "comboBoxDash";
			this.comboBoxDash.Size = new Size(100, 20);
			this.label4.AutoSize = true;
			this.label4.Location = new Point(12, 105);
			this.label4.Name = "label4";
			this.label4.Text = "角の半径（mm）";
			this.numericUpDownRadius.DecimalPlaces = 1;
			this.numericUpDownRadius.Location = new Point(110, 102);
			this.numericUpDownRadius.Maximum = 100;
			this.numericUpDownRadius.Name = "numericUpDownRadius";
			this.numericUpDownRadius.Size = new Size(70, 19);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(84, 138);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(165, 138);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Text = "キャンセル";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(252, 173);
			this.Controls.AddRange(new Control[] { this.label1, this.numericUpDownWidth, this.label2, this.btnColor, this.label3, this.comboBoxDash, this.label4, this.numericUpDownRadius, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "penDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "線の設定";
			this.Load += new EventHandler(this.penDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private Label label1;
		private NumericUpDown numericUpDownWidth;
		private Label label2;
		private Button btnColor;
		private Label label3;
		private ComboBox comboBoxDash;
		private Label label4;
		private NumericUpDown numericUpDownRadius;
		private Button btnOK;
		private Button btnCancel;
	}
}
