/*
 * Partial part of Form1 that pulls Excel data into the form, edits the rich text box and places
 * text on the print document. Cell text comes by two routes: Excel automation opens the workbook
 * named by C1ExcelName and copies a range through the clipboard into richTextBox1 or into
 * excelImage, while the in-memory book wb is read and written cell by cell. The text buttons
 * change the selection's font and colour, and Shift mostly undoes or resets a change. renTextPre
 * turns the C1* style fields and Render* position fields into the page overlay of
 * c1PrintDocument1. setPrinterMax and tomm limit the position fields to the page size in
 * millimetres.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using C1.C1Excel;
using C1.C1Preview;
using Microsoft.Office.Interop.Excel;
using Range = Microsoft.Office.Interop.Excel.Range;
using Font = System.Drawing.Font;

namespace OverLayPrintMacro
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Takes text of the form "c(sheet,from-to)" and copies that range with Excel automation.
        /// It returns "Excel Range" after pasting the range into richTextBox1 as RTF, or
        /// "ExcelImage" after storing it in excelImage, as excelImageflag chooses. Any failure
        /// returns "". The automation objects live in the fields objExcel, objBook, objSheet and
        /// objRange, and Excel is quit on every path that gets past opening it.
        /// </summary>
        private string getRangeObj(string cellvalue)
        {
            // A range needs a dash between its two corners, so a single cell like "c(Sheet1,A1)"
            // is turned down here before Excel is started.
            if (cellvalue.Contains("-") == false) return "";

            if (cellvalue.StartsWith("c(") == false) { return ""; }
            if (cellvalue.EndsWith(")") == false) { return ""; }

            int s = cellvalue.IndexOf("c(");

            if (s == -1) return "";

            string d;
            try
            {
                // Takes the text between the brackets. For "c(Sheet1,A1-C3)", "(" is at 1 and ")"
                // is at 14, so Substring(2, 12) gives "Sheet1,A1-C3".
                d = cellvalue.Substring(2, cellvalue.IndexOf(")") - cellvalue.IndexOf("(") - 1);
            }
            catch
            {
                MessageBox.Show("エクセルのセルの指定が違います。");
                return "";
            }

            // k[0] is the sheet name and k[1] the range. Text without a comma makes k[1] fail
            // below, which the second catch reports.
            string[] k = d.Split(new char[] { ',' });


            objExcel = new Microsoft.Office.Interop.Excel.Application();
            try
            {
                // The third argument opens the book read-only, so the closes below never have
                // changes to save.
                objBook = objExcel.Workbooks.Open(C1ExcelName, Type.Missing,
                    true, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch
            {
                MessageBox.Show("EXCELのデータか確認して下さい。");
                objExcel.Quit();
                openFileDialog1.Dispose();

                return "";
            }
            // getSheetIndex returns a 1-based position because the Interop Sheets collection is
            // 1-based. It returns 0 when no sheet has that name, and that sheet, like a range
            // that cannot be read, closes the book and gives an empty string.
            try
            {
                objSheet = (_Worksheet) objBook.Sheets[getSheetIndex(k[0],objBook.Sheets)];

                string l = k[1];
                string[] m2 = l.Split(new char[] { '-' });

                // "A1-C3" splits into the corners "A1" and "C3", which are passed to Range as its
                // two corner cells.
                objRange = objSheet.Range[m2[0], m2[1]];
                // The copy puts the range on the system clipboard. Both branches below read it
                // from there, so the copy must come before the paste or GetImage.
                objRange.Copy(Type.Missing);
            }
            catch
            {
                MessageBox.Show("エクセルのセルの指定が違います。");
                objBook.Close(Type.Missing, Type.Missing, Type.Missing);
                objExcel.Quit();
                if (Marshal.IsComObject(objExcel)) Marshal.ReleaseComObject(objExcel);
                return "";
            }

            // The box is cleared even on the image path, so earlier text is always dropped.
            richTextBox1.Clear();
            if (excelImageflag == false)
            {
                //If you want insert excel table use the following code.
                var dataFormat = DataFormats.GetFormat(DataFormats.Rtf);
                // The RTF branch pastes only when the clipboard offers RTF. Otherwise it shows a
                // message, and the workbook is still closed and Excel quit.
                if (richTextBox1.CanPaste(dataFormat))
                {
                    richTextBox1.Paste(dataFormat);

                    objBook.Close(Type.Missing, Type.Missing, Type.Missing);
                    objExcel.Quit();
                    if (Marshal.IsComObject(objExcel)) Marshal.ReleaseComObject(objExcel);

                    return "Excel Range";
                }
                else
                {
                    MessageBox.Show("この形式はクリップボードからペースト出来ません。Rtf");

                    objBook.Close(Type.Missing, Type.Missing, Type.Missing);
                    objExcel.Quit();
                    if (Marshal.IsComObject(objExcel)) Marshal.ReleaseComObject(objExcel);

                    return "";
                }
            }
            else
            {

                // If you want insert excel  as an image use the following code.
                excelImage = (Bitmap) Clipboard.GetImage();

                // Close without saving file.
                objBook.Close(Type.Missing,Type.Missing,Type.Missing);
                objExcel.Quit();
                if (Marshal.IsComObject(objExcel)) Marshal.ReleaseComObject(objExcel);
 
                return "ExcelImage";        

            }
       }

        /// <summary>
        /// Reads one cell from wb for text like "c(Sheet1,B5)", using the same bracket parsing as
        /// getRangeObj. It returns "" for a bad format, an unknown sheet or a bad cell address. The
        /// cell address must be one capital letter from A to Z followed by a row number, so lower
        /// case letters and columns after Z give "".
        /// </summary>
        private string cellString(string cellvalue)
        {

            if (cellvalue.StartsWith("c(") == false) { return ""; }
            if (cellvalue.EndsWith(")") == false) { return ""; }

            int s = cellvalue.IndexOf("c(");

            if (s == -1) return "";

            string d;
            try
            {
                d = cellvalue.Substring(2, cellvalue.IndexOf(")") - cellvalue.IndexOf("(") - 1);
            }
            catch
            {
                MessageBox.Show("エクセルのセルの指定が違います。");
                return "";
            }

            string[] k = d.Split(new char[] { ',' });

            // Returns a negative number when wb has no sheet with that name.
            int n_wsCount = wb.Sheets.IndexOf(k[0]);
            if (n_wsCount < 0) return "";

            string c1 = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            // Gives the 0-based column, so "B5" gives 1.
            int n_colCount = c1.IndexOf(k[1].Substring(0, 1));
            if (n_colCount < 0) return "";

            // The rest is the 1-based row number. Text that is not a number, as in "AA2", gives
            // an empty string.
            int n_rowCount;
            if (!int.TryParse(k[1].Substring(1, k[1].Length - 1), out n_rowCount)) return "";

            if (n_rowCount < 1) return "";

            XLSheet xls = wb.Sheets[n_wsCount];
            XLRow xlr = xls.Rows[n_rowCount];
            XLColumn xlc = xls.Columns[n_colCount];

            // The cell indexer takes a 0-based row, so row 5 of "B5" is read at xls[4, 1].
            XLCell xle = xls[n_rowCount - 1, n_colCount];

            // An empty cell has a null Value, which Convert.ToString turns into "".
            return Convert.ToString(xle.Value);
        }

        /// <summary>
        /// Removes the watermark, and Reflow regenerates the document so the preview shows it gone.
        /// </summary>
        private void btnBaseClear(System.Object sender, System.EventArgs e)
        {
            c1PrintDocument1.PageLayout.Watermark = null;
            c1PrintDocument1.Reflow();
        }

        private void cmdUndo(System.Object sender, System.EventArgs e)
        {
            //元に戻す
            richTextBox1.Undo();
        }

        private void cmdRedo(System.Object sender, System.EventArgs e)
        {
            //再実行
            richTextBox1.Redo();
        }

        private void cmdCut(System.Object sender, System.EventArgs e)
        {
            //切り取り
            richTextBox1.Cut();
        }

        private void cmdCopy(System.Object sender, System.EventArgs e)
        {
            //コピー
            richTextBox1.Copy();
        }

        private void cmdPaste(System.Object sender, System.EventArgs e)
        {
            //貼り付け
            richTextBox1.Paste();
        }

        /// <summary>
        /// The style toggles work on the current selection. SelectionFont is null when the
        /// selection mixes several fonts, and then nothing changes. A new Font is built from the
        /// old one with the bit added, or removed when Shift is held, so the other style bits stay.
        /// </summary>
        private void checkBold(Object sender, EventArgs e)
        {
            if (richTextBox1.SelectionFont == null) return;
            FontStyle fs;
            //Shiftキーが押されていたか調べる
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                //Shiftキーが押されていたら、Boldをはずす
                fs = richTextBox1.SelectionFont.Style & ~FontStyle.Bold;
            }
            else
            {
                //Shiftキーが押されていなければ、Boldを付加する
                fs = richTextBox1.SelectionFont.Style | FontStyle.Bold;
            }
            //Boldを付加／削除する
            richTextBox1.SelectionFont = new Font(richTextBox1.SelectionFont, fs);
        }

        private void checkUnderLine(Object sender, EventArgs e)
        {
            if (richTextBox1.SelectionFont == null) return;
            FontStyle fs;
            //Shiftキーが押されていたか調べる
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                //Shiftキーが押されていたら、Underlineをはずす
                fs = richTextBox1.SelectionFont.Style & ~FontStyle.Underline;
            }
            else
            {
                //Shiftキーが押されていなければ、Underlineを付加する
                fs = richTextBox1.SelectionFont.Style | FontStyle.Underline;
            }
            //Underlineを付加／削除する
            richTextBox1.SelectionFont = new Font(richTextBox1.SelectionFont, fs);
        }

        private void checkItalic(Object sender, EventArgs e)
        {
            if (richTextBox1.SelectionFont == null) return;
            FontStyle fs;
            //Shiftキーが押されていたか調べる
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                //Shiftキーが押されていたら、Italicをはずす
                fs = richTextBox1.SelectionFont.Style & ~FontStyle.Italic;
            }
            else
            {
                //Shiftキーが押されていなければ、Italicを付加する
                fs = richTextBox1.SelectionFont.Style | FontStyle.Italic;
            }
            //Italicを付加／削除する
            richTextBox1.SelectionFont = new Font(richTextBox1.SelectionFont, fs);
        }

        private void checkStrikeout(Object sender, EventArgs e)
        {
            if (richTextBox1.SelectionFont == null) return;
            FontStyle fs;
            //Shiftキーが押されていたか調べる
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                //Shiftキーが押されていたら、Strikeoutをはずす
                fs = richTextBox1.SelectionFont.Style & ~FontStyle.Strikeout;
            }
            else
            {
                //Shiftキーが押されていなければ、Strikeoutを付加する
                fs = richTextBox1.SelectionFont.Style | FontStyle.Strikeout;
            }
            //Strikeoutを付加／削除する
            richTextBox1.SelectionFont = new Font(richTextBox1.SelectionFont, fs);
        }

        private void checkFontSize(Object sender, EventArgs e)
        {
            // As with the style toggles, a selection with mixed fonts gives a null SelectionFont
            // and nothing happens.
            if (richTextBox1.SelectionFont == null) return;
            Font f = richTextBox1.SelectionFont;
            // The name and style are kept and only the size changes.
            richTextBox1.SelectionFont = new Font(f.Name, (float)numericUpDown6.Value, f.Style);
        }

        /// <summary>
        /// Swaps only the font family and keeps the selection's size and style. The combo items
        /// must be strings for the cast to work.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (richTextBox1.SelectionFont == null) return;
            Font f = richTextBox1.SelectionFont;
            float us = richTextBox1.SelectionFont.Size;
            FontStyle w = richTextBox1.SelectionFont.Style;
            richTextBox1.SelectionFont = new Font((string)comboBox1.SelectedItem, us, w);
        }

        /// <summary>
        /// Shift resets the selection to black. Otherwise a colour chosen in the dialog is applied.
        /// button48's text colour always copies the colour applied, so the button shows the current
        /// choice, and a cancelled dialog leaves both unchanged.
        /// </summary>
        private void checkFontColor(Object sender, EventArgs e)
        {
            //Shiftキーが押されていたか調べる
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
          
                //Shiftキーが押されていたら、黒色にする
                richTextBox1.SelectionColor = Color.Black;
                button48.ForeColor = Color.Black;
            }
            else
            {
                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    //Shiftキーが押されていなければ、色を付加する
                    richTextBox1.SelectionColor = colorDialog1.Color;
                    button48.ForeColor = colorDialog1.Color;
                }
                else
                {
                    return;
                }
            }
        }


        /// <summary>
        /// Builds one RenderText from the form's C1* style fields and Render* position fields and
        /// makes it the page overlay, replacing any earlier one.
        /// </summary>
        private void renTextPre(string textWord)
        {
            RenderText renText1 = new RenderText();
            c1PrintDocument1.PageLayout.Overlay = null;

            // C1alignment 0 and 3 align left, 1 centres, and 2 and 4 align right. Any other value
            // aligns left and leaves TextAngle at its default, so C1angle is ignored.
            switch (C1alignment)
            {
                case 0:
                    renText1.Style.TextAlignHorz = AlignHorzEnum.Left;
                    renText1.Style.TextAngle = C1angle;
                    break;
                case 1:
                    renText1.Style.TextAlignHorz = AlignHorzEnum.Center;
                    renText1.Style.TextAngle = C1angle;
                    break;
                case 2:
                    renText1.Style.TextAlignHorz = AlignHorzEnum.Right;
                    renText1.Style.TextAngle = C1angle;
                    break;
                case 3:
                    renText1.Style.TextAlignHorz = AlignHorzEnum.Left;
                    renText1.Style.TextAngle = C1angle;
                    break;
                case 4:
                    renText1.Style.TextAlignHorz = AlignHorzEnum.Right;
                    renText1.Style.TextAngle = C1angle;
                    break;
                default:
                    renText1.Style.TextAlignHorz = AlignHorzEnum.Left;
                    break;
            }


            renText1.Style.FontName = C1fontName;
            renText1.Style.FontSize = C1fontSize;
            renText1.Style.TextColor = C1fontColor;
            renText1.Style.FontBold = C1fontBold;
            renText1.Style.FontItalic = C1fontItalic;
            renText1.Style.FontStrikeout = C1fontStrikeout;
            renText1.Style.FontUnderline = C1fontUnderline;
            renText1.Style.CharSpacing = C1charSpacing;
            renText1.Style.CharWidth = C1charWidth;
            renText1.Style.LineSpacing = C1lineSpacing;
            // The AliceBlue background marks the text box area on the page.
            renText1.Style.BackColor = Color.AliceBlue;
            renText1.Style.WordWrap = false;

            // Word wrap stays off when C1Japanese is true.
            if (C1Japanese == false)
            {
                renText1.Style.WordWrap = true;//if you want to set Japanese text. Please set WordWrap is false
            }

            renText1.X = RenderX;
            renText1.Y = RenderY;
            renText1.Width = RenderWidth;
            renText1.Height = RenderHeight;

            renText1.Style.JustifyLastLine = false;
            renText1.Text = textWord;
            c1PrintDocument1.PageLayout.Overlay = renText1;
        }

        /// <summary>
        /// Clicking the label switches the step of the four position and size fields between 0.5
        /// and 0.1. numSpeed remembers the state, and an Aquamarine label shows the 0.5 step.
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {
            if (numSpeed == false)
            {
                numericUpDown1.Increment = (decimal).5;
                numericUpDown2.Increment = (decimal).5;
                numericUpDown3.Increment = (decimal).5;
                numericUpDown4.Increment = (decimal).5;
                label2.BackColor = Color.Aquamarine;
                numSpeed = true;
            }
            else
            {
                numericUpDown1.Increment = (decimal).1;
                numericUpDown2.Increment = (decimal).1;
                numericUpDown3.Increment = (decimal).1;
                numericUpDown4.Increment = (decimal).1;
                label2.BackColor = SystemColors.Control;

                numSpeed = false;

            }

        }

        /// <summary>
        /// Walks the sheets in order and returns the 1-based position of the first one whose name
        /// matches exactly, as Interop indexing needs. The == comparison is case-sensitive, so
        /// "sheet1" does not find "Sheet1". Returns 0 when nothing matches.
        /// </summary>
        private int getSheetIndex(string sheetName, Sheets shs)
        {
            int i = 0;
            foreach (_Worksheet sh in shs)
            {
                if (sheetName==sh.Name) { return i + 1; }
                i++;
            }
            return 0;
        }

        /// <summary>
        /// Only a Shift+click does anything. It switches groupNumEdit and colours numericUpDown1
        /// and numericUpDown2 Aquamarine while it is on, white when off.
        /// </summary>
        private void numericUpDown2_Click(object sender, EventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                if (groupNumEdit == false)
                {
                    groupNumEdit = true;
                    numericUpDown1.BackColor = Color.Aquamarine;
                    numericUpDown2.BackColor = Color.Aquamarine;

                }
                else
                {
                    groupNumEdit = false;
                    numericUpDown1.BackColor = Color.White;
                    numericUpDown2.BackColor = Color.White;
                    return;

                }

            }
        }

        /// <summary>
        /// Reads a trimmed cell from the sheet named by C1SheetName. The row comes from the caller
        /// as a 1-based number, and the column is the single letter right after the first comma in
        /// jj, so "c(Sheet1,D7)" reads column D. Without a comma, IndexOf gives -1 and the first
        /// character of jj is taken, so "D" also means column D.
        /// </summary>
        private string cellStringN(string jj, int rownum)
        {
            int n_wsCount = wb.Sheets.IndexOf(C1SheetName);
            if (n_wsCount < 0) return "";

            string c1 = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            int n_colCount = c1.IndexOf(jj.Substring(jj.IndexOf(",")+1, 1));
            if (n_colCount < 0) return "";

            XLSheet xls = wb.Sheets[n_wsCount];
            XLRow xlr = xls.Rows[rownum];
            XLColumn xlc = xls.Columns[n_colCount];
            // The row is made 0-based for the indexer, as in cellString.
            XLCell xle = xls[rownum - 1, n_colCount];

            return Convert.ToString(xle.Value).Trim();
        }

        /// <summary>
        /// Writes an integer to a cell of the in-memory book wb, found the same way as in
        /// cellStringN: sheet C1SheetName, letter after the first comma in jj, 1-based rownum. An
        /// unknown sheet or column returns without a write.
        /// </summary>
        private void cellSet3(string jj, int rownum,int data)
        {
            int n_wsCount = wb.Sheets.IndexOf(C1SheetName);
            if (n_wsCount < 0) return;

            string c1 = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            int n_colCount = c1.IndexOf(jj.Substring(jj.IndexOf(",")+1,1));
            if (n_colCount < 0) return;

            XLSheet xls = wb.Sheets[n_wsCount];
            XLRow xlr = xls.Rows[rownum];
            XLColumn xlc = xls.Columns[n_colCount];
            XLCell xle = xls[rownum - 1, n_colCount];

            xle.Value = data;
        }

        /// <summary>
        /// Only sets the shared canceled flag. Work under way stops only where that flag is read.
        /// </summary>
        private void button50_Click(object sender, EventArgs e)
        {
            canceled = true;
        }

        /// <summary>
        /// Treats a file as open when a process named "excel" has a main window title containing
        /// the file name without its folder. The match is a substring, so "a.xls" also matches a
        /// "data.xlsx" window. A file that Excel does not show in its title is not found.
        /// </summary>
        private bool isFileExcelOpen(string jj)
        {
            jj = System.IO.Path.GetFileName(jj);

            bool jk = false;
            System.Diagnostics.Process[] ps =System.Diagnostics.Process.GetProcessesByName("excel");
            foreach (System.Diagnostics.Process p in ps) {

                if (p.MainWindowTitle.Contains(jj))
                {
                    jk = true;
                    break;
                }
            }
            return jk;

        }

        /// <summary>
        /// Converts a unit whose text ends in "inhs" to millimetres: the number before the suffix
        /// is divided by 100 and multiplied by 25.4, the millimetres in an inch. So "850inhs"
        /// becomes about 215.9mm. Millimetres and any other unit are returned unchanged, and the
        /// string result becomes a Unit again on return.
        /// </summary>
        private Unit tomm(Unit uu)
        {
            string jl = uu.ToString();
            if ( jl.Contains("inhs") == true)
            {
                string xx1 = jl.Substring(0,jl.IndexOf("inhs"));
                // Convert.ToSingle reads the number with the current culture's decimal separator.
                double xx2 = Convert.ToSingle(xx1) / 100 * 25.4;
                return Convert.ToString(xx2) + "mm";
            }
            else if (jl.Contains("mm") == true)
            {
                return jl ;
            }
            else
            {
                return jl;
            }
        }

        /// <summary>
        /// Limits the X and width fields to the page width and the Y and height fields to the page
        /// height, all in millimetres, with 0 as the lowest value. Each field is bounded on its
        /// own, so a position plus a size can still run past the page edge.
        /// </summary>
        private void setPrinterMax()
        {
            numericUpDown1.Maximum = Convert.ToDecimal(tomm(c1PrintDocument1.PageLayout.PageSettings.Width).Value)  ;
            numericUpDown2.Maximum = Convert.ToDecimal(tomm(c1PrintDocument1.PageLayout.PageSettings.Height).Value);
            numericUpDown3.Maximum = Convert.ToDecimal(tomm(c1PrintDocument1.PageLayout.PageSettings.Width).Value);
            numericUpDown4.Maximum = Convert.ToDecimal(tomm(c1PrintDocument1.PageLayout.PageSettings.Height).Value);
            numericUpDown1.Minimum = Convert.ToDecimal(0);
            numericUpDown2.Minimum = Convert.ToDecimal(0);
            numericUpDown3.Minimum = Convert.ToDecimal(0);
            numericUpDown4.Minimum = Convert.ToDecimal(0);
        }
    }
}
