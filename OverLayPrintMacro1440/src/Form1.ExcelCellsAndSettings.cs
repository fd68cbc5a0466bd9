/*
 * Partial Form1 members that read cell references written as c(...) into the editor and drive the
 * text, overlay and settings buttons of the overlay print form. getRangeObj opens the workbook
 * through Excel automation and copies a sheet range to the clipboard. Depending on excelImageflag,
 * the range is then pasted into richTextBox1 as RTF or captured as a bitmap in excelImage.
 * cellString, cellStringN and cellSet3 instead read or write single cells of the C1Excel workbook
 * wb. Toolbar handlers restyle the selection in richTextBox1, while preview handlers build C1
 * render objects from the shared C1* and Render* fields and regenerate c1PrintDocument1. Dialog
 * handlers copy fields into a dialog, copy them back on OK and refresh a button caption.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.IO;

using System.Windows.Forms;
using C1.C1Preview;
using System.Drawing.Text;
using C1.C1Excel;
using C1.Win.C1Preview;

using Excel=Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;


using ReachPara = System.Windows.Documents.Paragraph;
using ReachFlowDoc = System.Windows.Documents.FlowDocument;
using ReachText=System.Windows.Documents.Run;
using ReachPrintDoc = System.Windows.Documents.IDocumentPaginatorSource;
using ReachTable=System.Windows.Documents.Table;
using ReachListItem=System.Windows.Documents.ListItem;
using ReachList=System.Windows.Documents.List;
using ReachTableCell = System.Windows.Documents.TableCell;
using ReachTableRow = System.Windows.Documents.TableRow;
using ReachTableRowGroup = System.Windows.Documents.TableRowGroup;

using OpenCvSharp;
using System.Management;

namespace OverLayPrintMacro1440{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Expects a range written as c(Sheet,From-To) and returns "Excel Range" after an RTF
        /// paste, "ExcelImage" after a bitmap capture, or "" on any rejected input or failure. For
        /// example, c(Sheet1,B2-C14) is cut to "Sheet1,B2-C14" and then split into the sheet Sheet1
        /// and the corners B2 and C14.
        /// </summary>
        private string getRangeObj( string cellvalue ){
                                ///値がない場合

            if(!cellvalue.Contains("-"))return "";
                                ///冒頭は
            if(!cellvalue.StartsWith("c(")){
                return "";
            }
                                ///終わりは
            if(!cellvalue.EndsWith(")")){
                return "";
            }
                                ///括弧数をカウント
            int startCount = cellvalue.IndexOf("c(");
            if(startCount ==-1)return "";
            string cellval;
            try{
                                ///指定された値を抜き出す
                cellval = cellvalue.Substring(2,cellvalue.IndexOf(")")-cellvalue.IndexOf("(")-1);
            } catch {
                MessageBox.Show("エクセルのセルの指定が違います。");
                return "";
            }

            #region 値の取得
			string [] cellSection,cellColRow;

            // cellSection[0] is the sheet name and cellSection[1] is the range. Input with no
            // comma makes cellSection[1] throw inside the try below, which ends in the same
            // message-and-close path.
            cellSection = cellval.Split(new char[]{','});
			                       //■Excel.ApplicationClassはアプリケーション変数
			objExcel = new Excel.ApplicationClass();

			try{
				// Opens the workbook named by C1ExcelName, passing Type.Missing for every optional
				// argument of Workbooks.Open.
				objBook = objExcel.Workbooks.Open(
					C1ExcelName,
					Type.Missing,
					Type.Missing,
					Type.Missing,
					Type.Missing,
					Type.Missing,
					Type.Missing,
					Type.Missing,
					Type.Missing,
					Type.Missing,
					Type.Missing,
					Type.Missing,
					Type.Missing,
					Type.Missing,
					Type.Missing
				);
			} catch {
				MessageBox.Show("EXCELのデータか確認して下さい。");
				objExcel.Quit();
				this.openFileDialog1.Dispose();
				return "";
			}

			
			// A sheet name that is not in the book (index 0) or a range that cannot be read closes
			// the book, quits the application and gives "".
			try{
				//*** objBook.Worksheets[number or name string].select() する必要はない
				objSheet=(Excel.Worksheet)objBook.Sheets[getSheetIndex(cellSection[0],objBook.Sheets)]; //***問題なし openするだけでアクティブか

				// Splits only on the first "-" pair. "B2-C14" gives the two corners passed to
				// get_Range, which spans the rectangle between them.
				cellColRow=cellSection[1].Split(new char[]{'-'});
				objRange=objSheet.get_Range(cellColRow[0],cellColRow[1]);

 							//■"＄B＄2:＄C14"　　2013-5-26 動作ＯＫ

                                                ///クリップボードにテーブル内をセットする
				objRange.Copy(Type.Missing);
			} catch {
				MessageBox.Show("エクセルのセルの指定が違います。");
				objBook.Close(Type.Missing,Type.Missing,Type.Missing);
				objExcel.Quit();
				if (Marshal.IsComObject(objExcel)) Marshal.ReleaseComObject(objExcel);
				return "";
			}

			// The box is emptied before pasting, so it holds only the copied range afterwards.
			richTextBox1.Clear();
			if(!excelImageflag){

				// CanPaste checks whether the clipboard offers RTF. The range copied above is
				// expected to provide it.
				System.Windows.Forms.DataFormats.Format format = System.Windows.Forms.DataFormats.GetFormat(System.Windows.Forms.DataFormats.Rtf);
				if(richTextBox1.CanPaste(format)){
					 richTextBox1.Paste(format); //これで動作
					 // The book is closed, Excel is quit and the COM object is released, in that
					 // order, before the result is returned.
					 objBook.Close(Type.Missing,Type.Missing,Type.Missing);
					 objExcel.Quit();
					 if (Marshal.IsComObject(objExcel)) Marshal.ReleaseComObject(objExcel);
					 
					 return "Excel Range";
				} else {
					 MessageBox.Show("この形式はクリップボードからペースト出来ません。Rtf");
					 objBook.Close(Type.Missing,Type.Missing,Type.Missing);
					 objExcel.Quit();
					 if (Marshal.IsComObject(objExcel)) Marshal.ReleaseComObject(objExcel);
					 
					 return "";
				}
			} else {
			    // Clipboard.GetImage returns null when the clipboard holds no image, so excelImage
			    // can be null after this line.
			    excelImage=(Bitmap)Clipboard.GetImage();

			    objBook.Close(Type.Missing,Type.Missing,Type.Missing);
			    objExcel.Quit();
			    if (Marshal.IsComObject(objExcel)) Marshal.ReleaseComObject(objExcel);
				return "ExcelImage";
			}


				#endregion

        }

        /// <summary>
        /// Reads one cell written as c(Sheet,ColRow) from the C1Excel workbook wb. For example,
        /// c(Sheet1,C12) gives kkCol 2 and llRow 12, which reads ds[11,2]. A missing sheet, a
        /// column letter outside uppercase A–Z, or a row below 1 returns "".
        /// </summary>
        private string cellString(string cellvalue ){
                                ///冒頭は
            if(!cellvalue.StartsWith("c(")){
                return "";
            }
                                ///終わりは
            if(!cellvalue.EndsWith(")")){
                return "";
            }
                                ///括弧数をカウント
            int startCount = cellvalue.IndexOf("c(");
            if(startCount ==-1)return "";
            string cellval;
            try{
                                ///指定された値を抜き出す
                cellval = cellvalue.Substring(2,cellvalue.IndexOf(")")-cellvalue.IndexOf("(")-1);
            } catch {
                MessageBox.Show("エクセルのセルの指定が違います。");
                return "";
            }

            #region 値の取得
			string [] cellCS;
			// Expects exactly Sheet,ColRow inside the parentheses. The part after the first comma
			// holds the cell address.
			cellCS=cellval.Split(new char[]{','});
			// C1Excel's IndexOf returns a negative number for an unknown sheet name, which is
			// caught by the check below.
			int iiSheet=wb.Sheets.IndexOf(cellCS[0]);
			if(iiSheet<0)return "";

			string jjCol="ABCDEFGHIJKLMNOPQRSTUVWXYZ";
			// Only the first character is taken as the column, so only single-letter columns A–Z
			// can be addressed. For AB3, the rest "B3" is not a number and gives "".
			int kkCol=jjCol.IndexOf(cellCS[1].Substring(0,1));
			if(kkCol<0)return "";

			int llRow;
			// Everything after the column letter must parse as a whole number. For C12 that is
			// "12", and a value of 0 or below is rejected.
			if(!int.TryParse(cellCS[1].Substring(1,cellCS[1].Length-1), out llRow))return "";
			if(llRow<1)return "";

			XLSheet ds =wb.Sheets[iiSheet];
			XLRow dr = ds.Rows[llRow];
			XLColumn dc = ds.Columns[kkCol];
			// C1Excel cell indexes are zero-based, so the 1-based row from the address is reduced
			// by one. The column index from jjCol is already zero-based.
			XLCell dData = ds[llRow-1,kkCol];

			    return Convert.ToString(dData.Value);
				#endregion

        }
        
        /// <summary>
        /// Removes the page watermark from c1PrintDocument1. Reflow then lays the document out
        /// again so the preview drops the watermark.
        /// </summary>
        private void btnBaseClear(object sender, System.EventArgs e)
        {
            c1PrintDocument1.PageLayout.Watermark = null;
			c1PrintDocument1.Reflow();
        }
        
        private void cmdUndo(object sender, System.EventArgs e)
        {
            this.richTextBox1.Undo();
        }
        
        private void cmdRedo(object sender, System.EventArgs e)
        {
            this.richTextBox1.Redo();
        }
        
        private void cmdCut(object sender, System.EventArgs e)
        {
            this.richTextBox1.Cut();
        }
        
        private void cmdCopy(object sender, System.EventArgs e)
        {
            this.richTextBox1.Copy();
        }
        
        private void cmdPaste(object sender, System.EventArgs e)
        {
            this.richTextBox1.Paste();
        }

        /// <summary>
        /// Shift-click clears bold and a plain click sets it, using bit masks so other styles
        /// survive. For example, Bold|Italic &amp; ~Bold leaves Italic.
        /// </summary>
        private void checkBold(object sender, System.EventArgs e)
        {
            // SelectionFont is null when the selection spans more than one font, and the handler
            // then does nothing.
            if(this.richTextBox1.SelectionFont == null) return;
            FontStyle style;
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                //SHIFTキーが押されていたら、太字を解除する
                style = this.richTextBox1.SelectionFont.Style & ~FontStyle.Bold;
            }
            else
            {
                //太字にする
                style = this.richTextBox1.SelectionFont.Style | FontStyle.Bold;
            }
            //フォントを変更する
            this.richTextBox1.SelectionFont = new Font(this.richTextBox1.SelectionFont,style);

        }
        
        /// <summary>
        /// Same Shift-to-clear toggle as checkBold, applied to the Underline flag.
        /// </summary>
        private void checkUnderLine(object sender, System.EventArgs e)
        {
            if(this.richTextBox1.SelectionFont == null) return;
            FontStyle style;

            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                //SHIFTキーが押されていたら、下線を解除する
                style = this.richTextBox1.SelectionFont.Style & ~FontStyle.Underline;
            }
            else
            {
                //下線を引く
                style = this.richTextBox1.SelectionFont.Style | FontStyle.Underline;
            }
            this.richTextBox1.SelectionFont = new Font(this.richTextBox1.SelectionFont,style);
        }
        
        /// <summary>
        /// Same Shift-to-clear toggle as checkBold, applied to the Italic flag.
        /// </summary>
        private void checkItalic(object sender, System.EventArgs e)
        {
            if(this.richTextBox1.SelectionFont == null) return;
            FontStyle style;

            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                //SHIFTキーが押されていたら、斜体を解除する
                style = this.richTextBox1.SelectionFont.Style & ~FontStyle.Italic;
            }
            else
            {
                //斜体を引く
                style = this.richTextBox1.SelectionFont.Style | FontStyle.Italic;
            }
            this.richTextBox1.SelectionFont = new Font(this.richTextBox1.SelectionFont,style);
        }
        
        /// <summary>
        /// Same Shift-to-clear toggle as checkBold, applied to the Strikeout flag.
        /// </summary>
        private void checkStrikeout(object sender, System.EventArgs e)
        {
            if(this.richTextBox1.SelectionFont == null) return;
            FontStyle style;

            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                //SHIFTキーが押されていたら、取消線を解除する
                style = this.richTextBox1.SelectionFont.Style & ~FontStyle.Strikeout;
            }
            else
            {
                //取消線を引く
                style = this.richTextBox1.SelectionFont.Style | FontStyle.Strikeout;
            }
            this.richTextBox1.SelectionFont = new Font(this.richTextBox1.SelectionFont,style);
        }

        /// <summary>
        /// Takes the new point size from numericUpDown6 and keeps the selection's font name and
        /// style.
        /// </summary>
        private void checkFontSize(object sender, System.EventArgs e)
        {
            if(this.richTextBox1.SelectionFont == null) return;
            Font old = this.richTextBox1.SelectionFont;

			    this.richTextBox1.SelectionFont = new Font( old.Name,(Single)numericUpDown6.Value,old.Style);
        }
                   
        /// <summary>
        /// Takes the new face name from comboBox1 and keeps the selection's size and style.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(this.richTextBox1.SelectionFont == null) return;
            Font old = this.richTextBox1.SelectionFont;

            //フォント名を変更する
            Single fontSize=old.Size;
    		FontStyle style =this.richTextBox1.SelectionFont.Style;
    		
            this.richTextBox1.SelectionFont = new Font((string)this.comboBox1.SelectedItem,fontSize,style);
        }

        #region フォント色設定
        /// <summary>
        /// Shift-click resets the selection to black, and otherwise the color dialog chooses the
        /// color. button48's text color mirrors the applied color, and cancelling the dialog
        /// changes nothing.
        /// </summary>
        private void checkFontColor(object sender, System.EventArgs e)
        {

            Color colorOld=richTextBox1.SelectionColor;
             
                                                   //■キーが押されてたら


            if ((Control.ModifierKeys & Keys.Shift ) == Keys.Shift)
            {
                this.richTextBox1.SelectionColor=Color.Black;
                button48.ForeColor = Color.Black;
                return;
            } else {
                if(this.colorDialog1.ShowDialog() == DialogResult.OK){
                    richTextBox1.SelectionColor=colorDialog1.Color;
                    button48.ForeColor = colorDialog1.Color;
                } else {
                    return;
                }
            }
            }
        #endregion

        #region 文字列レンダー設定
        
        /// <summary>
        /// Builds a single RenderText from the shared C1* style fields and the Render* box and
        /// installs it as the page overlay. It does not call Generate, so the preview changes only
        /// when a caller regenerates the document.
        /// </summary>
        private void renTextPre(string textWord)
        {

            RenderText textRender=new RenderText();
              //重複処理防止
			    c1PrintDocument1.PageLayout.Overlay=null;

			// Alignment codes 0–4 set a horizontal alignment plus the rotation C1angle. Codes 3
			// and 4 align like 0 and 2 here. Any other code, including 5 and 6, falls to Left and
			// leaves the angle unset.
			switch(C1alignment){
				case 0:
					textRender.Style.TextAlignHorz = AlignHorzEnum.Left;
					textRender.Style.TextAngle=C1angle;
					break;
				case 1:
					textRender.Style.TextAlignHorz = AlignHorzEnum.Center;
					textRender.Style.TextAngle=C1angle;
					break;
				case 2:
					textRender.Style.TextAlignHorz = AlignHorzEnum.Right;
					textRender.Style.TextAngle=C1angle;
					break;
				case 3:
					textRender.Style.TextAlignHorz = AlignHorzEnum.Left;
					textRender.Style.TextAngle=C1angle;
					break;
				case 4:
					textRender.Style.TextAlignHorz = AlignHorzEnum.Right;
					textRender.Style.TextAngle=C1angle;
					break;
				default:
					textRender.Style.TextAlignHorz = AlignHorzEnum.Left;
					break;
			}

            textRender.Style.FontName =   C1fontName;
		  	textRender.Style.FontSize =    C1fontSize;

            textRender.Style.TextColor =   C1fontColor;
            textRender.Style.FontBold = C1fontBold;
            textRender.Style.FontItalic = C1fontItalic;
            textRender.Style.FontStrikeout = C1fontStrikeout;
            textRender.Style.FontUnderline = C1fontUnderline;

            textRender.Style.CharSpacing =        C1charSpacing;
            textRender.Style.CharWidth = C1charWidth;       //字幅
            textRender.Style.LineSpacing= C1lineSpacing;

            textRender.Style.BackColor = Color.AliceBlue;//先頭の空白行クリア
                //■改行するかどうか。
            textRender.Style.WordWrap = false;  //常に改行せず
            if(!C1Japanese){
                textRender.Style.WordWrap = true;   //英語対応
            }
            
                                                    //■文字レンダー位置＆文字列設定
			    textRender.X=RenderX;
			    textRender.Y=RenderY;
                textRender.Width=RenderWidth;
                textRender.Height=RenderHeight;

                    //■行間設定
 			    textRender.Style.JustifyLastLine=false;

                                                    //■文字列の描写はこれ
		        textRender.Text = textWord;
        		c1PrintDocument1.PageLayout.Overlay=textRender;

            }
        #endregion

        /// <summary>
        /// Toggles the step of numericUpDown1 through numericUpDown4 between 0.5 and 0.1. numSpeed
        /// records the current mode, and label2 turns Aquamarine while the coarse 0.5 step is
        /// active.
        /// </summary>
        private void label2_Click(object sender, System.EventArgs e)
        {
            if(!numSpeed){
                numericUpDown1.Increment=new decimal(0.5);
				numericUpDown2.Increment=new decimal(0.5);
				numericUpDown3.Increment=new decimal(0.5);
				numericUpDown4.Increment=new decimal(0.5);
				label2.BackColor=Color.Aquamarine;
				numSpeed=true;
			} else {
				numericUpDown1.Increment=new decimal(0.1);
				numericUpDown2.Increment=new decimal(0.1);
				numericUpDown3.Increment=new decimal(0.1);
				numericUpDown4.Increment=new decimal(0.1);
				label2.BackColor=SystemColors.Control;
				numSpeed=false;
				}   
            
        }
    	/// <summary>
    	/// Returns the sheet's 1-based position, matching Excel's Sheets indexing, or 0 when no
    	/// sheet has that name. For example, the third sheet gives 3.
    	/// </summary>
    	private int getSheetIndex(string sheetName , Microsoft.Office.Interop.Excel.Sheets shs){
			int inc=0;
			foreach (Microsoft.Office.Interop.Excel.Worksheet sh in shs){  
				if(sheetName==sh.Name) return inc+1;
				inc++;
			}
			return 0;
        }

        /// <summary>
        /// Shift-click toggles groupNumEdit. The Aquamarine background on numericUpDown1 and
        /// numericUpDown2 shows when the flag is on, and a plain click changes nothing.
        /// </summary>
        private void numericUpDown2_Click(object sender, System.EventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Shift ) == Keys.Shift){

				if(!groupNumEdit){
					groupNumEdit=true;
					numericUpDown1.BackColor=Color.Aquamarine;
					numericUpDown2.BackColor=Color.Aquamarine;
				 }else {
					groupNumEdit=false;
					numericUpDown1.BackColor=Color.White;
					numericUpDown2.BackColor=Color.White;
				 }

		    } 
        }
        /// <summary>
        /// Reads one cell of sheet C1SheetName, taking the column letter from the character just
        /// after the first comma in jj and using the 1-based row rownum. For example, jj
        /// "c(Sheet1,D5)" gives column D, index 3. With no comma, IndexOf gives -1, so the first
        /// character of jj is used. The returned text is trimmed.
        /// </summary>
        private string cellStringN(string jj , int rownum)
        {
			int iiSheet=wb.Sheets.IndexOf(C1SheetName);
			if(iiSheet<0)return "";

			string jjCol="ABCDEFGHIJKLMNOPQRSTUVWXYZ";
			int kkCol=jjCol.IndexOf(jj.Substring(jj.IndexOf(",")+1,1));
			if(kkCol<0)return "";

			XLSheet ds =wb.Sheets[iiSheet];
			XLRow dr = ds.Rows[rownum];
			XLColumn dc = ds.Columns[kkCol];
			XLCell dData = ds[rownum-1,kkCol];
			    return Convert.ToString(dData.Value).Trim();
				
        }

                                ///cellSetを使う
        private void cellSet3(string jj , int rownum , int data)
        {
            // Uses the same sheet and column lookup as cellStringN and writes data into the
            // in-memory workbook wb. Nothing is saved to disk here, and an unknown sheet or column
            // letter makes it return silently.
            int iiSheet=wb.Sheets.IndexOf(C1SheetName);
			if(iiSheet<0)return ;

			string jjCol="ABCDEFGHIJKLMNOPQRSTUVWXYZ";
			int kkCol=jjCol.IndexOf(jj.Substring(jj.IndexOf(",")+1,1));
			if(kkCol<0)return ;

			XLSheet ds =wb.Sheets[iiSheet];
			XLRow dr = ds.Rows[rownum];
			XLColumn dc = ds.Columns[kkCol];
			XLCell dData = ds[rownum-1,kkCol];
			dData.Value=data;

        }

        private void button50_Click(object sender, System.EventArgs e)
        {
            // Only sets the canceled flag to true. Nothing in this handler clears it again.
            canceled=true;
        }

        #region F13で戻せ
        /// <summary>
        /// Reports whether any process named "excel" has a main window title containing the file
        /// name. The directory part is removed first because only the name is matched against the
        /// title.
        /// </summary>
        private bool isFileExcelOpen(string jj)
        {
                                  ///そもそもファイル名にパスがある場合Excelは表示しない
            jj=Path.GetFileName(jj);
            
            bool exc=false;
            Process[] ptors =Process.GetProcessesByName("excel");
            foreach(Process p in ptors){
                if(p.MainWindowTitle.Contains(jj)){
                    exc=true;
                    break;
                }
            }

            return exc;
        }
        #endregion
        
        #region プリンタ定義名から用紙サイズを調整する 2013-5-10 #REGION
        /// <summary>
        /// Converts a Unit given in hundredths of an inch ("inhs") into millimetres and leaves
        /// every other unit unchanged. For example, 827inhs gives 827/100 = 8.27 in, and 8.27 ×
        /// 25.4 is about 210.06 mm. The returned string is converted back to a Unit.
        /// </summary>
        private Unit tomm(Unit uu){
            string orginalValue = uu.ToString();
            if(orginalValue.Contains("inhs")){
                
                
                string s1=orginalValue.Substring(0 , orginalValue.IndexOf("inhs"));
                double inch=Convert.ToSingle(s1)/100f*25.4;
                
                return Convert.ToString(inch)+ "mm";
                
            } else if(orginalValue.Contains("mm"))
            {
                return orginalValue;
                
            } else {
                
                return orginalValue;
            }
        }
        
        private void setPrinterMax(){
            
            // Caps the X spinners (1 and 3) at the page width and the Y spinners (2 and 4) at the
            // page height. If tomm left the unit unchanged, Value is still in that unit rather
            // than millimetres.
            numericUpDown1.Maximum=(decimal)tomm(c1PrintDocument1.PageLayout.PageSettings.Width).Value;
            numericUpDown2.Maximum=(decimal)tomm(c1PrintDocument1.PageLayout.PageSettings.Height).Value;
            
            numericUpDown3.Maximum=(decimal)tomm(c1PrintDocument1.PageLayout.PageSettings.Width).Value;
            numericUpDown4.Maximum=(decimal)tomm(c1PrintDocument1.PageLayout.PageSettings.Height).Value;
            
            numericUpDown1.Minimum=0;
            numericUpDown2.Minimum=0;
            numericUpDown3.Minimum=0;
            numericUpDown4.Minimum=0;
        }
        
        #endregion
        
        private void button51_Click(object sender, System.EventArgs e)
        {
        	// After confirmation, writes only the two corner coordinates into columns 3–6 of the
        	// grid's current row and leaves the other columns alone.
        	DialogResult result = MessageBox.Show(Convert.ToString(flex.Row)+ " 行目に座標データのみ移します。","確認",MessageBoxButtons.OKCancel);
        	if(result==DialogResult.Cancel)return;
            flex[flex.Row,3]=(decimal)RenderX.Value;	//■座標のみ移動をつける。2013-6-9
            flex[flex.Row,4]=(decimal)RenderY.Value;	//■座標のみ移動をつける。2013-6-9
            flex[flex.Row,5]=(decimal)RenderX2.Value;	//■座標のみ移動をつける。2013-6-9
            flex[flex.Row,6]=(decimal)RenderY2.Value;	//■座標のみ移動をつける。2013-6-9
        }

        private void button52_Click(object sender, System.EventArgs e)
        {

            // Draws a rectangle filled and outlined in C1lfColor with a 0.1mm border over the
            // current Render* box. It is added to the document body rather than the overlay, so it
            // remains after the overlay is replaced.
            LineDef sh=new LineDef("0.1mm",C1lfColor);
            
            RenderRectangle rec1=new RenderRectangle();
            rec1.X = RenderX;
            rec1.Y = RenderY;
            rec1.Width = RenderWidth;
            rec1.Height = RenderHeight;
            rec1.Style.ShapeLine = sh;
            SolidBrush sb = new  SolidBrush(C1lfColor);
            rec1.Style.ShapeFillBrush = sb;
            rec1.Style.ShapeFillColor = C1lfColor;
            
            this.c1PrintDocument1.Body.Children.Add(rec1);//体部分に矩形描写           
            
            renderType = "塗潰指定色矩形" + '\u3000';
            // RenderNumAdd is given the shape's type name, with an ideographic space appended.
            RenderNumAdd(renderType);
            // The preview scroll position is read before Generate and written back afterwards, so
            // the view stays where it was.
            System.Drawing.PointF pp=c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
				//■文字列の描写はこれ
		        c1PrintDocument1.Generate();
		    c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition=pp;
        }

        private void button53_Click(object sender, System.EventArgs e)
        {

            // Passes the current alignment and angle into the dialog and copies them back only on
            // OK. The caption is refreshed either way.
            AlignDialog frmalign= new AlignDialog();
                    //歩フォームへ取得値受け渡し
            frmalign.C1align=C1alignment;
            frmalign.C1angle=C1angle;
            if(frmalign.ShowDialog(this) == DialogResult.OK){
                C1alignment=frmalign.C1align;
                C1angle=frmalign.C1angle;
            }
           	frmalign.Dispose();

		    // Codes 3 and 4 are labelled as vertical writing, and codes 5 and 6 show no angle. A
		    // code outside 0–6 leaves the caption as it was.
		    switch(C1alignment){
				case 0:
					button53.Text="左揃　"+Convert.ToString(C1angle)+"°";
					break;
				case 1:
					button53.Text="中揃　"+Convert.ToString(C1angle)+"°";
					break;
				case 2:
					button53.Text="右揃　"+Convert.ToString(C1angle)+"°";
					break;
				case 3:
					button53.Text="縦書　左揃　"+Convert.ToString(C1angle)+"°";
					break;
				case 4:
					button53.Text="縦書　右揃　"+Convert.ToString(C1angle)+"°";
					break;
                case 5:
					button53.Text="一行縦変換";
					break;
                case 6:
					button53.Text="一行縦変換下揃";
					break;
		    }

        }

        private void button54_Click(object sender, System.EventArgs e)
        {
            // Edits the fill character, target length and side used by btnEvenText, and only OK
            // copies the values back.
            evenTextDialog eventext = new evenTextDialog();
            eventext.fillChar=C1fillChar;
            eventext.numEvenText=C1numEvenText;
            eventext.boolEven=C1boolEven;
            if(eventext.ShowDialog(this) == DialogResult.OK){
                C1fillChar=eventext.fillChar;
		        C1numEvenText=eventext.numEvenText;
		        C1boolEven=eventext.boolEven;

		        string boolean;
		        if(C1boolEven)boolean="左";else boolean="右";
		        
		        string boolFill;
		        // A space, "*", "-" or "_" is labelled half-width and any other fill character
		        // full-width. For example, "*", 10 and C1boolEven true give the caption 半*10字 左.
		        if(C1fillChar==" " || C1fillChar=="*" || C1fillChar=="-"|| C1fillChar=="_")boolFill="半";else boolFill="全";
		        button54.Text=boolFill + C1fillChar + Convert.ToString(C1numEvenText) + "字 " + boolean;
                
         	    eventext.Dispose();

            }else{
         	    eventext.Dispose();
            }
           
        }

        private void button55_Click(object sender, System.EventArgs e)
        {
		    // Passes the mark kind and point size into the dialog and copies them back only on OK.
		    // Mark codes 1–5 set a caption, and any other code leaves it unchanged.
		    markDialog markdialog= new markDialog();
            markdialog.mark=C1checkmark;	//歩フォームへ取得値受け渡し
            markdialog.pt=C1CheckPt;
            if(markdialog.ShowDialog(this) == DialogResult.OK){
                C1checkmark=markdialog.mark;
                C1CheckPt=markdialog.pt;
            }
           	markdialog.Dispose();

		    switch(C1checkmark){
				case 1:
					button55.Text="x "+Convert.ToString(C1CheckPt);
					break;
				case 2:
					button55.Text="レ "+Convert.ToString(C1CheckPt);
					break;
				case 3:
					button55.Text="o "+Convert.ToString(C1CheckPt);
					break;
				case 4:
					button55.Text="* "+Convert.ToString(C1CheckPt);
					break;
				case 5:
					button55.Text="○ "+Convert.ToString(C1CheckPt);
					break;
			}

        }

        /// <summary>
        /// Replaces the page overlay with one check-mark glyph of size C1CheckPt inside the current
        /// Render* box and regenerates the preview.
        /// </summary>
        private void btnCheckPreview(object sender, System.EventArgs e)
        {
            c1PrintDocument1.PageLayout.Overlay=null;

            RenderText textRender=new RenderText();
		    Font chfont;
            // Marks 1 and 2 draw a letter in the Wingdings 2 font. Marks 3–5 set only the size and
            // bold flag on the render style. Any other code leaves the text empty.
            switch(C1checkmark){
                case   1:	//×
			        chfont= new Font("Wingdings 2",C1CheckPt,FontStyle.Bold ,GraphicsUnit.Point, 1);
				    textRender.Style.Font = chfont;
				    textRender.Text = "O";
                    break;
                case 2:    //レ
				    chfont= new Font("Wingdings 2",C1CheckPt,FontStyle.Bold ,GraphicsUnit.Point, 1);
				    textRender.Style.Font = chfont;
				    textRender.Text = "P";
                    break;
                case 3:    //○半角
		  	        textRender.Style.FontSize =C1CheckPt;
		  	        textRender.Style.FontBold =true;
					chfont=new Font("MS ゴシック",C1CheckPt,FontStyle.Bold ,GraphicsUnit.Point, 1);
				    textRender.Text = "o";
                    break;
                case 4:    //☆半角
		  	        textRender.Style.FontSize =C1CheckPt;
		  	        textRender.Style.FontBold =true;
					chfont=new Font("MS ゴシック",C1CheckPt,FontStyle.Bold ,GraphicsUnit.Point, 1);
				    textRender.Text = "*";
                    break;
                case 5:    //○全角
		  	        textRender.Style.FontSize =C1CheckPt;
		  	        textRender.Style.FontBold =true;
					chfont=new Font("MS ゴシック",C1CheckPt,FontStyle.Bold ,GraphicsUnit.Point, 1);
				    textRender.Text = "○";
                    break;
            }
            textRender.X=RenderX;
            textRender.Y=RenderY;
            textRender.Width=RenderWidth;
            textRender.Height=RenderHeight;
            textRender.Style.BackColor = Color.AliceBlue;//先頭の空白行クリア
            c1PrintDocument1.PageLayout.Overlay=textRender;
            System.Drawing.PointF pp=c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
            c1PrintDocument1.Generate();
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition=pp;

        }

        /// <summary>
        /// Uses only the first line of richTextBox1, trimmed, and pads it with C1fillChar to
        /// C1numEvenText characters. For example, "ABC", 6, "*" and C1boolEven true give "ABC***".
        /// A longer line is not shortened, and Convert.ToChar needs C1fillChar to be exactly one
        /// character.
        /// </summary>
        private void btnEvenText_Click(object sender, System.EventArgs e)
        {
            if(richTextBox1.Text=="")return;
            string strsp;
            if(C1boolEven){
                strsp=richTextBox1.Lines[0].Trim().PadRight(C1numEvenText,Convert.ToChar(C1fillChar));
            }else{
                strsp=richTextBox1.Lines[0].Trim().PadLeft(C1numEvenText,Convert.ToChar(C1fillChar));
            }
            
            // Width and height come from the absolute corner differences, so either corner may be
            // the larger one. For example, X 10 and X2 60 give "50mm".
            RenderWidth=Math.Abs(RenderX2.Value - RenderX.Value)+"mm";
            RenderHeight=Math.Abs(RenderY2.Value - RenderY.Value)+"mm";
            
            RenEvenText(strsp);
		    System.Drawing.PointF pp=c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
				//■文字列の描写はこれ

		        c1PrintDocument1.Generate();
				
		    c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition=pp;
        }

        private void btnSetAreaHeight(object sender, System.EventArgs e)
        {
		    // Sets numericUpDown2 to numericUpDown4 minus C1fontSize/2.4. For example, a size of
		    // 12 and numericUpDown4 at 50 give 45. A result outside the control's Minimum–Maximum
		    // makes the Value setter throw.
		    numericUpDown2.Value=(decimal)((float)numericUpDown4.Value - (C1fontSize/2.4f));
        }
        
        
        private void button59_Click(object sender, System.EventArgs e)
        {



		    // Builds one multi-line description for each of the six ini sections fonts0 to fonts5.
		    // Each description covers the font name and styles, then size, color and spacing, then
		    // line width, color, dash style and corner radius.
		    List<string> jsonList=new List<string>();

		    for(int ii=0;ii<6;ii++){
                string fBold;
                string fItalic;
                string fOut;
                string fUnder;
		    	// Each style key is read as text and parsed by Convert.ToBoolean, so the ini must
		    	// hold a value that method accepts.
		    	if(Convert.ToBoolean(this.inif.IniReadValue("fonts"+Convert.ToString(ii),"fontBold"))){
                    fBold=" Bold " ;
                } else {
                fBold="" ;
                }
                
		    	if(Convert.ToBoolean(this.inif.IniReadValue("fonts"+Convert.ToString(ii),"fontItalic"))){
                    fItalic=" Italic ";
                } else {
                fItalic="" ;
                }
                
		    	if(Convert.ToBoolean(this.inif.IniReadValue("fonts"+Convert.ToString(ii),"fontStrikeout"))){
                    fOut=" SOut ";
                } else {
                fOut="" ;
                }
                
		    	if(Convert.ToBoolean(this.inif.IniReadValue("fonts"+Convert.ToString(ii),"fontUnderline"))){
                    fUnder=" UnderL ";
                } else {
                fUnder="" ;
                }
                
				jsonList.Add("設定番号 " + Convert.ToString(ii) + "  " +  this.inif.IniReadValue("fonts"+Convert.ToString(ii),"Name")+"\r\n"+"　　フォント："+this.inif.IniReadValue("fonts"+Convert.ToString(ii),"fontName")+fBold +fItalic + fOut+ fUnder +"\r\n"+"　　"+this.inif.IniReadValue("fonts"+Convert.ToString(ii),"fontSize") + " Pt  色 R,G,B("+this.inif.IniReadValue("fonts"+Convert.ToString(ii),"fontColor")+")"+"  行間 "+this.inif.IniReadValue("fonts"+Convert.ToString(ii),"lineSpacing")+" %  字間 "+this.inif.IniReadValue("fonts"+Convert.ToString(ii),"charSpacing")+"  字幅 "+this.inif.IniReadValue("fonts"+Convert.ToString(ii),"charWidth") + " %"  + "\r\n" + "　　ライン　："+"幅 "+this.inif.IniReadValue("fonts"+Convert.ToString(ii),"lfWidth")+"  色 R,G,B("+this.inif.IniReadValue("fonts"+Convert.ToString(ii),"lfCColor") +")" + "  線種  " + this.inif.IniReadValue("fonts"+Convert.ToString(ii),"DashStyle") + "  矩形角半径 "+this.inif.IniReadValue("fonts"+Convert.ToString(ii),"lfRadius")  );
		    	
		    }
            FormList ff=new  FormList(); 
            ff.listRender =jsonList;
            ff.Text="フォント/ライン設定リスト";
            ff.btn1name="セット登録";


            // A Yes result registers the chosen entry under a word typed by the user. A
            // returnValue of -1 means no entry was chosen, and the dialog is disposed on every
            // path.
            if(ff.ShowDialog(this) == DialogResult.Yes){
                int bb = ff.returnValue;
                if(bb == -1){ ff.Dispose(); return; }
                string keyJson = inputAnswer("設定ワードは？" ,"フォント/ライン設定登録","日本語環境");
                saveFontsSet(bb , keyJson);         
            }
         	ff.Dispose();
            
        }
    }
}
