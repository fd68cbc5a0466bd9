/*
 * Loads a workbook chosen by the user into wb, then walks the flex grid downward from row 1 and
 * turns each row into objects in c1PrintDocument1: text, vertical text, padded text, check marks,
 * lines, rectangles, and Excel ranges as rich text or images. Column 1 names the command. Columns
 * 3 to 6 give the corners in millimetres, and columns 2, 8, 9, 10 and 11 hold the extra, font,
 * line, character and content values. Form fields such as the Render* values, execStr, renderType
 * and the M1* values carry data between the steps of a row. The loop ends at the first row whose
 * column 1 is blank, and then the document is generated, the preview scroll position is put back
 * and the workbook is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using C1.Win.C1Preview;
using C1.C1Preview;
using C1.C1Excel;

using GdiPlusLib;

namespace OverLayPrintMacro1440

{
    public partial class Form1 : System.Windows.Forms.Form
	{
		#region 1440文字列
		/// <summary>
		/// The whole macro runs only when the dialog returns OK. On cancel, control goes straight
		/// to the disposal of wb at the end.
		/// </summary>
		private void btnExecExcell(object sender, System.EventArgs e)
		{
			// Clears any page overlay before the document is rebuilt, so the pages generated below
			// carry none.
			c1PrintDocument1.PageLayout.Overlay = null;
			////**********************************
			System.Windows.Forms.OpenFileDialog openFD = new System.Windows.Forms.OpenFileDialog();

			//ダイアログ ボックスで最初に表示するフォルダ。
			openFD.InitialDirectory = Gdip.GetAppPath();

            //検索するファイルの種類のフィルター。
            openFD.Filter = "xls file (*.xls;*.xlsx) |*.xls;*.xlsx";
			//ファイル一覧の上に表示するボタン タイトル。
			openFD.Title = "エクセルデータロード";
			// The filter string holds a single entry, so index 1 selects it.
			openFD.FilterIndex = 1;
			// Puts the process's current directory back after the dialog closes, so browsing does
			// not change it for later relative paths.
			openFD.RestoreDirectory = true;


			//ダイアログを表示する。
			//戻り値がtrueである場合、選択したすべてのファイルを開く。
			if (openFD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
              // The extension is matched at the end of the path in any casing.
              if (openFD.FileName.ToLower().EndsWith(".xlsx"))
              {
                // The .xlsx path is loaded as OpenXml. excelXFlag is set true here and false on
                // the .xls branch, which records the format that was loaded.
                wb.Load(openFD.FileName, FileFormat.OpenXml, true);
                  C1ExcelName = openFD.FileName;
                  openFD.Dispose();
                excelXFlag = true;
              }
              else if (openFD.FileName.ToLower().EndsWith(".xls"))
              {
                  // The open-file check only warns. The .xls load still goes ahead after the
                  // message is closed.
                  if (isFileExcelOpen(openFD.FileName))
                  {
                       System.Windows.Forms.MessageBox.Show("読み込もうとしているＥｘｃｅｌファイルがすでに開いている場合は閉じてください。");
                  }
                  wb.Load(openFD.FileName, true);
                  C1ExcelName = openFD.FileName;
                  openFD.Dispose();
                  excelXFlag = false;
              }
              else
              {
                  
                // A typed file name with any other extension ends the handler here, before any
                // grid row is read.
                System.Windows.Forms.MessageBox.Show("EXCELのデータか確認してください。");
                openFD.Dispose();
                return;
              }
              

				// The grid's current row works as the loop cursor. Starting at 1 means row 0 is
				// never treated as a command.
				this.flex.Row = 1;

				System.Drawing.PointF pn;

				// Saved so that after Generate rebuilds the pages, the preview can return to the
				// same place.
				pn = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

				// ExcelMacro stays true only while the rows are being processed. It is reset once
				// the loop ends.
				ExcelMacro = true;

				// Convert.ToString turns a null cell into an empty string, so an empty or
				// whitespace-only column 1 ends the loop.
				while (System.Convert.ToString(this.flex[this.flex.Row, 1]).Trim() != "")
				{
					// Reset to true for each row. Any failed check below sets it false, and the
					// "break" leaves only the switch section, so the row is skipped and the loop
					// moves on.
					execFlag = true;
					switch (System.Convert.ToString(this.flex[this.flex.Row, 1]).Trim())
					{
						// The text cases check in a fixed order: content in column 11 through
						// cellString, font in column 8, character settings in column 10, then X in
						// column 3. gridToFont runs before the column 10 check, so a row that
						// fails later has already applied its font value.
						case "文字列左":
							if (this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11])).Trim() == "")
							{
								execFlag = false;
								break;
							}

							if (System.Convert.ToString(this.flex[this.flex.Row, 8]) == "")
							{
								execFlag = false;
								break;
							}
							this.gridToFont(System.Convert.ToString(this.flex[this.flex.Row, 8]));
							if (System.Convert.ToString(this.flex[this.flex.Row, 10]) == "")
							{
								execFlag = false;
								break;
							}
							this.gridToChar(System.Convert.ToString(this.flex[this.flex.Row, 10]));
							if (System.Convert.ToString(this.flex[this.flex.Row, 3]).Trim() == "")
							{
								execFlag = false;
                                break;
                            }


                        // The cell values become millimetre strings such as "25mm". Only column 3
                        // is tested for blank. Columns 4 to 6 are used as they stand.
                        RenderX = this.flex[this.flex.Row, 3] + "mm";
							RenderY = this.flex[this.flex.Row, 4] + "mm";
							RenderX2 = this.flex[this.flex.Row, 5] + "mm";
							RenderY2 = this.flex[this.flex.Row, 6] + "mm";
							// Math.Abs makes the size independent of which corner comes first.
							// X=60 and X2=10 give a width of "50mm", while RenderX stays at 60mm.
							RenderWidth = (Math.Abs(RenderX2.Value - RenderX.Value)) + "mm";
							RenderHeight = (Math.Abs(RenderY2.Value - RenderY.Value)) + "mm";

							// 文字列左 passes 0 as the second argument to RenTextMacro, 文字列中 passes 1
							// and 文字列右 passes 2. The two vertical strings are passed with 5.
							execStr = this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11]));

                        RenTextMacro(this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11])), 0, 0);
							break;

						case "文字列中":

							if (this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11])).Trim() == "")
							{
								execFlag = false;
								break;
							}
							if (System.Convert.ToString(this.flex[this.flex.Row, 8]) == "")
							{
								execFlag = false;
								break;
							}
							this.gridToFont(System.Convert.ToString(this.flex[this.flex.Row, 8]));
							if (System.Convert.ToString(this.flex[this.flex.Row, 10]) == "")
							{
								execFlag = false;
								break;
							}
							this.gridToChar(System.Convert.ToString(this.flex[this.flex.Row, 10]));
							if (System.Convert.ToString(this.flex[this.flex.Row, 3]).Trim() == "")
							{
								execFlag = false;
								break;
							}
							RenderX = this.flex[this.flex.Row, 3] + "mm";
							RenderY = this.flex[this.flex.Row, 4] + "mm";
							RenderX2 = this.flex[this.flex.Row, 5] + "mm";
							RenderY2 = this.flex[this.flex.Row, 6] + "mm";
							RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm"; //文字中はこの幅が必用
							RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
							execStr = this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11]));
							RenTextMacro(this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11])), 1, 0);
							break;
						// Builds two strings from the content, one character per position, after
						// hanToZen has been applied.
						case "縦一行":
							if (this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11])).Trim() == "")
							{
								execFlag = false;
								break;
							}
							if (System.Convert.ToString(this.flex[this.flex.Row, 8]) == "")
							{
								execFlag = false;
								break;
							}
							this.gridToFont(System.Convert.ToString(this.flex[this.flex.Row, 8]));
							if (System.Convert.ToString(this.flex[this.flex.Row, 10]) == "")
							{
								execFlag = false;
								break;
							}
							this.gridToChar(System.Convert.ToString(this.flex[this.flex.Row, 10]));
							if (System.Convert.ToString(this.flex[this.flex.Row, 3]).Trim() == "")
							{
								execFlag = false;
								break;
							}
							RenderX = this.flex[this.flex.Row, 3] + "mm";
							RenderY = this.flex[this.flex.Row, 4] + "mm";
							RenderX2 = this.flex[this.flex.Row, 5] + "mm";
							RenderY2 = this.flex[this.flex.Row, 6] + "mm";
							RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
							RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
							execStr = this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11]));

							// The trimmed content fixes the length N. ofRich1 gets 2N characters
							// and ofRich2 gets N characters.
							if (execStr.Trim() != "")
							{
								string M1tateStr;
								M1tateStr = execStr.Trim();
								int M1tateLen;
								M1tateLen = M1tateStr.Length;
								char[,] M1tateChar = new char[1, M1tateLen];
								for (int i = 0; i < M1tateLen; i++)
								{
									M1tateChar[0, i] = System.Convert.ToChar("\u3000");
								}
								//全角にして一文字ずつ取り出す
								for (int i = 0; i < M1tateLen; i++)
								{
									// hanToZen runs on the whole trimmed string, and the character
									// at index i is taken from its result.
									M1tateChar[0, i] = System.Convert.ToChar(hanToZen(M1tateStr).Substring(i, 1));
								}
								ofRich1 = new char[M1tateStr.Length * 2];
								ofRich2 = new char[M1tateStr.Length];
								//一文字ごとに改行を入れる
								for (int k = 0; k < M1tateStr.Length; k++)
								{
									// Each character is followed by '\r'. For example, a
									// two-character content of "AB" gives char, '\r', char, '\r',
									// so ofRich1 puts one character on each line.
									ofRich1[2 * k] = M1tateChar[0, k];
									ofRich1[2 * k + 1] = '\r';
									// A character found anywhere in Zen1R is blanked to U+3000 in
									// ofRich1. Its '\r' is kept, so the line count stays N.
									for (int i = 0; i < Zen1R.Length; i++)
									{
										if (M1tateChar[0, k] == Zen1R[i])
										{
											ofRich1[2 * k] = '\u3000';
										}
									}
								}
								// ofRich2 is all U+3000 except where a character matches Zen1R[i].
								// There it holds Zen2R[i] from the same index, and it has no line
								// breaks.
								for (int k = 0; k < M1tateStr.Length; k++)
								{
									ofRich2[k] = '\u3000';
									for (int i = 0; i < Zen1R.Length; i++)
									{
										if (M1tateChar[0, k] == Zen1R[i])
										{
											ofRich2[k] = Zen2R[i];
										}
									}
								}
							}
							// Both strings use mode 5 and differ only in the third argument, 1 for
							// the broken-line string and 3 for the substitute string.
							RenTextMacro(new string(ofRich1), 5, 1);
							RenTextMacro(new string(ofRich2), 5, 3);
							break;

						case "文字列右":
							if (this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11])).Trim() == "")
							{
								execFlag = false;
								break;
							}
							if (System.Convert.ToString(this.flex[this.flex.Row, 8]) == "")
							{
								execFlag = false;
								break;
							}
							this.gridToFont(System.Convert.ToString(this.flex[this.flex.Row, 8]));
							if (System.Convert.ToString(this.flex[this.flex.Row, 10]) == "")
							{
								execFlag = false;
								break;
							}
							this.gridToChar(System.Convert.ToString(this.flex[this.flex.Row, 10]));
							if (System.Convert.ToString(this.flex[this.flex.Row, 3]).Trim() == "")
							{
								execFlag = false;
								break;
							}
							RenderX = this.flex[this.flex.Row, 3] + "mm";
							RenderY = this.flex[this.flex.Row, 4] + "mm";
							RenderX2 = this.flex[this.flex.Row, 5] + "mm";
							RenderY2 = this.flex[this.flex.Row, 6] + "mm";
							RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
							RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
							execStr = this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11]));

							RenTextMacro(this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11])), 2, 0);


							break;
						// Column 2 gives the pad character at index 1 and the count from index 3
						// onward. For example, "[-]8" gives pad '-' and count 8. The count must
						// parse as a byte, from 0 to 255.
						case "均等文字左":
							string M1alignEven;
							M1alignEven = System.Convert.ToString(this.flex[this.flex.Row, 2]).Trim();
							if (M1alignEven == "")
							{
								execFlag = false;
								break;
							}
							string M1lochar;
							M1lochar = M1alignEven.Substring(1, 1);
							M1numEvenText = System.Convert.ToByte(M1alignEven.Trim().Substring(3, M1alignEven.Length - 3));
							if (this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11])).Trim() == "")
							{
								execFlag = false;
								break;
							}
							if (System.Convert.ToString(this.flex[this.flex.Row, 8]) == "")
							{
								execFlag = false;
								break;
							}
							this.gridToFont(System.Convert.ToString(this.flex[this.flex.Row, 8]));
							if (System.Convert.ToString(this.flex[this.flex.Row, 10]) == "")
							{
								execFlag = false;
								break;
							}
							this.gridToChar(System.Convert.ToString(this.flex[this.flex.Row, 10]));
							if (System.Convert.ToString(this.flex[this.flex.Row, 3]).Trim() == "")
							{
								execFlag = false;
								break;
							}
							if (System.Convert.ToString(this.flex[this.flex.Row, 2]).Trim() == "")
							{
								execFlag = false;
								break;
							}
							string M1eventxt;
							// The text is padded on the right to the count and then cut to it.
							// With count 5 and pad '-', "AB" becomes "AB---" and "ABCDEFG" becomes
							// "ABCDE".
							M1eventxt = this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11])).Trim().PadRight(M1numEvenText, System.Convert.ToChar(M1lochar));
							M1eventxt = M1eventxt.Substring(0, M1numEvenText);
							// execStr keeps the content as cellString returned it. Only the padded
							// copy is rendered.
							execStr = this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11]));

                        RenderX = this.flex[this.flex.Row, 3] + "mm";
							RenderY = this.flex[this.flex.Row, 4] + "mm";
							RenderX2 = this.flex[this.flex.Row, 5] + "mm";
							RenderY2 = this.flex[this.flex.Row, 6] + "mm";
							RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
							RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
							RenEvenTextMacro(M1eventxt);
							break;
						// Uses the same column 2 layout as the left case, with the pad character
						// at index 1 and the count from index 3.
						case "均等文字右":
							string M1alignEven2;
							M1alignEven2 = System.Convert.ToString(this.flex[this.flex.Row, 2]).Trim();
							if (M1alignEven2 == "")
							{
								execFlag = false;
								break;
							}
							string M1lorchar;
							M1lorchar = M1alignEven2.Substring(1, 1);
							M1numEvenText = System.Convert.ToByte(M1alignEven2.Trim().Substring(3, M1alignEven2.Length - 3));
							if (this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11])).Trim() == "")
							{
								execFlag = false;
								break;
							}
							if (System.Convert.ToString(this.flex[this.flex.Row, 8]) == "")
							{
								execFlag = false;
								break;
							}
							this.gridToFont(System.Convert.ToString(this.flex[this.flex.Row, 8]));
							if (System.Convert.ToString(this.flex[this.flex.Row, 10]) == "")
							{
								execFlag = false;
								break;
							}
							this.gridToChar(System.Convert.ToString(this.flex[this.flex.Row, 10]));
							if (System.Convert.ToString(this.flex[this.flex.Row, 3]).Trim() == "")
							{
								execFlag = false;
								break;
							}
							if (System.Convert.ToString(this.flex[this.flex.Row, 2]).Trim() == "")
							{
								execFlag = false;
								break;
							}

							string M1eventxt2;
							// PadLeft puts the padding first. "AB" with count 5 and pad '-'
							// becomes "---AB". A longer text still keeps its first five
							// characters.
							M1eventxt2 = this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11])).Trim().PadLeft(M1numEvenText, System.Convert.ToChar(M1lorchar)); ;
							M1eventxt2 = M1eventxt2.Substring(0, M1numEvenText);
							execStr = this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11]));

                        
                       
                        RenderX = this.flex[this.flex.Row, 3] + "mm";
							RenderY = this.flex[this.flex.Row, 4] + "mm";
							RenderX2 = this.flex[this.flex.Row, 5] + "mm";
							RenderY2 = this.flex[this.flex.Row, 6] + "mm";
							RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
							RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";

							RenEvenTextMacro(M1eventxt2);
							break;

						// Recognised labels with no action. The row advances with execFlag still
						// true.
						case "リッチテキスト":
							break;

						case "クリップ画像":
							break;

						// A check mark takes only X and Y from columns 3 and 4 and uses a fixed
						// 10mm square. Columns 5 and 6 are ignored.
						case "チェックＭｋ":
							string M1checkstr;
							M1checkstr = System.Convert.ToString(this.flex[this.flex.Row, 11]);
							if (cellString(M1checkstr).Trim() == "")
							{
								execFlag = false;
								break;
							}

							RenderX = this.flex[this.flex.Row, 3] + "mm";
							RenderY = this.flex[this.flex.Row, 4] + "mm";
							// X=20 and Y=30 give a far corner at 30mm, 40mm.
							RenderX2 = (this.RenderX.Value + 10) + "mm";
							RenderY2 = (this.RenderY.Value + 10) + "mm";
							RenderWidth = "10mm";
							RenderHeight = "10mm";


							RenderText RtMK = new RenderText();
							//1:×文字 2. レ文字

							try
							{
								// Takes the position of column 2's first character in "xレo*○" plus
								// one, giving 1 to 5, or 0 for a character not in that string. If
								// column 2 is empty, Substring throws, and the catch ends this row.
								M1checkmark = "xレo*○".IndexOf(System.Convert.ToString(this.flex[this.flex.Row, 2]).Substring(0, 1)) + 1;
							}
							catch
							{
								break;
							}
							string M1checkPt;
							char[] di = new char[1] { ',' };
							M1checkPt = System.Convert.ToString(this.flex[this.flex.Row, 2]);
							string[] grdMark;
							grdMark = M1checkPt.Split(di);
							float fontM1checkPtSize;
							// Column 2 must hold the mark, a comma and a point size. For example
							// "レ,12" gives mark 2 at 12pt. A mark not in the list or a value
							// without a comma ends this row.
							if (M1checkmark == 0 || grdMark.Length < 2)
							{
								execFlag = false;
								break;
							}
							// The text after the first comma must convert to a float. It becomes
							// the point size.
							fontM1checkPtSize = System.Convert.ToSingle(grdMark[1]);
							// Marks 1 and 2 replace the whole font with Wingdings 2 and draw the
							// letters "O" and "P". Marks 3 to 5 set only the style's size and
							// bold, so they keep the style's font family.
							switch (M1checkmark)
							{
								case 1:
									System.Drawing.Font fontM1;
									fontM1 = new System.Drawing.Font("Wingdings 2", fontM1checkPtSize, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(1)));
									RtMK.Style.Font = fontM1;

									RtMK.Text = "O";
									break;
								case 2:
									System.Drawing.Font fontM2;
									fontM2 = new System.Drawing.Font("Wingdings 2", fontM1checkPtSize, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(1)));
									RtMK.Style.Font = fontM2;
									RtMK.Text = "P";

									break;
								case 3:
									System.Drawing.Font fontM3;
									fontM3 = new System.Drawing.Font("MS ゴシック", fontM1checkPtSize, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(1)));
									RtMK.Style.FontSize = fontM1checkPtSize;
									RtMK.Style.FontBold = true;
									RtMK.Text = "o";

									break;
								case 4:
									System.Drawing.Font fontM4;
									fontM4 = new System.Drawing.Font("MS ゴシック", fontM1checkPtSize, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(1)));
									RtMK.Style.FontSize = fontM1checkPtSize;
									RtMK.Style.FontBold = true;
									RtMK.Text = "*";
									break;
								case 5:
									System.Drawing.Font fontM5;
									fontM5 = new System.Drawing.Font("MS ゴシック", fontM1checkPtSize, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(1)));
									RtMK.Style.FontSize = fontM1checkPtSize;
									RtMK.Style.FontBold = true;
									RtMK.Text = "O";

									break;
							}
							// The check mark is the only object this method places with a fixed
							// size rather than from columns 5 and 6.
							RtMK.X = RenderX;
							RtMK.Y = RenderY;
							RtMK.Width = RenderWidth;
							RtMK.Height = RenderHeight;
							c1PrintDocument1.Body.Children.Add(RtMK);
							// Each object added directly in this method is followed by a
							// RenderNumAdd call. The call gets a label naming the object's kind,
							// padded with U+3000.
							switch (M1checkmark)
							{
								case 1:
									renderType = "チェック\u3000\u3000\u3000ｘ";
									break;
								case 2:
									renderType = "チェック\u3000\u3000\u3000レ";
									break;
								case 3:
									renderType = "チェック\u3000\u3000\u3000ｏ";
									break;
								case 4:
									renderType = "チェック\u3000\u3000\u3000＊";
									break;
								case 5:
									renderType = "チェック\u3000\u3000\u3000O";
									break;
							}
							this.RenderNumAdd(renderType);

							break;
						// Lines and rectangles require content in column 11 and a line value in
						// column 9, even though only column 9 feeds the shape.
						case "直線":
							if (this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11])).Trim() == "")
							{
								execFlag = false;
								break;
							}
							if (System.Convert.ToString(this.flex[this.flex.Row, 9]) == "")
							{
								execFlag = false;
								break;
							}
							gridToLine(System.Convert.ToString(this.flex[this.flex.Row, 9]));
							if (System.Convert.ToString(this.flex[this.flex.Row, 3]).Trim() == "")
							{
								execFlag = false;
								break;
							}
							RenderX = this.flex[this.flex.Row, 3] + "mm";
							RenderY = this.flex[this.flex.Row, 4] + "mm";
							RenderX2 = this.flex[this.flex.Row, 5] + "mm";
							RenderY2 = this.flex[this.flex.Row, 6] + "mm";
							RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
							RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
							// The pen is built from M1lfWidth, M1lfColor and M1lfDashStyle after
							// gridToLine has run on column 9.
							LineDef M1Line = new LineDef(M1lfWidth, M1lfColor, M1lfDashStyle);
							// The line goes from (X,Y) to (X2,Y2) as given, so its direction is
							// kept. The width and height are not used by it.
							RenderLine RLine = new RenderLine(RenderX, RenderY, RenderX2, RenderY2, M1Line);
							c1PrintDocument1.Body.Children.Add(RLine);
							renderType = "直線\u3000\u3000\u3000\u3000\u3000\u3000";
							this.RenderNumAdd(renderType);

							break;
						case "矩形":
							if (this.cellString(System.Convert.ToString(this.flex[this.flex.Row, 11])).Trim() == "")
							{
								execFlag = false;
								break;
							}
							if (System.Convert.ToString(this.flex[this.flex.Row, 9]) == "")
							{
								execFlag = false;
								break;
							}
							gridToLine(System.Convert.ToString(this.flex[this.flex.Row, 9]));
							if (System.Convert.ToString(this.flex[this.flex.Row, 3]).Trim() == "")
							{
								execFlag = false;
								break;
							}
							RenderX = this.flex[this.flex.Row, 3] + "mm";
							RenderY = this.flex[this.flex.Row, 4] + "mm";
							RenderX2 = this.flex[this.flex.Row, 5] + "mm";
							RenderY2 = this.flex[this.flex.Row, 6] + "mm";
							RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
							RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
							// M1Line was declared in the 直線 section. All switch sections share one
							// scope, so it is assigned again here before use.
							M1Line = new LineDef(M1lfWidth, M1lfColor, M1lfDashStyle);
							// A radius equal to "0mm" gives a plain rectangle. Any other value
							// gives a rounded rectangle that uses the same value for both the
							// ellipse width and the height.
							if (M1Radius == "0mm")
							{
								RenderRectangle RRectLine = new RenderRectangle();
								RRectLine.X = RenderX;
								RRectLine.Y = RenderY;
								RRectLine.Width = RenderWidth;
								RRectLine.Height = RenderHeight;
								RRectLine.Style.ShapeLine = M1Line;
                            // The transparent fill draws only the outline, so objects placed
                            // earlier under it stay visible.
                            RRectLine.Style.ShapeFillColor = System.Drawing.Color.Transparent;
                            c1PrintDocument1.Body.Children.Add(RRectLine);
								renderType = "矩形\u3000\u3000\u3000\u3000\u3000\u3000";
								this.RenderNumAdd(renderType);
							}
							else
							{
								RenderRoundRectangle RRoundLine = new RenderRoundRectangle();
								RRoundLine.X = RenderX;
								RRoundLine.Y = RenderY;
								RRoundLine.Width = RenderWidth;
								RRoundLine.Height = RenderHeight;
								RRoundLine.Style.ShapeLine = M1Line;
                            RRoundLine.Style.ShapeFillColor = System.Drawing.Color.Transparent;
                            //念のためする
                            RRoundLine.RoundRectangle.EllipseHeight = M1Radius;
								RRoundLine.RoundRectangle.EllipseWidth = M1Radius;
								c1PrintDocument1.Body.Children.Add(RRoundLine);
								renderType = "角丸矩形\u3000\u3000\u3000\u3000";
								this.RenderNumAdd(renderType);
							}
							break;

						// richTextBox1 is cleared before getRangeObj, because the RTF placed on
						// the page is whatever the box holds after that call. It is cleared again
						// after adding, so one range never carries into the next row.
						case "Excelレンジ":
							richTextBox1.Clear();
							// excelImageflag is set before getRangeObj is called. It is false for
							// a range and true for 612's image case, and it is the only difference
							// between the calls.
							excelImageflag = false;
							if (this.getRangeObj(System.Convert.ToString(this.flex[this.flex.Row, 11])).Trim() == "")
							{
								execFlag = false;
								break;
							}
							// Column 9 must not be empty, although its value is not used for this
							// object.
							if (System.Convert.ToString(this.flex[this.flex.Row, 9]) == "")
							{
								execFlag = false;
								break;
							}
							if (System.Convert.ToString(this.flex[this.flex.Row, 3]).Trim() == "")
							{
								execFlag = false;
								break;
							}
							RenderX = this.flex[this.flex.Row, 3] + "mm";
							RenderY = this.flex[this.flex.Row, 4] + "mm";
							RenderX2 = this.flex[this.flex.Row, 5] + "mm";
							RenderY2 = this.flex[this.flex.Row, 6] + "mm";
							RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
							RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
							RenderRichText RRich = new RenderRichText();
							// SplitBehaviorEnum.Never keeps the block whole on one page instead of
							// splitting it across a page break.
							RRich.SplitVertBehavior = SplitBehaviorEnum.Never;

                        RRich.Rtf = richTextBox1.Rtf;
							RRich.X = RenderX;
							RRich.Y = RenderY;
							RRich.Width = RenderWidth;
							RRich.Height = RenderHeight;
							c1PrintDocument1.Body.Children.Add(RRich);
							renderType = "Excelレンジ";
							this.RenderNumAdd(renderType);
							richTextBox1.Clear();
							break;
						case "ExcelImage":

							richTextBox1.Clear();
							excelImageflag = true;
							if (this.getRangeObj(System.Convert.ToString(this.flex[this.flex.Row, 11])).Trim() == "")
							{
								execFlag = false;
								break;
							}


							if (System.Convert.ToString(this.flex[this.flex.Row, 9]) == "")
							{
								execFlag = false;
								break;
							}
							if (System.Convert.ToString(this.flex[this.flex.Row, 3]).Trim() == "")
							{
								execFlag = false;
								break;
							}
							RenderX = this.flex[this.flex.Row, 3] + "mm";
							RenderY = this.flex[this.flex.Row, 4] + "mm";
							RenderX2 = this.flex[this.flex.Row, 5] + "mm";
							RenderY2 = this.flex[this.flex.Row, 6] + "mm";
							RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
							RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
							RenderImage RImage = new RenderImage();
							RImage.SplitVertBehavior = SplitBehaviorEnum.Never;
							// The picture comes from excelImage after getRangeObj has run on
							// column 11.
							RImage.Image = excelImage;
							RImage.X = RenderX;
							RImage.Y = RenderY;
							RImage.Width = RenderWidth;
							RImage.Height = RenderHeight;
							c1PrintDocument1.Body.Children.Add(RImage);
							renderType = "ExcelImage";
							this.RenderNumAdd(renderType);
							richTextBox1.Clear();
							// Cleared so a later ExcelImage row whose range yields nothing does
							// not reuse this picture.
							excelImage = null;

							break;
					}
					// The row advances on every pass, whether the row was drawn or skipped.
					this.flex.Row = this.flex.Row + 1;
				}
				ExcelMacro = false;//

				try
				{
					// Any exception from generation is reduced to one message box. The scroll
					// position is still restored afterwards.
					c1PrintDocument1.Generate();
				}
				catch
				{
					System.Windows.Forms.MessageBox.Show("エラーが発生しました");
				}

				c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pn;
				c1PrintPreviewControl1.PreviewPane.UpdatePreview();
			}

			// Runs on both the OK path and the cancel path.
			if (this.wb != null) this.wb.Dispose();
			////*************************************
		}
		#endregion

	}
}
