/*
 * Dialog for choosing an Excel workbook, sheet and cells. The caller sets the public fields before
 * showing it, Load fills the controls and adapts labels and visibility to endflag, and only OK
 * writes the edited values back. Sheet names are re-read from the workbook on Load and after each
 * file pick, and each read selects the first sheet.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using C1.C1Excel;
using GdiPlusLib;

namespace OverLayPrintMacro
{
	// Excel ファイル・シート・セルの指定。endflag 0:範囲（開始-終了） 1:単一セル 2:繰り返し印刷（範囲と印刷方法 printOpt 1～4）
	public class selExcelDialog : Form
	{
		public string excelName;
		public string sheetName;
		public string cell;
		public string cellend;
		public int endflag;
		public bool excelXFlag;
		public int printOpt;

		public selExcelDialog()
		{
			InitializeComponent();
		}

		private void selExcelDialog_Load(object sender, EventArgs e)
		{
			textBoxExcelName.Text = excelName;
			LoadSheets();
			// Runs after LoadSheets has selected the first sheet, so a stored name overrides it;
			// an empty name keeps the first sheet.
			if (!string.IsNullOrEmpty(sheetName)) comboBoxSheet.Text = sheetName;
			textBoxCell.Text = cell;
			textBoxCellEnd.Text = cellend;
			label3.Text = endflag == 1 ? "セル" : "開始セル";
			label4.Text = endflag == 2 ? "終了セル（チェック列）" : "終了セル";
			label4.Visible = textBoxCellEnd.Visible = endflag != 1;
			groupBoxPrint.Visible = endflag == 2;
			RadioButton[] r = { radioButtonOpt1, radioButtonOpt2, radioButtonOpt3, radioButtonOpt4 };
			// A printOpt outside 1 to 4 falls back to the first option; for example, 3 checks
			// radioButtonOpt3.
			r[printOpt >= 1 && printOpt <= 4 ? printOpt - 1 : 0].Checked = true;
		}

		// ブックのシート名を一覧に入れる
		private void LoadSheets()
		{
			comboBoxSheet.Items.Clear();
			// A missing or empty path leaves the sheet list empty instead of throwing.
			if (!File.Exists(textBoxExcelName.Text)) return;
			C1XLBook book = new C1XLBook();
			// Files ending in .xlsx, in any letter case, are loaded as OpenXml; other files use
			// the library's default format.
			if (textBoxExcelName.Text.ToLower().EndsWith(".xlsx")) book.Load(textBoxExcelName.Text, FileFormat.OpenXml, true);
			else book.Load(textBoxExcelName.Text, true);
			for (int i = 0; i < book.Sheets.Count; i++) comboBoxSheet.Items.Add(book.Sheets[i].Name);
			book.Dispose();
			if (comboBoxSheet.Items.Count > 0) comboBoxSheet.SelectedIndex = 0;
		}

		private void btnFile_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				ofd.InitialDirectory = Gdip.GetAppPath();
				ofd.Filter = "xls file (*.xls;*.xlsx) |*.xls;*.xlsx";
				ofd.Title = "エクセルデータロード";
				if (ofd.ShowDialog(this) != DialogResult.OK) return;
				textBoxExcelName.Text = ofd.FileName;
			}
			LoadSheets();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			excelName = textBoxExcelName.Text;
			sheetName = comboBoxSheet.Text;
			// Cell references are trimmed and upper-cased, so " a1 " becomes "A1".
			cell = textBoxCell.Text.Trim().ToUpper();
			cellend = textBoxCellEnd.Text.Trim().ToUpper();
			// The flag comes from the extension, ignoring case, so "Data.XLSX" sets it.
			excelXFlag = excelName.ToLower().EndsWith(".xlsx");
			// The chain yields 4 whenever none of the first three options is checked.
			printOpt = radioButtonOpt1.Checked ? 1 : radioButtonOpt2.Checked ? 2 : radioButtonOpt3.Checked ? 3 : 4;
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.textBoxExcelName = new TextBox();
			this.btnFile = new Button();
			this.label2 = new Label();
			this.comboBoxSheet = new ComboBox();
			this.label3 = new Label();
			this.textBoxCell = new TextBox();
			this.label4 = new Label();
			this.textBoxCellEnd = new TextBox();
			this.groupBoxPrint = new GroupBox();
			this.radioButtonOpt1 = new RadioButton();
			this.radioButtonOpt2 = new RadioButton();
			this.radioButtonOpt3 = new RadioButton();
			this.radioButtonOpt4 = new RadioButton();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.groupBoxPrint.SuspendLayout();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "Excelファイル";
			this.textBoxExcelName.Location = new Point(140, 12);
			this.textBoxExcelName.Name = "textBoxExcelName";
			this.textBoxExcelName.ReadOnly = true;
			this.textBoxExcelName.Size = new Size(230, 19);
			this.btnFile.Location = new Point(376, 10);
			this.btnFile.Name = "btnFile";
			this.btnFile.Size = new Size(60, 23);
			this.btnFile.Text = "参照...";
			this.btnFile.Click += new EventHandler(this.btnFile_Click);
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 45);
			this.label2.Name = "label2";
			this.label2.Text = "シート";
			this.comboBoxSheet.Location = new Point(140, 42);
			this.comboBoxSheet.Name = "comboBoxSheet";
			this.comboBoxSheet.Size = new Size(160, 20);
			this.label3.AutoSize = true;
			this.label3.Location = new Point(12, 75);
			this.label3.Name = "label3";
			this.textBoxCell.Location = new Point(140, 72);
			this.textBoxCell.Name = "textBoxCell";
			this.textBoxCell.Size = new Size(80, 19);
			this.label4.AutoSize = true;
			this.label4.Location = new Point(12, 105);
			this.label4.Name = "label4";
			this.textBoxCellEnd.Location = new Point(140, 102);
			this.textBoxCellEnd.Name = "textBoxCellEnd";
			this.textBoxCellEnd.Size = new Size(80, 19);
			this.groupBoxPrint.Controls.AddRange(new Control[] { this.radioButtonOpt1, this.radioButtonOpt2, this.radioButtonOpt3, this.radioButtonOpt4 });
			this.groupBoxPrint.Location = new Point(14, 132);
			this.groupBoxPrint.Name = "groupBoxPrint";
			this.groupBoxPrint.Size = new Size(422, 116);
			this.groupBoxPrint.Text = "印刷方法";
			this.radioButtonOpt1.AutoSize = true;
			this.radioButtonOpt1.Location = new Point(12, 18);
			this.radioButtonOpt1.Name = "radioButtonOpt1";
			this.radioButtonOpt1.Text = "1 通常印刷";
			this.radioButtonOpt2.AutoSize = true;
			this.radioButtonOpt2.Location = new Point(12, 42);
			this.radioButtonOpt2.Name = "radioButtonOpt2";
			this.radioButtonOpt2.Text = "2 通常印刷（1件ごとに確認）";
			this.radioButtonOpt3.AutoSize = true;
			this.radioButtonOpt3.Location = new Point(12, 66);
			this.radioButtonOpt3.Name = "radioButtonOpt3";
			this.radioButtonOpt3.Text = "3 下絵なし印刷（位置補正あり）";
			this.radioButtonOpt4.AutoSize = true;
			this.radioButtonOpt4.Location = new Point(12, 90);
			this.radioButtonOpt4.Name = "radioButtonOpt4";
			this.radioButtonOpt4.Text = "4 下絵なし印刷（1件ごとに確認）";
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(280, 258);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(361, 258);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Text = "キャンセル";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(448, 293);
			this.Controls.AddRange(new Control[] { this.label1, this.textBoxExcelName, this.btnFile, this.label2, this.comboBoxSheet, this.label3, this.textBoxCell, this.label4, this.textBoxCellEnd, this.groupBoxPrint, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "selExcelDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Excel データ指定";
			this.Load += new EventHandler(this.selExcelDialog_Load);
			this.groupBoxPrint.ResumeLayout(false);
			this.groupBoxPrint.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private Label label1;
		private TextBox textBoxExcelName;
		private Button btnFile;
		private Label label2;
		private ComboBox comboBoxSheet;
		private Label label3;
		private TextBox textBoxCell;
		private Label label4;
		private TextBox textBoxCellEnd;
		private GroupBox groupBoxPrint;
		private RadioButton radioButtonOpt1;
		private RadioButton radioButtonOpt2;
		private RadioButton radioButtonOpt3;
		private RadioButton radioButtonOpt4;
		private Button btnOK;
		private Button btnCancel;
	}
}
