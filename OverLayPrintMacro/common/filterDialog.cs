using System;
using System.Drawing;
using System.Windows.Forms;

namespace OverLayPrintMacro
{
	// 下絵画像フィルタ（OutImage の ColorMatrix・ガンマ・閾値）の設定
	public class filterDialog : Form
	{
		public float r1, g1, b1, r2, g2, b2, th, ga, a1, a2;
		public int filterbtnNum;	// 選んだプリセットの番号
		public bool grey;

		private static readonly string[] names = { "r1", "g1", "b1", "r2", "g2", "b2", "a1", "a2", "ga", "th" };
		private static readonly string[] captions = { "赤 倍率 r1", "緑 倍率 g1", "青 倍率 b1", "赤 加算 r2", "緑 加算 g2", "青 加算 b2",
			"透明度 倍率 a1", "透明度 加算 a2", "ガンマ ga", "閾値 th" };
		// プリセット（r1,g1,b1,r2,g2,b2,a1,a2 と grey）: 補正なし / グレー / 赤色を消す / 青色を消す
		private static readonly float[][] presets = {
			new float[] { 1, 1, 1, 0, 0, 0, 0, 0, 0 },
			new float[] { 0.299f, 0.587f, 0.114f, 0, 0, 0, 0, 0, 1 },
			new float[] { 1, 0, 0, 0, 0, 0, 0, 0, 1 },
			new float[] { 0, 0, 1, 0, 0, 0, 0, 0, 1 } };
		private NumericUpDown[] nud = new NumericUpDown[10];
		private ComboBox comboBoxFilter = new ComboBox();
		private CheckBox checkBoxGrey = new CheckBox();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();

		public filterDialog()
		{
			SuspendLayout();
			Label l = new Label();
			l.AutoSize = true;
			l.Location = new Point(12, 15);
			l.Text = "プリセット";
			comboBoxFilter.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxFilter.Items.AddRange(new object[] { "補正なし", "グレー", "赤色を消す", "青色を消す" });
			comboBoxFilter.Location = new Point(120, 12);
			comboBoxFilter.Name = "comboBoxFilter";
			comboBoxFilter.Size = new Size(120, 20);
			comboBoxFilter.SelectedIndexChanged += new EventHandler(comboBoxFilter_SelectedIndexChanged);
			Controls.Add(l);
			Controls.Add(comboBoxFilter);
			for (int i = 0; i < 10; i++)
			{
				l = new Label();
				l.AutoSize = true;
				l.Location = new Point(12, 45 + i * 26);
				l.Text = captions[i];
				nud[i] = new NumericUpDown();
				nud[i].DecimalPlaces = 3;
				nud[i].Increment = 0.05M;
				nud[i].Location = new Point(120, 42 + i * 26);
				nud[i].Maximum = i == 8 ? 10 : 2;
				nud[i].Minimum = i >= 8 ? 0 : -2;
				nud[i].Name = "numericUpDown_" + names[i];
				nud[i].Size = new Size(80, 19);
				Controls.Add(l);
				Controls.Add(nud[i]);
			}
			checkBoxGrey.AutoSize = true;
			checkBoxGrey.Location = new Point(14, 306);
			checkBoxGrey.Name = "checkBoxGrey";
			checkBoxGrey.Text = "グレー化（倍率を全色に掛ける）";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(84, 336);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(75, 23);
			btnOK.Text = "OK";
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(165, 336);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(75, 23);
			btnCancel.Text = "キャンセル";
			Controls.AddRange(new Control[] { checkBoxGrey, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(252, 371);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "filterDialog";
			StartPosition = FormStartPosition.CenterParent;
			Text = "画像フィルタ条件";
			Load += new EventHandler(filterDialog_Load);
			ResumeLayout(false);
			PerformLayout();
		}

		private void filterDialog_Load(object sender, EventArgs e)
		{
			comboBoxFilter.SelectedIndex = filterbtnNum;
			float[] v = { r1, g1, b1, r2, g2, b2, a1, a2, ga, th };
			for (int i = 0; i < 10; i++) nud[i].Value = (decimal)v[i];
			checkBoxGrey.Checked = grey;
		}

		private void comboBoxFilter_SelectedIndexChanged(object sender, EventArgs e)
		{
			float[] p = presets[comboBoxFilter.SelectedIndex];
			for (int i = 0; i < 8; i++) nud[i].Value = (decimal)p[i];
			checkBoxGrey.Checked = p[8] == 1;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			r1 = (float)nud[0].Value; g1 = (float)nud[1].Value; b1 = (float)nud[2].Value;
			r2 = (float)nud[3].Value; g2 = (float)nud[4].Value; b2 = (float)nud[5].Value;
			a1 = (float)nud[6].Value; a2 = (float)nud[7].Value;
			ga = (float)nud[8].Value; th = (float)nud[9].Value;
			filterbtnNum = comboBoxFilter.SelectedIndex;
			grey = checkBoxGrey.Checked;
		}
	}
}
