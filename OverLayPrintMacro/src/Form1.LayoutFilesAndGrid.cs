/*
 * Manages a print layout: it saves and loads the layout as files that share one base name (.C1D
 * document, .C1L render list, .C1O and .C1W printer settings), clears it, prints it and pastes
 * clipboard images into it. It also copies form settings into rows of the flex grid and shows them
 * again when a cell is selected. listRender is kept index-aligned with
 * c1PrintDocument1.Body.Children: save writes it line by line, load refills it, and clear removes
 * entries at the same index as the children. Font, line and character settings are packed into
 * underscore-separated strings by fontToGrid, lineToGrid and charToGrid, and unpacked into the
 * M1-prefixed fields by gridToFont, gridToLine and gridToChar. Two printer settings are held in ps
 * and psr, and printing uses psr.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;  // for Dassh Style
using System.Drawing.Imaging;   // for image 複製
using C1.Win.C1FlexGrid;
using System.Reflection;
using GdiPlusLib;
using Microsoft.Win32;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using C1.C1Preview;
using C1.Win.C1Preview;
using System.IO;


namespace OverLayPrintMacro
{
	public partial class Form1: System.Windows.Forms.Form
	{
		private void btnRenderSave(object sender, System.EventArgs e)
		{
      // The document is saved first, then the sibling files; each name is the chosen path without
      // its extension plus a new one, so "plan.C1D" gives "plan.C1L", "plan.C1O" and "plan.C1W".
      System.Windows.Forms.SaveFileDialog svf = new System.Windows.Forms.SaveFileDialog();
      svf.InitialDirectory = Gdip.GetAppPath();

			svf.Filter = "C1D file (*.C1D) |*.C1D|All Files(*.*)|*.*";
			svf.Title = "手順セーブ";
			svf.FilterIndex = 1;
			svf.RestoreDirectory = true;   // 現在のフォルダを残す

			if (svf.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				c1PrintDocument1.Save(svf.FileName);
				String fileName = svf.FileName;
				String basePath = Path.ChangeExtension(fileName, null);
				String listFileName = basePath + ".C1L";

        // Code page 932 (Shift_JIS) must match the encoding the load reads with; the append flag
        // is false, so an older list file is overwritten, one entry per line.
        System.IO.StreamWriter myFile = new StreamWriter(listFileName, false, System.Text.Encoding.GetEncoding(932));
				for (int i=0;i<=listRender.Count-1; i++) {
					myFile.WriteLine(listRender[i]);
				}
				myFile.Close();

				MessageBox.Show("セーブしました。");

				numOfObjectL = c1PrintDocument1.Body.Children.Count;

				string prtSetWO = basePath + ".C1O";  // prt setting Owner
				// A null setting skips its file, and any existing file of that name is left as it
				// is.
				if (ps != null) {
					FileStream fs = new FileStream(prtSetWO, FileMode.Create);
					BinaryFormatter bf = new BinaryFormatter();

					// The stream is closed in finally before a serialization error propagates; the
					// .C1D and .C1L files are already written by then.
					try { bf.Serialize(fs, ps); }
					catch(SerializationException ee) {
						MessageBox.Show("エラーが発生しました(prtSetWO)　　" + ee.Message + "");
						throw;
					} finally {
						fs.Close();
					}
				}

				prtSetWO = basePath + ".C1W";  // prt setting Worker
				if (psr != null) {
					FileStream fs = new FileStream(prtSetWO, FileMode.Create);
					BinaryFormatter bf = new BinaryFormatter();

					try { bf.Serialize(fs, psr); }
					catch (SerializationException ee) {
						MessageBox.Show("エラーが発生しました(prtSet)　　" + ee.Message + "");
						throw;
					} finally {
						fs.Close();
					}
				}
			}
		}

		private void btnClearAll(object sender, System.EventArgs e)
		{
			// An empty document stops here without asking the user.
			if (c1PrintDocument1.Body.Children.Count==0) {
				MessageBox.Show("消去できるデータは有りません。");
				return;
			}

			DialogResult result2 = MessageBox.Show("データ全部消去しますか？", "データ消去", MessageBoxButtons.YesNo);

			if (result2 ==DialogResult.No) return;

			int n = c1PrintDocument1.Body.Children.Count;
			// Children are removed from last to first so the indices still to be removed stay
			// valid; listRender.RemoveAt uses the same index, so the list needs at least as many
			// entries as there are children.
			for (int i = n-1; i >= 0; i--) {
				c1PrintDocument1.Body.Children.RemoveAt(i);
				listRender.RemoveAt(i);
			}

			c1PrintDocument1.Reflow();

		}

		//unit を mm の数値表示　toRenderData
		private string UnitToRenderNum(Unit inUnit)
		{
		  string buf;

			// The raw Value is formatted with no unit conversion, using three integer digits and
			// one decimal, so 12.34 gives "012.3mm"; the mm suffix is right only if the value
			// already holds millimetres.
			Double re = inUnit.Value;   // mm の元データを取得
			buf = string.Format("{0:000.0}", re) + "mm";

			return buf;
		}


		//文字列の左から指定数を取り出して返す閲数
		private string toLeftString(string s, int count)
		{
			// Returns the first count characters, so ("ABCDE", 2) gives "AB" and a count of 0
			// gives an empty string.
			string buf;

			// Throws when count exceeds the string length.
			buf = s.Substring(0, count);

			return buf;
		}

		private void btnRenderLoad(object sender, System.EventArgs e)
		{
      System.Windows.Forms.OpenFileDialog ldf = new System.Windows.Forms.OpenFileDialog();
      ldf.InitialDirectory = Gdip.GetAppPath();
			ldf.Filter = "C1D file (*.C1D) |*.C1D|All Files(*.*)|*.*";
      ldf.Title = "手順ロード";
			ldf.FilterIndex = 1;
			ldf.RestoreDirectory = true;
			if (ldf.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				// The list file is checked before anything is replaced, so a layout without it
				// leaves the current work as it is.
				String listFile = Path.ChangeExtension(ldf.FileName, null) + ".C1L";
				if (!File.Exists(listFile)) {
					MessageBox.Show(listFile + " が有りません。");
					return;
				}
				// The current children and list are emptied before loading, so the loaded layout
				// replaces the old one rather than adding to it.
				c1PrintDocument1.Body.Children.Clear();
				listRender.Clear();
				c1PrintDocument1.Load(ldf.FileName);

				String fileName = ldf.FileName;
				String basePath = Path.ChangeExtension(fileName, null);
				String listFileName = basePath+".C1L";

        System.IO.StreamReader myFile = new StreamReader(listFileName, System.Text.Encoding.GetEncoding(932));
				// Peek returns -1 only at the end of the stream, so every line is appended,
				// including empty ones.
				while (myFile.Peek()>-1) {
					listRender.Add(myFile.ReadLine());
				}
				myFile.Close();

				String prtSetWO = basePath + ".C1O";
				if (System.IO.File.Exists(prtSetWO)) {
					FileStream fs = new FileStream(prtSetWO, FileMode.Open);
					BinaryFormatter bf = new BinaryFormatter();
					// Deserialize resolves the stored type through this binder.
					bf.Binder = new PrinterSettingsBinder();

					// ps is nulled before reading, so a failed read leaves it null and the error
					// is rethrown after the message; if the file is absent, ps keeps whatever it
					// held before the load.
					ps = null;
					try { ps=(PrinterSettings)bf.Deserialize(fs); }
					catch (SerializationException ee) {
						MessageBox.Show("エラーが発生しました(prtSetWO)　　"
							+ ee.Message + "");
						throw;
					}
					finally {
						fs.Close();
					}
				}

				prtSetWO = basePath + ".C1W";
				if (System.IO.File.Exists(prtSetWO)) {
					FileStream fs = new FileStream(prtSetWO, FileMode.Open);
					BinaryFormatter bf = new BinaryFormatter();
					bf.Binder = new PrinterSettingsBinder();

					psr = null;
					try {psr= (PrinterSettings)bf.Deserialize(fs); }
					catch (SerializationException ee) {
						MessageBox.Show("エラーが発生しました(prtSet)　　"
							+ ee.Message + "");
						throw;
					}
					finally {
						fs.Close();
					}
				}

				// setPrinterMax runs only after both settings have had their chance to load.
				setPrinterMax();
				MessageBox.Show("ロードしました。");

				c1PrintDocument1.Reflow();

				// After a load, numOfObjectL holds the loaded child count, the same value a save
				// records.
				numOfObjectL = c1PrintDocument1.Body.Children.Count;
			}
		}

    private bool SetWB(ref Bitmap bmp, double ikichi)
    {
      // ikichi is a fraction scaled to a byte threshold, so 0.8 gives 204.
      int Ikichi = (int)(ikichi * 255.0);
      // A 32bpp ARGB bitmap is swapped for the result of Gdip.F32to24; bmp is passed by ref, so
      // the caller receives the converted bitmap.
      if (bmp.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb) {
        bmp = Gdip.F32to24(bmp);
      }
      // Any other format that is not 24bpp returns false and leaves the bitmap untouched.
      if (bmp.PixelFormat != System.Drawing.Imaging.PixelFormat.Format24bppRgb) {
        return false;
      }
      int W = bmp.Width;
      int H = bmp.Height;

      BmpProc24 bmpr = new BmpProc24(bmp);	// spead up

      int idx;
      byte gray;
      for (int y = 0; y < H; y++) {
        for (int x = 0; x < W; x++) {
          //Get rgb
          idx = bmpr.IndexR(x, y);	// spead up

          // Luma weights are applied with idx taken as red and idx-1 and idx-2 as green and blue,
          // which follows the B,G,R byte order of 24bpp pixels; a pure red pixel gives 255*0.299 =
          // 76.2, truncated to 76.
          gray = (byte)(bmpr[idx] * 0.299 + bmpr[idx - 1] * 0.587 + bmpr[idx - 2] * 0.114);

          // 明るい部分（border値より大きい場合は白，そうでなければグレー)
          if ( gray > Ikichi) {
            bmpr[idx] = bmpr[idx-1] = bmpr[idx-2] = 255;   //白
          } else {
            bmpr[idx] = bmpr[idx - 1] = bmpr[idx - 2] = gray;
          }
        }
      }
      bmpr.Dispose();

      return true;
    }

		private byte setIkichi(byte s)
		{
		  byte btmp;

			// Uses >= against 255*th, unlike SetWB's strict >; with th at 0.8 the cut is 204, so
			// 204 becomes 255 and 203 is returned unchanged.
			btmp = 255;
			if (s >= 255 * th) {   // th は　float
				btmp = 255;
			} else {
				btmp = s;
			}

			return btmp;
		}

		//　フォームスキャナ開く
		private void buttonScanner_Click(object sender, System.EventArgs e)
		{
			scanner assItem = new scanner();
			// Show is modeless, so Form1 stays usable while the scanner form is open.
			assItem.Show();
		}

		// 印刷命令
		private void btnPrint(object sender, System.EventArgs e)
		{
			// With Shift held, only the printer dialog runs and psr takes the choice; nothing is
			// printed.
			if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) {
				printDialog1.PrinterSettings = psr;
				if (printDialog1.ShowDialog() != DialogResult.OK)return;	// キャンセルならリターン
				psr = printDialog1.PrinterSettings;
				return;
			}

			if (c1PrintDocument1.Body.Children.Count == 0) {
        return;
      }

			c1PrintDocument1.PageLayout.Overlay = null;

			// psr both seeds the dialog and receives its result, so the next print starts from the
			// last printer chosen.
			printDialog1.PrinterSettings = psr;
			if (printDialog1.ShowDialog() != DialogResult.OK)return;	// キャンセルならリターン
			psr = printDialog1.PrinterSettings;

			OutputRange pr = new OutputRange(1);
			c1PrintDocument1.Print(psr, pr, true);
		}

		//　相対文字サイズ変更不許可
		private void text2_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("この欄は変更出来ません");
		}

		// 文字サイズ変更不許可
		private void text1_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("この欄は変更出来ません");
		}

		//  単一行入力: 戻り値にテキストデータを返す
		private string inputAnswer(string qest, string mes, string def, System.Windows.Forms.ImeMode ime)
		{
			// The dialog is shown modally with the given IME mode; any result other than OK gives
			// "", so a cancel and an empty answer look the same to the caller.
			inputDialog input = new inputDialog();
			string ans;

			input.imm = ime;
			input.Text = mes;                 // 窓名
			input.labelstring = qest;         // 質問
			input.def = def;
			if (input.ShowDialog(this) == DialogResult.OK) {
				ans = input.answerstring;
			} else {
				ans = "";
			}
			input.Dispose();
			return ans;
		}

		private string inputAnswer(string qest, string mes, string def)
		{
			// Same as the overload above, with the IME turned off.
			string inp = "";

			inputDialog input = new inputDialog();

			input.imm = System.Windows.Forms.ImeMode.Off;
			input.Text = mes;                 // 窓名
			input.labelstring = qest;         // 質問
			input.def = def;
			if (input.ShowDialog(this) == DialogResult.OK) {
				inp = input.answerstring;
			} else {
				inp = "";
			}
			input.Dispose();
			return inp;
		}

		// richBox をクリアして表示を再構成
		private void btnRichBoxClear(object sender, System.EventArgs e)
		{
			richTextBox1.Clear();

			// The preview scroll position is saved before Generate and restored afterwards, so the
			// view stays where the user left it.
			PointF previewPos = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

			c1PrintDocument1.PageLayout.Overlay = null;   // overlay をクリアしないと古いレンダが残るのかな
			c1PrintDocument1.Generate();

			c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = previewPos;
		}

		//　クリップボードから貼り付け。shift キーでスクリーンキャプチャ
		private void btnFromClipPart(object sender, System.EventArgs e)
		{

		  // With Shift held, this form is hidden while formClip runs modally, and the method then
		  // carries on to the clipboard check, so whatever formClip leaves on the clipboard is
		  // pasted in the same click.
		  if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) {
				this.Hide();
				formClip assItem = new formClip();
				assItem.ShowDialog();
				this.Show();
      }

			if (!Clipboard.ContainsImage()) {
				MessageBox.Show("ClipBoard にイメージデータが存在しません。");
				return;
			}

			// クリップボードの画像をレンダイメージに設定
			RenderImage renderImage1 = new RenderImage();
			Bitmap bt = (Bitmap)Clipboard.GetImage();

			renderImage1.Image = OutImage(bt);

			// The image takes its position and size from the form's RenderX, RenderY, RenderWidth
			// and RenderHeight fields.
			renderImage1.X = this.RenderX;
			renderImage1.Y = this.RenderY;
			renderImage1.Height = this.RenderHeight;
			renderImage1.Width = this.RenderWidth;

			this.DialogResult = MessageBox.Show("下絵ですか？", "下絵？", MessageBoxButtons.YesNo);
			// A watermark is not added to Body.Children or to listRender; a body image is added to
			// both, through RenderNumAdd, which keeps the two in step.
			if (this.DialogResult == DialogResult.Yes) {
				c1PrintDocument1.PageLayout.Watermark = renderImage1;
			} else {
				c1PrintDocument1.Body.Children.Add(renderImage1);
        renderType = "画像フィルタ全面";
        RenderNumAdd(renderType);
      }

			// generate 再現
			PointF previewPos = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
			c1PrintDocument1.Generate();
			c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = previewPos;

			// The clipboard is cleared after Generate, so a second click reports that there is no
			// image unless a new one has been copied.
			bt.Dispose();
			Clipboard.Clear();
		}

		private int pagePos(int pageNumber)
		{
      int n = 0;

			// Page 0 returns 0 without searching.
			if (pageNumber == 0) {
				n = 0;
				return n;
			}

			for (int i = 0; i < listRender.Count; i++) {
				// The page is formatted with two digits, so page 3 searches for "Page03"; if
				// nothing matches, the result is also 0.
				if (listRender[i].Contains("Page" + string.Format("{0:00}", pageNumber))) {
					n = i;
					break;
				}
			}
			return n;
		}


		// 頁からプレビュー位置を逆算
		private float previewPos(int p)
		{
      // The mapping is linear: page 1 gives -8 and page 3 gives -8 - 2272 = -2280.
      float fRet = -8 - 1136 * (p - 1);
			return fRet;
    }


		// font 設定を String に keep
		private string charToGrid()
		{
			string buf;

			// gridToChar reads the first and third parts with Convert.ToInt32, so they must be
			// whole numbers.
			buf = C1lineSpacing + "_" + (string)C1charSpacing + "_" + C1charWidth;

			return buf;
		}

		//  Line 設定を String に keep
		private string lineToGrid()
		{
			string buf;

			// Alpha is not stored, so gridToLine rebuilds an opaque colour; the dash text from
			// mesOfDashStyle must be one that dashStylefromDash accepts.
			buf = (string)C1lfWidth + "_"
				+ Convert.ToString(C1lfColor.R) + ","
				+ Convert.ToString(C1lfColor.G) + ","
				+ Convert.ToString(C1lfColor.B) + "_"
				+ mesOfDashStyle(C1lfDashStyle) + "_"
				+ (string)C1Radius;

			return buf;
		}

		//  Grid 上の Line 設定 String を配列に代入
		private void gridToLine(string jj)
		{
      string s1 = jj;
      string[] ss1;
			string[] cc;

      // An underscore inside a field would shift every later part; fewer than four parts or three
      // colour numbers throws.
      ss1 = s1.Split('_');

      M1lfWidth = ss1[0];

      string s2 = ss1[1];
      cc = s2.Split(',');

      M1lfColor = Color.FromArgb(Convert.ToInt32(cc[0]), Convert.ToInt32(cc[1]), Convert.ToInt32(cc[2]));

      M1lfDashStyle = dashStylefromDash(ss1[2]);

      M1Radius = ss1[3];
    }

		//  Grid 上の char 設定 String を配列に代入
		private void gridToChar(string jj)
		{
      string s1 = jj;
      // Expects the three parts written by charToGrid; a non-integer first or third part throws
      // FormatException.
      string[] ss1 = s1.Split('_');

      M1lineSpacing = Convert.ToInt32(ss1[0]);
      M1charSpacing = ss1[1];
      M1charWidth = Convert.ToInt32(ss1[2]);
    }

		// tekst3 の左欄に表示する線情報を作所
		private string gridLineToText3(string jj)
		{
			string buf;

			// An empty cell gives empty text, since Split would not yield enough parts for the
			// indexing below.
			if (jj == "") return "";

			string s1 = jj;
			string[] s12;

			s12 = s1.Split('_');

			string s2 = s12[1];
			string[] cc = s2.Split(',');

			buf = "線幅:" + s12[0]
				+ " 線色:" + cc[0] + "," + cc[1] + "," + cc[2]
				+ " 線種:" + s12[2]
				+ " 角半径:" + s12[3];

			return buf;
		}

		// tekst3 の左欄に表示する文字間隔行間情報を作所
		private string gridCharToText3(string jj)
		{
			string buf;

			if (jj == "") return "";

			string s1 = jj;
			string[] s12;

			s12 = s1.Split('_');

			// The parts follow charToGrid's order: line spacing, character spacing, character
			// width.
			buf = "行間:" + s12[0] + "% 文字間:" + s12[1]
			    + " 文字幅:" + s12[2] + "%";

			return buf;
		}

		//  font 設定を String に keep
		private string fontToGrid()
		{
			string buf;
			string underline;
			string strikeout;
			string bold, italic;

			// A clear flag is written as two spaces rather than an empty string, so the string
			// always has seven parts; bold alone gives "name_10.5_0,0,0_BL_  _  _  ".
			if (C1fontBold) {bold = "BL";} else {bold = "  ";}
			if (C1fontItalic) {italic = "IT";} else {italic = "  ";}
			if (C1fontUnderline) {underline = "UL";} else {underline = "  ";}
			if (C1fontStrikeout) {strikeout = "SO";} else {strikeout = "  ";}

			// The size is written with ToString and read back with Convert.ToSingle, both in the
			// current culture.
			buf = C1fontName + "_" + C1fontSize.ToString() + "_"
				+ Convert.ToString(C1fontColor.R) + ","
				+ Convert.ToString(C1fontColor.G) + ","
				+ Convert.ToString(C1fontColor.B) + "_"
				+ bold + "_" + italic + "_" + underline + "_" + strikeout;

			return buf;
		}

		//  Grid 上の font 設定 String を配列に代入
		private void gridToFont(string jj)
		{
			string[] rr;
			string[] cc;

      string jk = jj;
      rr = jk.Split('_');

      M1fontName = rr[0];
      M1fontSize = Convert.ToSingle(rr[1]);

      string s = rr[2];
      cc = s.Split(',');
      M1fontColor = Color.FromArgb(Convert.ToInt32(cc[0]), Convert.ToInt32(cc[1]), Convert.ToInt32(cc[2]));
      // Trim turns the two-space placeholder into "", so any non-blank code counts as true.
      if (rr[3].Trim() == "") { M1fontBold = false; } else { M1fontBold = true; }
      if (rr[4].Trim() == "") { M1fontItalic = false; } else { M1fontItalic = true; }
      if (rr[5].Trim() == "") { M1fontUnderline = false; } else { M1fontUnderline = true; }
      if (rr[6].Trim() == "") { M1fontStrikeout = false; } else { M1fontStrikeout = true; }
    }

		// tekst3 の左欄に表示する font 情報を作所
		private string gridFontToText3(string jj)
		{
			string buf;

			if (jj == "") return "";

			string[] rr = jj.Split('_');
			buf = rr[0] + " " + rr[1] + "Pt 色:" + rr[2]
				+ " 太字:" + toTrueFalse(Convert.ToString(rr[3]))
				+ " 斜:" + toTrueFalse(Convert.ToString(rr[4]))
				+ " 下線:" + toTrueFalse(Convert.ToString(rr[5]))
				+ " 取消:" + toTrueFalse(Convert.ToString(rr[6]));

			return buf;
		}

		// 別々に Grid に置いていある行の write
		private void btnCopyToGrid(object sender, System.EventArgs e)
		{
			// Both paths write columns 3 to 6 of the current row and then advance flex.Row, so
			// repeated clicks fill consecutive rows.
			if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) {
				DialogResult result2 = MessageBox.Show(Convert.ToString(flex.Row) + " 行目に座標データのみ移します。",
					"確認", MessageBoxButtons.OKCancel);
				if (result2 == DialogResult.Cancel) return;

				flex[flex.Row, 3] = (decimal)RenderX.Value;
				flex[flex.Row, 4] = (decimal)RenderY.Value;
				flex[flex.Row, 5] = (decimal)RenderX2.Value;
				flex[flex.Row, 6] = (decimal)RenderY2.Value;
				flex.Row++;
				return;
			}

			DialogResult result3 = MessageBox.Show(Convert.ToString(flex.Row) + " 行目に座標、フォント等のデータを移します。",
				"確認", MessageBoxButtons.OKCancel);
			if (result3 == DialogResult.Cancel) return;

			flex[flex.Row, 3] = (decimal)RenderX.Value;
			flex[flex.Row, 4] = (decimal)RenderY.Value;
			flex[flex.Row, 5] = (decimal)RenderX2.Value;
			flex[flex.Row, 6] = (decimal)RenderY2.Value;

			// Column 2 depends on the type in column 1: even-spaced text stores the fill character
			// in quotes followed by the count, so fill X with count 5 gives "'X'5".
			if (Convert.ToString(flex[flex.Row, 1]) == "均等文字左" || Convert.ToString(flex[flex.Row, 1]) == "均等文字右") {
				flex[flex.Row, 2] = "'" + C1fillChar + "'" + Convert.ToString(C1numEvenText);
			} else if (Convert.ToString(flex[flex.Row, 1]) == "チェックＭｋ"){
					// C1checkmark picks one of five characters, from 1 to 5; C1checkmark 2 gives
					// "レ", followed by a comma and the size, and a value outside 1 to 5 throws.
					flex[flex.Row, 2] = "xレo*○".Substring(C1checkmark-1, 1) + "," + Convert.ToString(C1CheckPt);
			} else {
				flex[flex.Row, 2] = "";
			}
			// These packed strings are what flex_RowColChange later turns into readable text in
			// textBox3.
			flex[flex.Row, 8] = fontToGrid();
			flex[flex.Row, 9] = lineToGrid();
			flex[flex.Row, 10] = charToGrid();

			flex.Row++;
		}

		// マクロのクリア
		private void btnGridClear(object sender, System.EventArgs e)
		{
			DialogResult result2 = MessageBox.Show("マクロ消去しますか？", "マクロデータ消去", MessageBoxButtons.YesNo);
			if (result2==DialogResult.No) return;

			// Clearing content also empties the header row, so row 0's captions are written back.
			flex.Clear(ClearFlags.Content);
			flex[0, 1] = "タイプ";
			flex[0, 2] = "均等字数";
			flex[0, 3] = "左上X";
			flex[0, 4] = "左上Y";
			flex[0, 5] = "右下X";
			flex[0, 6] = "右下Y";
			flex[0, 7] = "質問";
			flex[0, 8] = "フォント";
			flex[0, 9] = "線スタイル";
			flex[0, 10] = "行間字間字幅";
			flex[0, 11] = "内容";
		}

		//	salvage data from grid
		private void flex_RowColChange(object sender, System.EventArgs e)
		{
			// Columns other than 7 to 10 leave textBox3 showing its previous text.
			switch (flex.Col) {
				// 文字列情報を操作
				case 7:
					textBox3.Text = Convert.ToString(flex[flex.Row, 7]);
					break;

				//font 情報を操作
				case 8:
					textBox3.Text = gridFontToText3(Convert.ToString(flex[flex.Row, 8]));
					break;

				//線情報を操作
				case 9:
					textBox3.Text = gridLineToText3(Convert.ToString(flex[flex.Row, 9]));
					break;
				case 10:
					textBox3.Text = gridCharToText3(Convert.ToString(flex[flex.Row, 10]));
					break;
			}

			// Row 0 is the header row, so textBox4 is blanked there.
			if (flex.Row > 0) textBox4.Text = Convert.ToString(flex.Row) + " 行"; else textBox4.Text = "";
		}

	}
}
