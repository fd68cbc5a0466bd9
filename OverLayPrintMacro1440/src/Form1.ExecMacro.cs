/*
 * Runs one step of a grid-driven layout macro: column 1 of the current flex row names the kind of
 * item, and the matching case adds that item to c1PrintDocument1. The items are aligned or padded
 * text, vertical text, rich text, a clipboard image, a check mark, a line or a rectangle. Most
 * cases first check the row's setting columns, then ask for confirmation or text with a prompt
 * taken from column 7. Positions go into the shared RenderX, RenderY, RenderX2, RenderY2,
 * RenderWidth and RenderHeight fields before any rendering call reads them. After an item is
 * added, the document is regenerated, the preview scroll position is put back, and the grid moves
 * to column 3 of the next row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Management;
using Excel = Microsoft.Office.Interop.Excel;   //Excel型のみ
using Microsoft.Win32;
using C1.Win.C1FlexGrid;
using C1.C1Preview;
using OpenCvSharp;

namespace OverLayPrintMacro1440
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region マクロ
		// マクロ
		private void btnExecMacro(object sender, System.EventArgs e)
		{
			// Rows below 1 are never run as a step; a selection there is moved to row 1 first.
			if (flex.Row < 1) flex.Row = 1;
			// execFlag stays true while a step runs and is set false on the early returns and
			// after the switch.
			execFlag = true;
			// An unmatched column 1 value runs no case and reaches the reset after the switch.
			switch (Convert.ToString(flex[flex.Row, 1]))
			{
				case "文字列左":
					// Column 8 is parsed by gridToFont and column 10 by gridToChar before anything
					// is drawn; an empty value ends the step without moving the row.
					if (Convert.ToString(flex[flex.Row, 8]) == "")
					{
						execFlag = false;
						return;
					}
					gridToFont(Convert.ToString(flex[flex.Row, 8]));
					if (Convert.ToString(flex[flex.Row, 10]) == "")
					{
						execFlag = false;
						return;
					}
					gridToChar(Convert.ToString(flex[flex.Row, 10]));
					// Only column 3 is checked for empty; columns 4 to 6 are used as they are.
					if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
					{
						execFlag = false;
						return;
					}
					// Each corner coordinate is the grid text with "mm" appended, for example "25"
					// becomes "25mm", and RenTextMacro takes no position arguments of its own.
					RenderX  = Convert.ToString(flex[flex.Row, 3]) + "mm";
					RenderY  = Convert.ToString(flex[flex.Row, 4]) + "mm";
					RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
					RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
					PointF po1 = new PointF();
					// Scrolls the preview to the item's corner less 10mm on each axis; for X =
					// 30mm the scroll X is (30 - 10) * -3.78 = -75.6. Only this left-aligned case
					// moves the view this way before the dialog.
					po1.X = ((float)RenderX.Value - 10) * -3.78f;
					po1.Y = ((float)RenderY.Value - 10) * -3.78f;
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = po1;
					// Width and height are absolute differences, so corners may be given in either
					// order: X 80 and X2 20 still give 60mm.
					RenderWidth  = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
					RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
					richDialog dlg = new richDialog();
					Point fp = new Point();
					// The input dialog is placed at a fixed offset from the form's own screen
					// position, so it follows the form when it is moved.
					fp.X = Location.X + 389;
					fp.Y = Location.Y + 7;
					dlg.LP = fp;
					dlg.question = Convert.ToString(flex[flex.Row, 7]);
					dlg.richStyle = 0;
					// Cancel adds nothing and leaves the row where it is; OK with only blank text
					// skips to the next row.
					if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
						if (dlg.rtfMacroText.Trim() == "")
						{
							execFlag = false;
							flex.Row = flex.Row + 1;
							return;
						}
						// execStr keeps the raw dialog text, while RenTextMacro renders it with
						// mode 0; the centre and right cases pass 1 and 2.
						execStr = dlg.rtfMacroText;
						RenTextMacro(dlg.rtfMacroText, 0, 0);
						// Generate rebuilds the preview from the document, and the saved scroll
						// position is written back after it so the view stays at the item.
						c1PrintDocument1.Generate();
						c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = po1;
						flex.Focus();
						flex.Row = flex.Row + 1;
						flex.Col = 3;
					}
					break;
				case "文字列中":
					if (Convert.ToString(flex[flex.Row, 8]) == "")
					{
						execFlag = false;
						return;
					}
					gridToFont(Convert.ToString(flex[flex.Row, 8]));
					if (Convert.ToString(flex[flex.Row, 10]) == "")
					{
						execFlag = false;
						return;
					}
					gridToChar(Convert.ToString(flex[flex.Row, 10]));
					if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
					{
						execFlag = false;
						return;
					}
					RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
					RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
					RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
					RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
					// Unlike the left-aligned case, this case keeps the current scroll position
					// instead of jumping to the item.
					PointF po2 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
					RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
					RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
					richDialog dlg1 = new richDialog();
					Point fp1 = new Point();
					fp1.X = Location.X + 389;
					fp1.Y = Location.Y + 7;
					dlg1.LP = fp1;
					dlg1.question = Convert.ToString(flex[flex.Row, 7]);
					dlg1.richStyle = 0;
					if (dlg1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
						if (dlg1.rtfMacroText.Trim() == "")
						{
							execFlag = false;
							flex.Row = flex.Row + 1;
							return;
						}
						execStr = dlg1.rtfMacroText;
						RenTextMacro(dlg1.rtfMacroText, 1, 0);
						c1PrintDocument1.Generate();
						c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = po2;
						flex.Focus();
						flex.Row = flex.Row + 1;
						flex.Col = 3;
					}
					break;
				case "縦一行":
					if (Convert.ToString(flex[flex.Row, 8]) == "")
					{
						execFlag = false;
						return;
					}
					gridToFont(Convert.ToString(flex[flex.Row, 8]));
					if (Convert.ToString(flex[flex.Row, 10]) == "")
					{
						execFlag = false;
						return;
					}
					gridToChar(Convert.ToString(flex[flex.Row, 10]));
					if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
					{
						execFlag = false;
						return;
					}
					RenderX  = Convert.ToString(flex[flex.Row, 3]) + "mm";
					RenderY  = Convert.ToString(flex[flex.Row, 4]) + "mm";
					RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
					RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
					PointF po3 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
					RenderWidth  = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
					RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
					richDialog dlg2 = new richDialog();
					Point fp2 = new Point();
					fp2.X = Location.X + 389;
					fp2.Y = Location.Y + 7;
					dlg2.LP = fp2;
					// The vertical cases open the dialog with the IME on and richStyle 1.
					dlg2.imm = ImeMode.On;
					dlg2.richStyle = 1;
					dlg2.question = Convert.ToString(flex[flex.Row, 7]);
					if (dlg2.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
						if (dlg2.rtfMacroText.Trim() == "")
						{
							execFlag = false;
							flex.Row = flex.Row + 1;
							return;
						}
						// Vertical text is built as two overlaid strings from the trimmed input.
						// If vstr has 3 characters, ofRich1 gets 6 characters (each character then
						// "\r", one per line) and ofRich2 gets 3.
						string vstr = dlg2.rtfMacroText.Trim();
						int charLen = vstr.Length;
						char[,] char2D = new char[1, charLen];
						int intI;
						// 文字と縦書きを合わせるセグメントビット配列
						for (intI = 0; intI < charLen; intI++) char2D[0, intI] = Convert.ToChar("　");
						// 全角半角変換文字を2D配列に取り込む
						for (intI = 0; intI < charLen; intI++) char2D[0, intI] = Convert.ToChar(hanToZen(vstr).Substring(intI, 1));
						// ofRich1 and ofRich2 are form fields, so each vertical step replaces the
						// previous arrays.
						ofRich1 = new char[vstr.Length * 2];
						ofRich2 = new char[vstr.Length];
						for (int i = 0; i < vstr.Length; i++)
						{
							ofRich1[2 * i] = char2D[0, i];
							ofRich1[2 * i + 1] = Convert.ToChar("\r");
							// 全角半角変換文字検査
							for (intI = 0; intI < Zen1R.Length; intI++)
							{
								if (char2D[0, i] == Zen1R[intI])
								{
									ofRich1[2 * i] = Convert.ToChar("　");
								}
							}
						}
						for (int i = 0; i < vstr.Length; i++)
						{
							// ofRich2 starts as full-width spaces so that only matched characters
							// show in the second layer; if several Zen1R entries match, the last
							// one's Zen2R character is kept.
							ofRich2[i] = Convert.ToChar("　");
							// 全角半角変換文字検査
							for (intI = 0; intI < Zen1R.Length; intI++)
							{
								if (char2D[0, i] == Zen1R[intI])
								{
									ofRich2[i] = Zen2R[intI];
								}
							}
						}
						// Both layers are drawn with mode 5, the first with 1 and the second with
						// 3, and both use the same shared rectangle.
						RenTextMacro(new string(ofRich1), 5, 1);
						RenTextMacro(new string(ofRich2), 5, 3);
						c1PrintDocument1.Generate();
						c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = po3;
						flex.Focus();
						flex.Row = flex.Row + 1;
						flex.Col = 3;
						// C1alignment is set back to 0 only after a completed vertical step.
						C1alignment = 0;
					}
					break;
				// Works like the 縦一行 case, except that both layers are passed mode 6 instead of 5.
				case "縦一行下揃":
					if (Convert.ToString(flex[flex.Row, 8]) == "")
					{
						execFlag = false;
						return;
					}
					gridToFont(Convert.ToString(flex[flex.Row, 8]));
					if (Convert.ToString(flex[flex.Row, 10]) == "")
					{
						execFlag = false;
						return;
					}
					gridToChar(Convert.ToString(flex[flex.Row, 10]));
					if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
					{
						execFlag = false;
						return;
					}
					RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
					RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
					RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
					RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
					PointF po4 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
					RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
					RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
					richDialog dlg3 = new richDialog();
					Point fp3 = new Point();
					fp3.X = Location.X + 389;
					fp3.Y = Location.Y + 7;
					dlg3.LP = fp3;
					dlg3.imm = ImeMode.On;
					dlg3.richStyle = 1;
					dlg3.question = Convert.ToString(flex[flex.Row, 7]);
					if (dlg3.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
						if (dlg3.rtfMacroText.Trim() == "")
						{
							execFlag = false;
							flex.Row = flex.Row + 1;
							return;
						}
						string vstr = dlg3.rtfMacroText.Trim();
						int charLen = vstr.Length;
						char[,] char2D = new char[1, charLen];
						int intI;
						// 文字と縦書きを合わせるセグメントビット配列
						for (intI = 0; intI < charLen; intI++) char2D[0, intI] = Convert.ToChar("　");
						// 全角半角変換文字を2D配列に取り込む
						for (intI = 0; intI < charLen; intI++) char2D[0, intI] = Convert.ToChar(hanToZen(vstr).Substring(intI, 1));
						ofRich1 = new char[vstr.Length * 2];
						ofRich2 = new char[vstr.Length];
						for (int i = 0; i < vstr.Length; i++)
						{
							ofRich1[2 * i] = char2D[0, i];
							ofRich1[2 * i + 1] = Convert.ToChar("\r");
							// 全角半角変換文字検査
							for (intI = 0; intI < Zen1R.Length; intI++)
							{
								if (char2D[0, i] == Zen1R[intI])
								{
									ofRich1[2 * i] = Convert.ToChar("　");
								}
							}
						}
						for (int i = 0; i < vstr.Length; i++)
						{
							ofRich2[i] = Convert.ToChar("　");
							// 全角半角変換文字検査
							for (intI = 0; intI < Zen1R.Length; intI++)
							{
								if (char2D[0, i] == Zen1R[intI])
								{
									ofRich2[i] = Zen2R[intI];
								}
							}
						}
						RenTextMacro(new string(ofRich1), 6, 1);
						RenTextMacro(new string(ofRich2), 6, 3);
						c1PrintDocument1.Generate();
						c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = po4;
						flex.Focus();
						flex.Row = flex.Row + 1;
						flex.Col = 3;
						C1alignment = 0;
					}
					break;
				case "文字列右":
					if (Convert.ToString(flex[flex.Row, 8]) == "")
					{
						execFlag = false;
						return;
					}
					gridToFont(Convert.ToString(flex[flex.Row, 8]));
					if (Convert.ToString(flex[flex.Row, 10]) == "")
					{
						execFlag = false;
						return;
					}
					gridToChar(Convert.ToString(flex[flex.Row, 10]));
					if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
					{
						execFlag = false;
						return;
					}
					RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
					RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
					RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
					RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
					PointF po5 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
					RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
					RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
					richDialog dlg5 = new richDialog();
					Point fp5 = new Point();
					fp5.X = Location.X + 389;
					fp5.Y = Location.Y + 7;
					dlg5.LP = fp5;
					// The IME setting here goes to the form's richTextBox1, not to dlg5.
					richTextBox1.ImeMode = ImeMode.NoControl;
					dlg5.question = Convert.ToString(flex[flex.Row, 7]);
					dlg5.richStyle = 0;
					if (dlg5.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
						if (dlg5.rtfMacroText.Trim() == "")
						{
							execFlag = false;
							flex.Row = flex.Row + 1;
							return;
						}
						execStr = dlg5.rtfMacroText;
						RenTextMacro(dlg5.rtfMacroText, 2, 0);
						c1PrintDocument1.Generate();
						c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = po5;
						flex.Focus();
						flex.Row = flex.Row + 1;
						flex.Col = 3;
					}
					break;
				case "均等文字左":
					if (Convert.ToString(flex[flex.Row, 8]) == "")
					{
						execFlag = false;
						return;
					}
					gridToFont(Convert.ToString(flex[flex.Row, 8]));
					if (Convert.ToString(flex[flex.Row, 10]) == "")
					{
						execFlag = false;
						return;
					}
					gridToChar(Convert.ToString(flex[flex.Row, 10]));
					if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
					{
						execFlag = false;
						return;
					}
					// Column 2 holds the padding spec split on apostrophes: "'*'10" splits into
					// "", "*" and "10", giving fill "*" and a length of 10. Fewer than three
					// parts, or an empty fill or length, ends the step.
					if (Convert.ToString(flex[flex.Row, 2]).Trim() == "")
					{
						execFlag = false;
						return;
					}
					string M1tmp1 = Convert.ToString(flex[flex.Row,2]).Trim();
					string[] M1tmpAry1;
					M1tmpAry1 = M1tmp1.Split( Convert.ToChar( "'" ) );
					if ((M1tmpAry1.Length < 3) || (M1tmpAry1[2] == "") || (M1tmpAry1[1] == ""))
					{
						execFlag = false;
						return;
					}
					M1fillChar = M1tmpAry1[1];
					// Convert.ToByte throws for text that is not a whole number from 0 to 255, and
					// this method has no handler for it here.
					M1numEvenText = Convert.ToByte( M1tmpAry1[2] );
					dlg5 = new richDialog();
					dlg5.question = Convert.ToString(flex[flex.Row, 7]);
					dlg5.richStyle = 1;
					fp5 = new Point();
					fp5.X = Location.X + 389;
					fp5.Y = Location.Y + 7;
					dlg5.LP = fp5;
					// The IME is turned off for the four ASCII fill characters and on for any
					// other fill.
					if ((M1fillChar == " ") || (M1fillChar == "*") || (M1fillChar == "-") || (M1fillChar == "_"))
					{
						dlg5.imm = ImeMode.Off;
					}
					else
					{
						dlg5.imm = ImeMode.On;
					}
					if (dlg5.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
						if (dlg5.rtfMacroText.Trim() == "")
						{
							execFlag = false;
							flex.Row = flex.Row + 1;
							return;
						}
						// Pads on the right to the fixed length, then cuts to it: "ABC" with "*"
						// and 6 gives "ABC***", and a 9-character input keeps its first 6.
						// Convert.ToChar needs the fill to be exactly one character.
						string vstrEven = dlg5.rtfMacroText.Trim().PadRight(M1numEvenText, Convert.ToChar(M1fillChar));
						vstrEven = vstrEven.Substring(0, M1numEvenText);
						execStr = dlg5.rtfMacroText;
						// In the padded-text cases the coordinates are read only after the dialog
						// closes, just before RenEvenTextMacro uses them.
						RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
						RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
						RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
						RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
						RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
						RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
                        RenEvenTextMacro(vstrEven);

						// The scroll position is captured after the item is added but before
						// Generate, and restored after it.
						PointF po6 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
						c1PrintDocument1.Generate();
						c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = po6;
						flex.Focus();
						flex.Row = flex.Row + 1;
						flex.Col = 3;
					}
					break;
				case "均等文字右":
					if (Convert.ToString(flex[flex.Row, 8]) == "")
					{
						execFlag = false;
						return;
					}
					gridToFont(Convert.ToString(flex[flex.Row, 8]));
					if (Convert.ToString(flex[flex.Row, 10]) == "")
					{
						execFlag = false;
						return;
					}
					gridToChar(Convert.ToString(flex[flex.Row, 10]));
					if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
					{
						execFlag = false;
						return;
					}
					if (Convert.ToString(flex[flex.Row, 2]).Trim() == "")
					{
						execFlag = false;
						return;
					}
					string M1tmp3 = Convert.ToString(flex[flex.Row,2]).Trim();
					string[] M1tmpAry3;
					M1tmpAry3 = M1tmp3.Split( Convert.ToChar( "'" ) );
					if ((M1tmpAry3.Length < 3) || (M1tmpAry3[2] == "") || (M1tmpAry3[1] == ""))
					{
						execFlag = false;
						return;
					}
					M1fillChar = M1tmpAry3[1];
					M1numEvenText = Convert.ToByte( M1tmpAry3[2] );
					dlg5 = new richDialog();
					dlg5.question = Convert.ToString(flex[flex.Row, 7]);
					dlg5.richStyle = 1;
					fp5 = new Point();
					fp5.X = Location.X + 389;
					fp5.Y = Location.Y + 7;
					dlg5.LP = fp5;
					if ((M1fillChar == " ") || (M1fillChar == "*") || (M1fillChar == "-") || (M1fillChar == "_"))
					{
						dlg5.imm = ImeMode.Off;
					}
					else
					{
						dlg5.imm = ImeMode.On;
					}
					if (dlg5.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
						if (dlg5.rtfMacroText.Trim() == "")
						{
							execFlag = false;
							flex.Row = flex.Row + 1;
							return;
						}
						// Pads on the left: "ABC" with "*" and 6 gives "***ABC". Text longer than
						// the length is not padded, and Substring keeps its leading characters.
						string vstrEven = dlg5.rtfMacroText.Trim().PadLeft(M1numEvenText, Convert.ToChar(M1fillChar));
						vstrEven = vstrEven.Substring(0, M1numEvenText);
						execStr = dlg5.rtfMacroText;
						RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
						RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
						RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
						RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
						RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
						RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
						RenEvenTextMacro(vstrEven);
						
						PointF po7 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
						c1PrintDocument1.Generate();
						c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = po7;
						flex.Focus();
						flex.Row = flex.Row + 1;
						flex.Col = 3;
					}
					break;
				// Rich text uses no font, character or line columns; only the position and the
				// prompt come from the row.
				case "リッチテキスト":    // 範囲内
					if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
					{
						execFlag = false;
						return;
					}
					RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
					RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
					RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
					RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
					PointF po8;
					RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
					RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
					richDialog dlg8 = new richDialog();
					Point fp8 = new Point();
					fp8.X = Location.X + 389;
					fp8.Y = Location.Y + 7;
					dlg8.LP = fp8;
					// The IME follows C1Japanese, and richStyle 2 selects the rich-text dialog
					// mode; the result goes to RenRichText instead of RenTextMacro.
					if (C1Japanese) dlg8.imm = ImeMode.On;
					else dlg8.imm = ImeMode.Off;
					dlg8.question = Convert.ToString(flex[flex.Row, 7]);
					dlg8.richStyle = 2;
					if (dlg8.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
						if (dlg8.rtfMacroText.Trim() == "")
						{
							execFlag = false;
							flex.Row = flex.Row + 1;
							return;
						}
						execStr = dlg8.rtfMacroText;
						RenRichText(dlg8.rtfMacroText);
						PointF po9 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
						c1PrintDocument1.Generate();
						c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = po9;
						flex.Focus();
						flex.Row = flex.Row + 1;
						flex.Col = 3;
					}
					break;
				case "クリップ画像":
					// Without an image on the clipboard, the step shows a message and moves to the
					// next row before any column is checked.
					if (!Clipboard.ContainsImage())
					{
						MessageBox.Show("ClipBoard にイメージデータが存在しません。");
						execFlag = false;
						flex.Row = flex.Row + 1;
						return;
					}
					if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
					{
						execFlag = false;
						return;
					}
					RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
					RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
					RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
					RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
					RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
					RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
					// The image is added at once with no confirmation prompt, and is stretched to
					// the rectangle from columns 3 to 6.
					RenderImage p1 = new RenderImage();
					Bitmap bmpi = (Bitmap)Clipboard.GetImage();
					// The clipboard bitmap goes through OutImage before it is assigned to the
					// render object.
					p1.Image = OutImage(bmpi);
					p1.X = RenderX;
					p1.Y = RenderY;
					p1.Height = RenderHeight;
					p1.Width = RenderWidth;
					c1PrintDocument1.Body.Children.Add(p1);
					// renderType names the added item, and RenderNumAdd is given that name after
					// the item is added.
					renderType = "画像フィルタ範囲";
					RenderNumAdd(renderType);
					po8 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
					c1PrintDocument1.Generate();
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = po8;
					flex.Focus();
					flex.Row = flex.Row + 1;
					flex.Col = 3;
					break;
				case "チェックＭｋ":
					// Column 7 is the question; No skips to the next row without adding a mark.
					DialogResult dlgb = MessageBox.Show(Convert.ToString(flex[flex.Row, 7]), "チェックマーク", MessageBoxButtons.YesNo);
					if (dlgb == DialogResult.No)
					{
						execFlag = false;
						flex.Row = flex.Row + 1;
						return;
					}
					RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
					RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
					// The mark always gets a 10mm by 10mm box from the column 3 and 4 corner;
					// columns 5 and 6 are overwritten, not read.
					RenderX2 = Convert.ToString(RenderX.Value + 10) + "mm";
					RenderY2 = Convert.ToString(RenderY.Value + 10) + "mm";
					RenderWidth = "10mm";
					RenderHeight = "10mm";
					RenderText ct1 = new RenderText();
					// The first character of column 2 picks the mark: its position in "xレo*○" plus
					// 1, giving 1 to 5, or 0 for a character not in the list. An empty column 2
					// makes Substring throw, and the step returns.
					try { M1checkmark = ("xレo*○".IndexOf(Convert.ToString(flex[flex.Row, 2]).Substring(0, 1)) + 1); }
					catch { execFlag = false; return; }
					// フォント情報
					string M1tmpC1 = Convert.ToString(flex[flex.Row, 2]);
					string[] strAry1;
					// Column 2 reads as "mark,size". For example, "レ,12" gives mark 2 at 12
					// points. The part after the comma must parse as a number. A mark not in the
					// list or a missing size leaves the step where it is.
					strAry1 = M1tmpC1.Split(new Char[] { ',' });
					if (M1checkmark == 0 || strAry1.Length < 2)
					{
						execFlag = false;
						return;
					}
					// Convert.ToSingle throws for a size that is not a number, and nothing here
					// catches it.
					float M1fsize = Convert.ToSingle(strAry1[1]);
					Font myFont;
					// Cases 1 and 2 give the text a Wingdings 2 font; cases 3 to 5 set only the
					// style's size and bold flag.
					switch (M1checkmark)
					{
						//  1:×,2:レ,3:○,4:＊,5:●
						case 1:
							myFont = new Font("Wingdings 2", M1fsize, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1)));
							ct1.Style.Font = myFont;
							ct1.Text = "O";
							break;
						case 2:
							myFont = new Font("Wingdings 2", M1fsize, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1)));
							ct1.Style.Font = myFont;
							ct1.Text = "P";
							break;
						case 3:
							myFont = new Font("MS ゴシック", M1fsize, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1)));
							ct1.Style.FontSize = M1fsize;
							ct1.Style.FontBold = true;
							ct1.Text = "o";
							break;
						case 4:
							myFont = new Font("MS ゴシック", M1fsize, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1)));
							ct1.Style.FontSize = M1fsize;
							ct1.Style.FontBold = true;
							ct1.Text = "*";
							break;
						case 5:
							myFont = new Font("MS ゴシック", M1fsize, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1)));
							ct1.Style.FontSize = M1fsize;
							ct1.Style.FontBold = true;
							ct1.Text = "O";
							break;
					}
					ct1.X = RenderX;
					ct1.Y = RenderY;
					ct1.Width = RenderWidth;
					ct1.Height = RenderHeight;
					c1PrintDocument1.Body.Children.Add(ct1);
					// The renderType label is chosen from the same mark number, so it matches the
					// glyph added above.
					switch (M1checkmark)
					{
						case 1:
							renderType = "チェック　　　ｘ";
							break;
						case 2:
							renderType = "チェック　　　レ";
							break;
						case 3:
							renderType = "チェック　　　ｏ";
							break;
						case 4:
							renderType = "チェック　　　＊";
							break;
						case 5:
							renderType = "チェック　　　O";
							break;
					}
					RenderNumAdd(renderType);
					PointF po9a = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
					c1PrintDocument1.Generate();
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = po9a;
					flex.Focus();
					flex.Row = flex.Row + 1;
					flex.Col = 3;
					break;
				case "直線":
					// gridToLine parses column 9 before the LineDef is built from M1lfWidth,
					// M1lfColor and M1lfDashStyle, so this order must hold.
					if (Convert.ToString(flex[flex.Row, 9]) == "")
					{
						execFlag = false;
						return;
					}
					gridToLine(Convert.ToString(flex[flex.Row, 9]));
					if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
					{
						execFlag = false;
						return;
					}
					RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
					RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
					RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
					RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
					RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
					RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
					DialogResult dlgC1 = MessageBox.Show(Convert.ToString(flex[flex.Row, 7]), "直線", MessageBoxButtons.YesNo);
					if (dlgC1 == DialogResult.No)
					{
						execFlag = false;
						flex.Row = flex.Row + 1;
						return;
					}
					LineDef lineDef = new LineDef(M1lfWidth, M1lfColor, M1lfDashStyle);
					// The line runs from the first corner to the second exactly as given, so
					// unlike width and height its direction depends on the corner order.
					RenderLine rLine1 = new RenderLine(RenderX, RenderY, RenderX2, RenderY2, lineDef);
					c1PrintDocument1.Body.Children.Add(rLine1);
					renderType = "直線　　　　　　";
					RenderNumAdd(renderType);
					PointF po10 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
					c1PrintDocument1.Generate();
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = po10;
					flex.Focus();
					flex.Row = flex.Row + 1;
					flex.Col = 3;
					break;
				case "矩形":
					// The rectangle case reads its line style from column 9 the same way as the
					// line case, and M1Radius chooses its shape below.
					if (Convert.ToString(flex[flex.Row, 9]) == "")
					{
						execFlag = false;
						return;
					}
					gridToLine(Convert.ToString(flex[flex.Row, 9]));
					if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
					{
						execFlag = false;
						return;
					}
					RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
					RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
					RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
					RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
					RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
					RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
					DialogResult dlgB1 = MessageBox.Show(Convert.ToString(flex[flex.Row, 7]), "矩形", MessageBoxButtons.YesNo);
					if (dlgB1 == DialogResult.No)
					{
						execFlag = false;
						flex.Row = flex.Row + 1;
						return;
					}
					// Only the exact text "0mm" selects a plain rectangle. Any other M1Radius
					// value draws a rounded one, using M1Radius for both ellipse axes.
					if (M1Radius == "0mm")
					{
						RenderRectangle rRect1 = new RenderRectangle();
						rRect1.X = RenderX;
						rRect1.Y = RenderY;
						rRect1.Width = RenderWidth;
						rRect1.Height = RenderHeight;
						rRect1.Style.ShapeLine = new LineDef(M1lfWidth, M1lfColor, M1lfDashStyle);
						// A transparent fill means only the outline is drawn, so anything already
						// under the rectangle stays visible.
						rRect1.Style.ShapeFillColor = System.Drawing.Color.Transparent;
						c1PrintDocument1.Body.Children.Add(rRect1);
						renderType = "矩形　　　　　　";
						RenderNumAdd(renderType);
					}
					else
					{
						RenderRoundRectangle rRect1 = new RenderRoundRectangle();
						rRect1.X = RenderX;
						rRect1.Y = RenderY;
						rRect1.Width = RenderWidth;
						rRect1.Height = RenderHeight;
						rRect1.Style.ShapeLine = new LineDef(M1lfWidth, M1lfColor, M1lfDashStyle);
						rRect1.Style.ShapeFillColor = System.Drawing.Color.Transparent;
						rRect1.RoundRectangle.EllipseHeight = M1Radius;
						rRect1.RoundRectangle.EllipseWidth = M1Radius;
						c1PrintDocument1.Body.Children.Add(rRect1);
						renderType = "角丸矩形　　　　";
						RenderNumAdd(renderType);
					}
					// Both rectangle kinds share this regenerate-and-restore step after
					// RenderNumAdd has recorded them.
					PointF po11 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
					c1PrintDocument1.Generate();
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = po11;
					flex.Focus();
					flex.Row = flex.Row + 1;
					flex.Col = 3;
					break;
				case "Excelレンジ":
					break;
				case "ExcelImage":
					break;
			}
			// Reached after every break, including a cancelled dialog; the row then stays
			// unchanged and focus moves to button33.
			execFlag = false;
			button33.Focus();
		}
		#endregion
	}
}
