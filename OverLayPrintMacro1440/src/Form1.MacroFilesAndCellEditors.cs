/*
 * Drives the macro grid `flex` that holds the print-layout rows: it saves and loads the grid as a
 * '|'-separated text file, and it edits or shows individual cells when they are clicked. Save and
 * load both use code page 932 and eleven data columns (1 to 11), so a file written by one is read
 * back cell for cell by the other. A Shift+click opens an editor chosen by the clicked column; a
 * plain click only copies a readable form of the cell into `textBox3`. Each editor seeds its
 * dialog from the cell text, or from the form's C1… defaults when the cell is blank. On OK it
 * writes the result back in the same text format it parses.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Office.Interop.Excel;
using C1.Win.C1FlexGrid;
using C1.Win.C1Preview;
using C1.C1Preview;
using C1.C1Excel;
namespace OverLayPrintMacro1440
{
	/// <summary>
	/// Form1 の概要の説明です。
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region カスタム名前索引ビュー
		private void btnMacroSave(object sender, System.EventArgs e)
		{
			// The dialog opens in the application folder, and RestoreDirectory puts the process's
			// current directory back after the dialog closes.
			System.Windows.Forms.SaveFileDialog sfDlg =
				new System.Windows.Forms.SaveFileDialog();
			sfDlg.InitialDirectory = GdiPlusLib.Gdip.GetAppPath();
			sfDlg.Filter = "C1M file (*.C1M) |*.C1M";
			sfDlg.Title  = "Macroセーブ";
			sfDlg.FilterIndex = 1 ;
			sfDlg.RestoreDirectory = true ;

			if (sfDlg.ShowDialog() == DialogResult.OK)
			{
				string FileName, strPathName;
				FileName = sfDlg.FileName;
				// The extension is forced to .C1M by cutting the path at its last '.'. Load
				// derives its path the same way, so both sides agree.
				strPathName = FileName.Substring(0,FileName.LastIndexOf("."))+ ".C1M";
				// 出力用のファイルを開く
				StreamWriter cout = new System.IO.StreamWriter(strPathName,
					false, System.Text.Encoding.GetEncoding(932));
				string str;
				// Rows are written until the first row with a blank type column or the end of the
				// grid, so rows after a gap are never saved. Each line holds columns 1 to 11 joined
				// by '|', and load splits on '|', so cell text must not contain it.
				for (int i = 1;  i < flex.Rows.Count && Convert.ToString(flex[i,1]).Trim() != "";i++)
				{
					// The columns are joined in grid order with no escaping, so a line with eleven
					// fields maps one-to-one onto columns 1 to 11 on load.
					str = Convert.ToString(flex[i,1])+"|";
					str = str + Convert.ToString(flex[i,2])+"|";
					str = str + Convert.ToString(flex[i,3])+"|";
					str = str + Convert.ToString(flex[i,4])+"|";
					str = str + Convert.ToString(flex[i,5])+"|";
					str = str + Convert.ToString(flex[i,6])+"|";
					str = str + Convert.ToString(flex[i,7])+"|";
					str = str + Convert.ToString(flex[i,8])+"|";
					str = str + Convert.ToString(flex[i,9])+"|";
					str = str + Convert.ToString(flex[i,10])+"|";
					str = str + Convert.ToString(flex[i,11]);
					cout.WriteLine(str);
				}
				cout.Close();
				
				// The confirmation appears only after the writer is closed, so the file is already
				// written when the user sees it.
				MessageBox.Show("セーブしました。");
			}
			sfDlg.Dispose();
		
		}
		private void btnMacroLoad(object sender, System.EventArgs e)
		{
			System.Windows.Forms.OpenFileDialog ofDlg =
				new System.Windows.Forms.OpenFileDialog();
			ofDlg.InitialDirectory = GdiPlusLib.Gdip.GetAppPath();
			ofDlg.Filter = "C1M file (*.C1M) |*.C1M";
			ofDlg.Title = "Macroロード";
			ofDlg.FilterIndex = 1 ;
			ofDlg.RestoreDirectory = true ;
			
			if (ofDlg.ShowDialog() == DialogResult.OK)
			{
				string FileName, strPathName;
				FileName = ofDlg.FileName;
				// The chosen name is cut at its last '.', the same way as in the save handler. A
				// chosen name with no '.' would make LastIndexOf return -1 and Substring throw.
				strPathName = FileName.Substring(0,FileName.LastIndexOf("."))+
					".C1M";
				// Clearing content also blanks the header row, which is why row 0's eleven
				// captions are written again straight after.
				flex.Clear(ClearFlags.Content);
				flex[0,1] = "タイプ";
				flex[0,2] = "均等字数";
				flex[0,3] = "左上X";
				flex[0,4] = "左上Y";
				flex[0,5] = "右下X";
				flex[0,6] = "右下Y";
				flex[0,7] = "質問";
				flex[0,8] = "フォント";
				flex[0,9] = "線スタイル";
				flex[0,10] = "行間字間字幅";
				flex[0,11] = "内容/セル位置";

				// 入力用のファイルを開く
				StreamReader cin = new
					System.IO.StreamReader(strPathName,
					System.Text.Encoding.GetEncoding(932));
				int i = 1;
				// Reads until Peek reports end of stream. Grid row i receives the file's i-th
				// line, so grid rows past the last line stay empty from the clear above.
				while (cin.Peek() > -1)
				{
					string strLine = cin.ReadLine();
					string [] strfields;
					strfields = strLine.Split('|');
					// Every line must hold at least eleven '|'-separated fields, since indexes 0
					// to 10 are read unchecked. Any fields beyond eleven are ignored.
					for (int j = 0;j < 11;j++)
						flex[i,j+1] = strfields[j]; 
					i++;
				}
				cin.Close();
				MessageBox.Show("ロードしました。");
				// Moves the selection to the first data row after the load.
				flex.Row = 1;
			}
			ofDlg.Dispose();
		}
		#endregion カスタム名前索引ビュー
		private void flex_Click(object sender, System.EventArgs e)
		{
			// Editing dialogs open only on a Shift+click. A plain click falls to the else branch,
			// which only displays text.
			if ((ModifierKeys & Keys.Shift) == Keys.Shift)
			{
				PointF pints =new PointF();
				// Called on every Shift+click, before the column is checked.
				setPrinterMax();
				switch ( flex.Col) 
				{
					// Columns 3 to 6 share identical code. Rows with a blank type or a blank
					// column 3 are skipped, and columns 3 to 6 must hold values that unbox as
					// decimal for the casts to succeed.
					case 3: 
						if (Convert.ToString(flex[flex.Row,1]).Trim() == "") return;
						if	(Convert.ToString(flex[flex.Row,3]).Trim() == "") return ;
						this.numericUpDown1.Value = (decimal)flex[flex.Row,3];
						this.numericUpDown2.Value = (decimal)flex[flex.Row,4];
						this.numericUpDown3.Value = (decimal)flex[flex.Row,5];
						this.numericUpDown4.Value = (decimal)flex[flex.Row,6];
    					// The preview scroll position is derived from the top-left X and Y values.
    					// For example, X = 30 gives (30 − 10) × −3.78 = −75.6, and X = 10 gives 0.
    					pints.X=((float)this.numericUpDown1.Value-10)*(float)-3.78;
						pints.Y=((float)this.numericUpDown2.Value-10)*(float)-3.78;
						this.c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pints;
						if (flex.Row > 0) textBox4.Text =Convert.ToString(flex.Row)+ " 行";
					else textBox4.Text = "";
						break;
					case 4: 
						if (Convert.ToString(flex[flex.Row,1]).Trim() == "") return;
						if	(Convert.ToString(flex[flex.Row,3]).Trim() == "") return ;
						this.numericUpDown1.Value = (decimal)flex[flex.Row,3];
						this.numericUpDown2.Value = (decimal)flex[flex.Row,4];
						this.numericUpDown3.Value = (decimal)flex[flex.Row,5];
						this.numericUpDown4.Value = (decimal)flex[flex.Row,6];
						pints.X=((float)this.numericUpDown1.Value-10)*(float)-3.78;
						pints.Y=((float)this.numericUpDown2.Value-10)*(float)-3.78;
						this.c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pints;
						if (flex.Row > 0) textBox4.Text =Convert.ToString(flex.Row)+ " 行";
						else textBox4.Text = "";
						break;
					case 5: 
						if (Convert.ToString(flex[flex.Row,1]).Trim() == "") return;
						if	(Convert.ToString(flex[flex.Row,3]).Trim() == "") return ;
						this.numericUpDown1.Value = (decimal)flex[flex.Row,3];
						this.numericUpDown2.Value = (decimal)flex[flex.Row,4];
						this.numericUpDown3.Value = (decimal)flex[flex.Row,5];
						this.numericUpDown4.Value = (decimal)flex[flex.Row,6];
						pints.X=((float)this.numericUpDown1.Value-10)*(float)-3.78;
						pints.Y=((float)this.numericUpDown2.Value-10)*(float)-3.78;
						this.c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pints;
						if (flex.Row > 0) textBox4.Text =Convert.ToString(flex.Row)+ " 行";
						else textBox4.Text = "";
						break;
					case 6: 
						if (Convert.ToString(flex[flex.Row,1]).Trim() == "") return;
						if	(Convert.ToString(flex[flex.Row,3]).Trim() == "") return ;
						this.numericUpDown1.Value = (decimal)flex[flex.Row,3];
						this.numericUpDown2.Value = (decimal)flex[flex.Row,4];
						this.numericUpDown3.Value = (decimal)flex[flex.Row,5];
						this.numericUpDown4.Value = (decimal)flex[flex.Row,6];
						pints.X=((float)this.numericUpDown1.Value-10)*(float)-3.78;
						pints.Y=((float)this.numericUpDown2.Value-10)*(float)-3.78;
						this.c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pints;
						if (flex.Row > 0) textBox4.Text =Convert.ToString(flex.Row)+ " 行";
						else textBox4.Text = "";
						break;

					// Range-type rows ("Excelレンジ", "ExcelImage") ask for a start and an end cell
					// (endflag 0); other types ask for one cell. The chosen workbook and sheet are
					// kept in C1ExcelName/C1SheetName and seed the next use.
					case 11: 
						selExcelDialog exFile = new selExcelDialog();
						exFile.excelName = this.C1ExcelName;
						exFile.sheetName = this.C1SheetName;
						if (Convert.ToString(flex[flex.Row,1]) == "Excelレンジ" 
							|| Convert.ToString(flex[flex.Row,1])== "ExcelImage")
							exFile.endflag = 0;
						else exFile.endflag = 1;
						if (exFile.ShowDialog(this) == DialogResult.OK)
						{
							this.C1ExcelName = exFile.excelName;
							this.C1SheetName = exFile.sheetName;
							// Range rows are stored as "c(Sheet,Start-End)" and other rows as
							// "c(Sheet,Cell)".
							if (Convert.ToString(flex[flex.Row,1]) == "Excelレンジ" 
								|| Convert.ToString(flex[flex.Row,1])== "ExcelImage")
								this.flex[flex.Row,11] = "c("+this.C1SheetName+","+exFile.cell+"-"+exFile.cellend+")";
							else flex[flex.Row,11] = "c("+this.C1SheetName+","+exFile.cell+")";
						}
						exFile.Dispose();
					break;
					// Column 2 is edited only for check-mark and even-text types; any other type
					// just gets a message.
					case 2:
						if (Convert.ToString(flex[flex.Row,1]) == "チェックＭｋ") 
						{
							markDialog checkmark = new markDialog();
							if (Convert.ToString(flex[flex.Row,2]).Trim() == "")
							{
								checkmark.mark = this.C1checkmark;
								checkmark.pt = this.C1CheckPt;
							}
							else
							{
								// The mark number is the 1-based position of the cell's first
								// character in "xレo*○", which is the same order toCheckChar uses.
								// For a cell "レ,12", IndexOf gives 1, so mark is 2, and the text
								// after the comma gives pt 12.
								checkmark.mark = "xレo*○".IndexOf
								(Convert.ToString(flex[flex.Row,2]).Substring(0,1))+1;
								string [] divide;
								divide = Convert.ToString(flex[flex.Row,2]).Trim().Split(',');
								checkmark.pt =  Convert.ToSingle(divide[1]);
							}
							if (checkmark.ShowDialog(this) == DialogResult.OK)
							{
								// Writes the mark back as "character,points", which is the format
								// parsed above.
								flex[flex.Row,2] = "xレo*○".Substring(
									checkmark.mark-1,1)
									+","+Convert.ToString(checkmark.pt);
							}
							checkmark.Dispose();
						}
						else if (Convert.ToString(flex[flex.Row,1]) == "均等文字左"
							|| Convert.ToString(flex[flex.Row,1]) == "均等文字右")
						{
							evenTextDialog evenText = new evenTextDialog();
							if (Convert.ToString(flex[flex.Row,2]).Trim() == "")
							{
								evenText.fillChar = this.C1fillChar;
								evenText.numEvenText = this.C1numEvenText;
								evenText.boolEven = this.C1boolEven;
							}
							else
							{
								string [] divide;
								// The cell format is 'fill'count, so splitting on the apostrophe
								// gives an empty first element. For example, "'＊'5" yields
								// fillChar "＊" and a count of 5.
								divide = 
									Convert.ToString(flex[flex.Row,2]).Trim().
									Split(System.Convert.ToChar("'"));
								evenText.fillChar = divide[1];
								evenText.numEvenText = Convert.ToByte(divide[2]);
								// The left/right choice is not stored in column 2. It comes from
								// the row's type column, so it is true only for "均等文字左".
								evenText.boolEven = Convert.ToBoolean(
									Convert.ToString(flex[flex.Row,1]).Trim()=="均等文字左");
							}
							if (evenText.ShowDialog(this) == DialogResult.OK)
							{
								flex[flex.Row,2] = "'"+evenText.fillChar+
									"'"+Convert.ToString(evenText.numEvenText);
								// The dialog's left/right choice rewrites the type column, keeping
								// the type and the column 2 text consistent.
								if (evenText.boolEven)
								{
									flex[flex.Row, 1] = "均等文字左";
								}
								else
								{
									flex[flex.Row, 1] = "均等文字右";
								}
							}
							evenText.Dispose();
						}
						else
						{
							MessageBox.Show("タイプがチェックMk、均等文字列以外です");
						}
						break;
					case 7:
						// The prompt starts with the current question text, and whatever
						// inputAnswer returns replaces it.
						flex[flex.Row,7] = inputAnswer("質問","質問は？",
							Convert.ToString(flex[flex.Row,7]));
						textBox3.Text = Convert.ToString(flex[flex.Row,7]);	
						break;

					case 8:
						FontDialog dialog = new System.Windows.Forms.
							FontDialog();
						// フラグを設定
						switch(MessageBox.Show("均等幅フォントだけ表示しますか？",
							"フォント選択",MessageBoxButtons.YesNoCancel))
						{
							case DialogResult.Yes:
								dialog.FixedPitchOnly = true;
								break;
							case DialogResult.No:
								dialog.FixedPitchOnly = false;
								break;
							default:
								dialog.Dispose();
								return;
						}
						dialog.ShowColor = true;
						dialog.AllowVerticalFonts = false;
						dialog.ShowApply = false;
						dialog.ShowEffects = true;
						dialog.AllowSimulations = true;

						// ダイアログを表示
						if (Convert.ToString(flex[flex.Row,8]).Trim() == "")
						{
							// A blank cell starts the dialog from the form's default font name and
							// size.
							System.Drawing.Font ff = new System.Drawing.Font(this.C1fontName, this.C1fontSize, FontStyle.Regular);
							dialog.Font = ff;
							if (dialog.ShowDialog() != DialogResult.Cancel)
							{
								string strBL ;
								string strUL; 
								string strIT;
								string strSO;
								// Each style flag is stored as its two-letter code or as two
								// spaces, so the cell always has seven '_'-separated parts: name,
								// size, "R,G,B", BL, IT, UL, SO.
								if (dialog.Font.Bold) strBL = "BL"; else strBL = "  ";
								if (dialog.Font.Italic) strIT = "IT"; else strIT = "  ";
								if (dialog.Font.Underline) strUL = "UL"; else strUL = "  ";
								if (dialog.Font.Strikeout) strSO = "SO"; else strSO = "  ";
								flex[flex.Row,8] = 
									dialog.Font.Name
									+ "_" + Convert.ToString(dialog.Font.Size)
									+ "_" + Convert.ToString(dialog.Color.R) + "," + 
									Convert.ToString(dialog.Color.G)+ "," + 
									Convert.ToString(dialog.Color.B) +
									"_" + strBL +
									"_" + strIT +
									"_" + strUL +
									"_" + strSO;
							}
						}
						else
						{
							// Only the name and size are read back from an existing cell. The
							// dialog opens with regular style, and the colour is not taken from
							// the cell.
							string [] kiji = Convert.ToString(flex[flex.Row,8]).Split('_');
							System.Drawing.Font ff = new System.Drawing.Font(kiji[0],Convert.ToSingle(kiji[1]), FontStyle.Regular);
							dialog.Font = ff;
							if (dialog.ShowDialog() != DialogResult.Cancel)
							{
								string strBL ;
								string strUL; 
								string strIT;
								string strSO;
								if (dialog.Font.Bold) strBL = "BL"; else strBL = "  ";
								if (dialog.Font.Italic) strIT = "IT"; else strIT = "  ";
								if (dialog.Font.Underline) strUL = "UL"; else strUL = "  ";
								if (dialog.Font.Strikeout) strSO = "SO"; else strSO = "  ";
								flex[flex.Row,8] = 
									dialog.Font.Name
									+ "_" + Convert.ToString(dialog.Font.Size)
									+ "_" + Convert.ToString(dialog.Color.R) + "," + 
									Convert.ToString(dialog.Color.G)+ "," + 
									Convert.ToString(dialog.Color.B) +
									"_" + strBL +
									"_" + strIT +
									"_" + strUL +
									"_" + strSO;
							}
						}
						dialog.Dispose();
						// textBox3 is refreshed from the cell even when the dialog was cancelled.
						this.textBox3.Text = gridFontToText3(
							Convert.ToString(flex[flex.Row,8]));
						break;
					// Line cells have the format "width_R,G,B_dash_radius". The dash part is
					// converted with dashStylefromDash when read and with mesOfDashStyle when
					// written.
					case 9:
						penDialog pen = new penDialog();
						if (Convert.ToString(flex[flex.Row,9]).Trim() != "")
						{
							string [] devide;
							devide  =
								Convert.ToString(flex[flex.Row,9]).Trim().Split('_');
							// A non-blank cell must hold all four '_' parts, and its colour must
							// have three ','-separated integers.
							pen.C1lfWidth = devide[0];
							string [] devide2;
							devide2 = devide[1].Split(',');
							pen.C1lfColor = Color.FromArgb(
								Convert.ToInt32(devide2[0]),
								Convert.ToInt32(devide2[1]),
								Convert.ToInt32(devide2[2]));
							pen.C1lfDashStylle = dashStylefromDash(devide[2]);
							pen.C1radius = devide[3];
						}
						else
						{
							// A blank cell starts the dialog from the form's current line
							// defaults.
							pen.C1lfWidth = this.C1lfWidth;
							pen.C1lfColor = this.C1lfColor;
							pen.C1lfDashStylle = this.C1lfDashStyle;
							pen.C1radius = this.C1Radius;
						}
						if (pen.ShowDialog(this) == DialogResult.OK)
						{
							flex[flex.Row,9] =
								(string)pen.C1lfWidth
								+ "_" + Convert.ToString(pen.C1lfColor.R) +
								"," + Convert.ToString(pen.C1lfColor.G)
								+ "," + Convert.ToString(pen.C1lfColor.B)
								+ "_" + mesOfDashStyle(pen.C1lfDashStylle)
								+ "_" + (string)pen.C1radius;
						}
						pen.Dispose();
						this.textBox3.Text = gridLineToText3(
							Convert.ToString(flex[flex.Row,9]));
						break;
					// Spacing cells have the format "lineSpacing_charSpacingmm_charWidth". For
					// example, "4_0.5mm_100" yields line spacing 4, char spacing 0.5 and char
					// width 100.
					case 10:
						jikanDialog jikan = new jikanDialog();
						if (Convert.ToString(flex[flex.Row,10]).Trim() == "")
						{
							// With a blank cell, char spacing comes from the C1charSpacing
							// control's Value rather than from a plain field.
							jikan.charSpacing =(float) C1charSpacing.Value;
							jikan.charWidth = C1charWidth;
							jikan.lineSpacing = C1lineSpacing;
						}
						else
						{
							string [] devide;
							devide  =
								Convert.ToString(flex[flex.Row,10]).Trim().Split('_');
							jikan.lineSpacing = Convert.ToInt32(devide[0]);
							jikan.charSpacing = 
								Convert.ToSingle(
								devide[1].Substring(0,
								devide[1].IndexOf("mm")));
							jikan.charWidth = Convert.ToInt32(devide[2]);
						}
						if (jikan.ShowDialog(this) == DialogResult.OK)
						{
							flex[flex.Row,10] =
								jikan.lineSpacing + "_"
								+ jikan.charSpacing + "mm_" + jikan.charWidth;
						}
						jikan.Dispose();
						this.textBox3.Text = gridCharToText3(
							Convert.ToString(flex[flex.Row,10]));
						break;
				}
			}
			else
			{
				// A plain click shows columns 7 and 11 as they are, and converts columns 8 to 10
				// to readable text. Clicks on other columns change nothing.
				switch ( flex.Col) 
				{
					case 7:
						textBox3.Text = Convert.ToString(flex[flex.Row,7]);	
						break;
					case 8:
						textBox3.Text = gridFontToText3(Convert.ToString(flex
							[flex.Row,8]));
						break;
					case 9:
						textBox3.Text = gridLineToText3(Convert.ToString(flex
							[flex.Row,9]));
						break;
					case 10:
						textBox3.Text = gridCharToText3(Convert.ToString(flex
							[flex.Row,10]));
						break;
					case 11:
						textBox3.Text = Convert.ToString(flex[flex.Row,11]);	
						break;
				}
			}
		}
		#region 選択数値変換
		/// <summary>
		/// 選択数値変換
		/// </summary>
		/// <param name="mark"></param>
		/// <returns></returns>
		private string toCheckChar(int mark)
		{
			// チェックマーク変換
			switch (mark)
			{
				case 1:
					return "x";
				case 2:
					return "レ";
				case 3:
					return "o";
				case 4:
					return "*";
				case 5:
					return "○";
				default:
					return "";
			}
		}
		#endregion
	}
}
