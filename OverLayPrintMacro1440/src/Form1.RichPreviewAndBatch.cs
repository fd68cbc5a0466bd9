/*
 * Builds pages in a C1 print document from the form's controls and from rows of an Excel workbook.
 * One handler sets the rich text box's contents as the page layout's overlay inside the overlap of
 * two stored rectangles, and another removes it. The batch handler loads a workbook and lets
 * selExcelDialog choose the sheet, the cell range and a print option. For each workbook row in the
 * range it walks the layout grid flex, draws each layout row through RenTextMacro or
 * RenEvenTextMacro, regenerates, prints page 1 when the row's check cell reads "1", and then
 * erases that row's renders. The handlers share form fields such as the RenderX to RenderHeight
 * units, pos1, execStr, wb and several flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using Microsoft.Win32;
using C1.C1Preview;
using C1.C1Excel;
using C1.Win.C1FlexGrid;
using GdiPlusLib;
using C1.Win.C1Preview;

namespace OverLayPrintMacro1440
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sets the rich text box's contents as c1PrintDocument1's page layout overlay, inside the
        /// overlap of two stored rectangles, and regenerates while keeping the preview's scroll
        /// position.
        /// </summary>
        private void button58_Click(object sender, EventArgs e)
        {
            // The overlay is dropped first, so a blank text box leaves none, and the preview is
            // rebuilt without it.
            c1PrintDocument1.PageLayout.Overlay  = null;
            // Trim makes a box that holds only spaces or line breaks count as blank. In that case
            // Generate runs without the scroll save and restore used below, unlike button63_Click.
            if (richTextBox1.Text.Trim() == "")
            {
                c1PrintDocument1.Generate();
                return;
            }

            // The left and top edges take the larger value from the rectangle in RenderX..RenderY2
            // and the one in RenderAX..RenderAY2. With RenderX 10mm and RenderAX 15mm, the left
            // edge becomes 15mm. The results are written back into the same fields, so a second
            // click clamps the already clamped box again and leaves it unchanged.
            this.RenderX = Math.Max(this.RenderX.Value, this.RenderAX.Value) + "mm";
            this.RenderY = Math.Max(this.RenderY.Value, this.RenderAY.Value) + "mm";
            // The right and bottom edges take the smaller value. With RenderX2 100mm and RenderAX2
            // 90mm, the right edge is 90mm.
            this.RenderX2 = Math.Min(this.RenderX2.Value, this.RenderAX2.Value) + "mm";
            this.RenderY2 = Math.Min(this.RenderY2.Value, this.RenderAY2.Value) + "mm";
            // Width and height come from the clamped edges, so these two lines must stay after the
            // four above. In the example, 90mm − 15mm gives a width of 75mm. Abs keeps the size
            // positive even when the rectangles do not overlap and the right edge ends up left of
            // the left one.
            this.RenderWidth = Math.Abs(this.RenderX2.Value - this.RenderX.Value) + "mm";
            this.RenderHeight = Math.Abs(this.RenderY2.Value - this.RenderY.Value) + "mm";

            C1.C1Preview.RenderRichText r = new C1.C1Preview.RenderRichText();
            // SplitVertBehavior Never keeps the preview engine from breaking this box vertically
            // across a page boundary.
            r.SplitVertBehavior = C1.C1Preview.SplitBehaviorEnum.Never;

            // Rtf is copied rather than Text, so the fonts, colours and other formatting from
            // richTextBox1 appear in the overlay.
            r.Rtf = this.richTextBox1.Rtf;
            r.X = this.RenderX;
            r.Y = this.RenderY;
            r.Width = this.RenderWidth;
            r.Height = this.RenderHeight;
            // The AliceBlue fill shows the extent of the overlay box on the page.
            r.Style.BackColor = System.Drawing.Color.AliceBlue;
            c1PrintDocument1.PageLayout.Overlay = r;
            // The scroll position is read before Generate and put back after it, so rebuilding the
            // pages does not move the preview away from where the user was looking.
            PointF pos1 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
            c1PrintDocument1.Generate();
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pos1;

        }

        /// <summary>
        /// Runs a print batch from an Excel workbook. Once a file is picked and the sheet, cell
        /// range and print option are chosen, each workbook row in the range is drawn by walking
        /// flex's layout rows. The row is then regenerated, printed or offered for printing when
        /// its check cell reads "1", and erased before the next row.
        /// </summary>
        private void button61_Click(object sender, EventArgs e)
        {
            // The rich text overlay from button58_Click is removed first, so it does not appear on
            // the pages built for each row.
            c1PrintDocument1.PageLayout.Overlay  = null;
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

            // The dialog opens in the folder that Gdip.GetAppPath returns. RestoreDirectory puts
            // the process's current directory back after the dialog closes.
            openFileDialog1.InitialDirectory = Gdip.GetAppPath();
            openFileDialog1.Filter = "xls file (*.xls;*.xlsx) |*.xls;*.xlsx";
            openFileDialog1.Title = "エクセルデータロード";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            // If the file dialog is cancelled, the handler ends without touching wb, the buttons
            // or the document, apart from the overlay already cleared.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The extension is matched at the end of the path in any casing.
                if (openFileDialog1.FileName.ToLower().EndsWith(".xlsx"))
                {
                    // OpenXml is the format passed for .xlsx names. The .xls branch below uses the
                    // Load overload without a format.
                    wb.Load(openFileDialog1.FileName, FileFormat.OpenXml, true);
                    C1ExcelName = openFileDialog1.FileName;
                    openFileDialog1.Dispose();
                    // excelXFlag is passed to selExcelDialog and read back from it. The workbook
                    // saves in this handler run only while it is false, so for an .xlsx file
                    // nothing is written back here.
                    excelXFlag = true;
                }
                else if (openFileDialog1.FileName.ToLower().EndsWith(".xls"))
                {
                    // When isFileExcelOpen reports the file as open, the user is only told to
                    // close it, and the load still goes ahead on the next line.
                    if (isFileExcelOpen(openFileDialog1.FileName))
                    {
                        MessageBox.Show("読み込もうとしているＥｘｃｅｌファイルがすでに開いている場合は閉じてください。");
                    }
                    wb.Load(openFileDialog1.FileName, true);
                    C1ExcelName = openFileDialog1.FileName;
                    openFileDialog1.Dispose();
                    excelXFlag = false;
                }
                else
                {
                    // Any other extension ends the handler before the buttons change or the layout
                    // is walked.
                    MessageBox.Show("EXCELのデータか確認してください。");
                    openFileDialog1.Dispose();
                    return;
                }

                // button37 is disabled and button50 shown while the batch runs. The normal end at
                // the bottom and the Cancel answers set them back.
                button37.Enabled = false;
                button50.Visible = true;
                // generateCnt is the body's render count before any row is drawn. After each row,
                // eraseLastRenders receives generateCnt - 1 and the current last index. With 4
                // renders before the batch and 6 added for a row, it receives 3 and 9.
                int generateCnt = c1PrintDocument1.Body.Children.Count;
                string content1 = "";

                // selExcelDialog is seeded with the last workbook and sheet names. It returns the
                // chosen names, the start and end cells, the print option and possibly a changed
                // excelXFlag.
                selExcelDialog frm10 = new selExcelDialog();
                frm10.excelName = C1ExcelName;
                frm10.sheetName = C1SheetName;
                frm10.endflag = 2;
                frm10.excelXFlag = excelXFlag;
                // If the sheet dialog is not confirmed, no row is drawn, but the .xls save, the
                // button reset and the wb disposal at the end still run.
                if (frm10.ShowDialog(this) == DialogResult.OK)
                {
                    excelXFlag = frm10.excelXFlag;
                    ExcelPrintOpt = frm10.printOpt;
                    // Options 1 and 2 use psr and options 3 and 4 use ps, the same split as in the
                    // print switch below. Any other value leaves printDialog1 unchanged and
                    // matches no print case, so rows are still drawn, regenerated and erased but
                    // nothing is printed.
                    switch (ExcelPrintOpt)
                    {
                        case 1:
                            printDialog1.PrinterSettings = psr;
                            break;
                        case 2:
                            printDialog1.PrinterSettings = psr;
                            break;
                        case 3:
                            printDialog1.PrinterSettings = ps;
                            break;
                        case 4:
                            printDialog1.PrinterSettings = ps;
                            break;
                    }
                    // The dialog's names replace the ones kept on the form, so the next batch
                    // opens the dialog with them.
                    C1ExcelName = frm10.excelName;
                    C1SheetName = frm10.sheetName;
                    // The cell is a single column letter plus a row number, so "A12" gives 12. Any
                    // other form, such as the two-letter column of "AA12", is refused and no row
                    // is run.
                    int RowNum, RowNumEnd;
                    // The single | makes both TryParse calls run even when the first one fails. An
                    // empty cell string makes Substring throw before TryParse is reached.
                    if (!int.TryParse(frm10.cell.Substring(1, frm10.cell.Length-1), out RowNum)
                        | !int.TryParse(frm10.cellend.Substring(1, frm10.cellend.Length - 1), out RowNumEnd))
                    {
                        MessageBox.Show("エクセルのセルの指定が違います。");
                        // Setting the end one below the start makes loopCount zero, so a bad range
                        // draws no rows but still reaches the save and button reset at the end. If
                        // the start itself failed to parse, RowNum is 0 and RowNumEnd becomes -1,
                        // which also gives zero.
                        RowNumEnd = RowNum - 1;
                    }
                    // The check column is the letter of the end cell. An end cell of "F20" makes
                    // column F the one tested for "1" and passed to cellSet3 for each row.
                    string chkColStr = frm10.cellend.Substring(0,1);
                    // With a start cell of "A3" and an end cell of "F10", loopCount is 10 − 3 + 1
                    // = 8, and the loop handles workbook rows 3 to 10 as RowNum + k1. An end row
                    // above the start row gives zero or less and no pass.
                    int loopCount = RowNumEnd - RowNum + 1;
                    int dataCnt = 0;
                    // Both flags are cleared before the first row. returnFlag is set only by the
                    // Cancel answers, and canceled is checked after each row to stop the run with
                    // a message.
                    canceled = returnFlag = false;
                    for (int k1 = 0; k1 < loopCount; k1++)         // loopCount囲い
                    {
                        // DoEvents lets the form handle pending clicks and repaints between rows,
                        // so state such as canceled can change while the batch runs.
                        Application.DoEvents();
                        // Each workbook row walks the layout grid again from grid row 1 and stops
                        // at the first layout row whose column 1 is blank, so every record is
                        // drawn with the same layout.
                        flex.Row = 1;
                        // ExcelMacro stays true while one row's layout is drawn. It is cleared
                        // after the row is finished or before the Cancel return.
                        ExcelMacro = true;

                        // A layout row with a blank column 8, 10 or 3 is skipped, and the later
                        // layout rows are still drawn.
                        while (Convert.ToString(flex[flex.Row, 1]).Trim() != "")
                        {
                            // execFlag starts true for each layout row and is set false on each
                            // skip path, including a blank even-spacing spec.
                            execFlag = true;
                            string M1treat = Convert.ToString(flex[flex.Row, 11]).Trim();
                            if (Convert.ToString(flex[flex.Row, 8]) == "")
                            {
                                execFlag = false;
                                flex.Row = flex.Row + 1;
                                continue;
                            }
                            // Column 8 goes to gridToFont and column 10 to gridToChar before the
                            // box is read. The font and character settings are therefore in place
                            // when RenTextMacro or RenEvenTextMacro draws this layout row.
                            gridToFont(Convert.ToString(flex[flex.Row, 8]));
                            if (Convert.ToString(flex[flex.Row, 10]) == "")
                            {
                                execFlag = false;
                                flex.Row = flex.Row + 1;
                                continue;
                            }
                            gridToChar(Convert.ToString(flex[flex.Row, 10]));

                            if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
                            {
                                execFlag = false;
                                flex.Row = flex.Row + 1;
                                continue;
                            }
                            // Columns 3 to 6 hold the box edges as plain numbers that become
                            // millimetre units. X and Y are used as given, so if column 5 is
                            // smaller than column 3 the box still starts at column 3 and only its
                            // width is made positive.
                            RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
                            RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
                            RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
                            RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
                            // With edges 20, 30, 80 and 45, the box is 60mm wide and 15mm high.
                            RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
                            RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";

                            // dataCnt counts the layout rows that reached the drawing switch for
                            // the current workbook row. It goes back to zero after each row and on
                            // Cancel.
                            dataCnt++;
                            // pos1 here is a form field, not a local as in the other handlers. It
                            // keeps the scroll position from before the last layout row was drawn,
                            // so options 2 and 4 can return the preview there before asking.
                            pos1 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

                            // Column 1 picks how the text is drawn. A kind that matches no case
                            // draws nothing, but the layout row still adds the current execStr to
                            // content1.
                            switch(Convert.ToString(flex[flex.Row, 1]).Trim())      // 何行目の文字かで実行を切り替える
                            {
                                // The three plain-text kinds differ only in RenTextMacro's second
                                // argument: 0, 1 and 2. Column 11 names the workbook column, and
                                // cellStringN is given that column and row RowNum + k1. A blank
                                // result draws nothing.
                                case "文字列左":
                                    if (Convert.ToString(flex[flex.Row, 11]) != "")     // 折り返し幅列が空白でなければ執行
                                    {
                                        execStr = cellStringN(Convert.ToString(flex[flex.Row, 11]), RowNum + k1);
                                        if (execStr.Trim() != "")
                                        {
                                            RenTextMacro(execStr, 0, 0);
                                        }
                                    }
                                    break;
                                case "文字列中":
                                    if (Convert.ToString(flex[flex.Row, 11]) != "")
                                    {
                                        execStr = cellStringN(Convert.ToString(flex[flex.Row, 11]), RowNum + k1);
                                        if (execStr.Trim() != "")
                                        {
                                            RenTextMacro(execStr, 1, 0);
                                        }
                                    }
                                    break;
                                case "文字列右":
                                    if (Convert.ToString(flex[flex.Row, 11]) != "")
                                    {
                                        execStr = cellStringN(Convert.ToString(flex[flex.Row, 11]), RowNum + k1);
                                        if (execStr.Trim() != "")
                                        {
                                            RenTextMacro(execStr, 2, 0);
                                        }
                                    }
                                    break;
                                // The vertical kind puts one character per line. In ofRich1, each
                                // character of the converted text is followed by a carriage
                                // return. Characters found in Zen1R are blanked to an ideographic
                                // space in ofRich1 and placed in ofRich2 as the Zen2R character at
                                // the same index. ofRich2 holds ideographic spaces everywhere
                                // else. Both strings are drawn, the first with third argument 1
                                // and the second with 3.
                                case "縦一行":
                                    if (Convert.ToString(flex[flex.Row, 11]) != "")     // 折り返し幅列が空白でなければ執行
                                    {
                                        execStr = cellStringN(Convert.ToString(flex[flex.Row, 11]), RowNum + k1);   // スプレッドから一行のセルを文字列で取得
                                        if (execStr.Trim() != "")
                                        {
                                            Char[,] M3textZxY;
                                            String M3text = execStr.Trim();
                                            int M3textCount = M3text.Length;

                                            M3textZxY = new Char[1, M3textCount];
                                            for (int charIndex = 0; charIndex < M3textCount; charIndex++)
                                            {
                                                M3textZxY[0, charIndex] = Convert.ToChar("\u3000");
                                            }
                                            for (int charIndex = 0; charIndex < M3textCount; charIndex++)
                                            {
                                                // hanToZen is called on the whole trimmed text for
                                                // every index, and the character at that index is
                                                // taken. Its result must therefore be at least as
                                                // long as the input, or Substring throws.
                                                M3textZxY[0, charIndex] = Convert.ToChar(hanToZen(M3text).Substring(charIndex, 1));
                                            }
                                            // ofRich1 has two slots per character, the character
                                            // and a line break, so "ABC" gives A, CR, B, CR, C,
                                            // CR. ofRich2 has one slot per character and no line
                                            // breaks.
                                            ofRich1 = new char[M3text.Length * 2];
                                            ofRich2 = new char[M3text.Length];
                                            for (int M3textCount2 = 0; M3textCount2 < M3text.Length; M3textCount2++)
                                            {
                                                ofRich1[2 * M3textCount2] = M3textZxY[0, M3textCount2];
                                                ofRich1[2 * M3textCount2 + 1] = '\r';
                                                for (int zenIndex = 0; zenIndex < Zen1R.Length; zenIndex++)
                                                {
                                                    if (M3textZxY[0, M3textCount2] == Zen1R[zenIndex])
                                                    {
                                                        ofRich1[2 * M3textCount2] = '\u3000';
                                                    }
                                                }
                                            }
                                            // Suppose the second of three characters equals
                                            // Zen1R[j]. Then ofRich1 reads char, CR, space, CR,
                                            // char, CR and ofRich2 reads space, Zen2R[j], space.
                                            // If a character matches more than one Zen1R entry,
                                            // the last matching index wins in ofRich2.
                                            for (int M3textCount2 = 0; M3textCount2 < M3text.Length; M3textCount2++)
                                            {
                                                ofRich2[M3textCount2] = '\u3000';
                                                for (int zenIndex = 0; zenIndex < Zen1R.Length; zenIndex++)
                                                {
                                                    if (M3textZxY[0, M3textCount2] == Zen1R[zenIndex])
                                                    {
                                                        ofRich2[M3textCount2] = Zen2R[zenIndex];
                                                    }
                                                }
                                            }

                                            // Both layers go to RenTextMacro with first argument 5
                                            // and third arguments 1 and 3. They share the layout
                                            // box and the font and character settings set above.
                                            RenTextMacro(new string(ofRich1), 5, 1);
                                            RenTextMacro(new string(ofRich2), 5, 3);
                                        }
                                    }
                                    break;
                                // This case matches the vertical kind above step for step. Only
                                // the first RenTextMacro argument differs, 6 instead of 5.
                                case "縦一行下揃":
                                    if (Convert.ToString(flex[flex.Row, 11]) != "")     // 折り返し幅列が空白でなければ執行
                                    {
                                        execStr = cellStringN(Convert.ToString(flex[flex.Row, 11]), RowNum + k1);   // スプレッドから一行のセルを文字列で取得
                                        if (execStr.Trim() != "")
                                        {
                                            Char[,] M3textZxY;
                                            String M3text = execStr.Trim();
                                            int M3textCount = M3text.Length;

                                            M3textZxY = new Char[1, M3textCount];
                                            for (int charIndex = 0; charIndex < M3textCount; charIndex++)
                                            {
                                                M3textZxY[0, charIndex] = Convert.ToChar("\u3000");
                                            }
                                            for (int charIndex = 0; charIndex < M3textCount; charIndex++)
                                            {
                                                M3textZxY[0, charIndex] = Convert.ToChar(hanToZen(M3text).Substring(charIndex, 1));
                                            }
                                            ofRich1 = new char[M3text.Length * 2];
                                            ofRich2 = new char[M3text.Length];
                                            for (int M3textCount2 = 0; M3textCount2 < M3text.Length; M3textCount2++)
                                            {
                                                ofRich1[2 * M3textCount2] = M3textZxY[0, M3textCount2];
                                                ofRich1[2 * M3textCount2 + 1] = '\r';
                                                for (int zenIndex = 0; zenIndex < Zen1R.Length; zenIndex++)
                                                {
                                                    if (M3textZxY[0, M3textCount2] == Zen1R[zenIndex])
                                                    {
                                                        ofRich1[2 * M3textCount2] = '\u3000';
                                                    }
                                                }
                                            }
                                            for (int M3textCount2 = 0; M3textCount2 < M3text.Length; M3textCount2++)
                                            {
                                                ofRich2[M3textCount2] = '\u3000';
                                                for (int zenIndex = 0; zenIndex < Zen1R.Length; zenIndex++)
                                                {
                                                    if (M3textZxY[0, M3textCount2] == Zen1R[zenIndex])
                                                    {
                                                        ofRich2[M3textCount2] = Zen2R[zenIndex];
                                                    }
                                                }
                                            }

                                            RenTextMacro(new string(ofRich1), 6, 1);
                                            RenTextMacro(new string(ofRich2), 6, 3);
                                        }
                                    }
                                    break;
                                // The even-spacing kinds read a spec from column 2. The character
                                // at index 1 is the pad, and the text from index 3 is the box
                                // count. A spec shorter than four characters makes these Substring
                                // calls or ToByte throw, and a count above 255 does not fit the
                                // byte.
                                case "均等文字左":
                                    if (Convert.ToString(flex[flex.Row, 11]) != "")     // 折り返し幅列が空白でなければ执行
                                    {
                                        String M2textZenHan;
                                        M2textZenHan = Convert.ToString(flex[flex.Row, 2]).Trim();
                                        if (M2textZenHan == "")
                                        {
                                            execFlag = false;
                                            // This break leaves the switch, not the layout loop,
                                            // so the layout row still advances and the unchanged
                                            // execStr is added to content1.
                                            break;
                                        }
                                        String M2subZenHan = M2textZenHan.Substring(1, 1);
                                        M1numEvenText = Convert.ToByte(M2textZenHan.Trim().Substring(3, M2textZenHan.Length - 3));        // 枠数の抽出

                                        String M2subZenHan1 = M2textZenHan.Substring(1, 1);
                                        // The text is padded to the box count and cut back to it
                                        // below. With 5 boxes and pad '＊', "AB" becomes "AB＊＊＊"
                                        // and "ABCDEFG" becomes "ABCDE". A blank source cell pads
                                        // to all pad characters, so the Trim test skips it only
                                        // when the pad character is whitespace.
                                        execStr = cellStringN(Convert.ToString(flex[flex.Row, 11]), RowNum + k1).Trim().PadRight(M1numEvenText, Convert.ToChar(M2subZenHan1)); // スプレッドから一行のセルを文字列で取得
                                        if (execStr.Trim() != "")
                                        {
                                            // Cutting to M1numEvenText gives RenEvenTextMacro
                                            // exactly one character per box. With a box count of
                                            // 0, PadRight does nothing and the cut gives an empty
                                            // string.
                                            execStr = execStr.Substring(0, M1numEvenText);
                                            RenEvenTextMacro(execStr);
                                        }
                                    }
                                    break;
                                case "均等文字右":
                                    if (Convert.ToString(flex[flex.Row, 11]) != "")     // 折り返し幅列が空白でなければ执行
                                    {
                                        String M2textZenHan;
                                        M2textZenHan = Convert.ToString(flex[flex.Row, 2]).Trim();
                                        if (M2textZenHan == "")
                                        {
                                            execFlag = false;
                                            break;
                                        }
                                        String M2subZenHan = M2textZenHan.Substring(1, 1);
                                        M1numEvenText = Convert.ToByte(M2textZenHan.Trim().Substring(3, M2textZenHan.Length - 3));        // 枠数の抽出

                                        // The right-aligned case pads on the left with the spec's
                                        // character. Substring(0, n) still
                                        // keeps the leftmost characters when the text is longer
                                        // than the box count.
                                        execStr = cellStringN(Convert.ToString(flex[flex.Row, 11]), RowNum + k1).Trim().PadLeft(M1numEvenText, Convert.ToChar(M2subZenHan)); // スプレッドから一行のセルを文字列で取得
                                        if (execStr.Trim() != "")
                                        {
                                            // With 5 boxes and pad '＊', "AB" becomes "＊＊＊AB" while
                                            // "ABCDEFG" still becomes "ABCDE".
                                            execStr = execStr.Substring(0, M1numEvenText);
                                            RenEvenTextMacro(execStr);
                                        }
                                    }
                                    break;
                            }
                            // content1 gathers the text of every layout row that passed the skip
                            // checks, each after a "\n\r" pair. Options 2 and 4 show it as the
                            // question's text and clear it, and it is also cleared after each
                            // workbook row.
                            content1 = content1 + "\n\r" + execStr;
                            flex.Row = flex.Row + 1;
                        }

                        try
                        {
                            // Generate runs once per workbook row, after all its layout rows are
                            // drawn. A failure only shows a message, and the print step below
                            // still runs on whatever the document holds.
                            c1PrintDocument1.Generate();
                        }
                        catch
                        {
                            MessageBox.Show("エラーが発生しました。");
                        }

                        // Only rows whose cellStringN value for the check column is exactly "1"
                        // are printed. Other rows are drawn, regenerated and erased without
                        // printing. After the print, cellSet3 is given the same column and row
                        // with 2, or with 3 when the user answers No.
                        if (cellStringN(chkColStr, RowNum + k1) == "1")
                        {
                            switch (ExcelPrintOpt)
                            {
                                // Option 1 prints each checked row straight to psr, without
                                // asking.
                                case 1:
                                    // An empty body has nothing to print, and the row is left as
                                    // it is.
                                    if (c1PrintDocument1.Body.Children.Count == 0)      // ドキュメントbodyのレンダーの数
                                    {
                                        break;
                                    }
                                    // Copies is reset to 1 before each print, and OutputRange(1)
                                    // limits the job to page 1.
                                    psr.Copies = short.Parse("1");
                                    OutputRange outputRange0 = new OutputRange(1);
                                    c1PrintDocument1.Print(psr, outputRange0, false);
                                    cellSet3(chkColStr, RowNum + k1, 2);
                                    break;
                                // Option 2 asks for each checked row, with content1 as the
                                // message. Yes prints and passes 2, No passes 3, and Cancel ends
                                // the whole batch.
                                case 2:
                                    if (c1PrintDocument1.Body.Children.Count == 0)      // ドキュメントbodyのレンダーの数
                                    {
                                        break;
                                    }
                                    psr.Copies = short.Parse("1");
                                    // The preview is scrolled back to the saved position, so the
                                    // user sees this row's page while answering.
                                    c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pos1;
                                    DialogResult result;
                                    result = MessageBox.Show(content1, "通常個別印刷", MessageBoxButtons.YesNoCancel);
                                    content1 = "";
                                    if (result == DialogResult.Cancel)
                                    {
                                        // On Cancel an .xls workbook is saved here and the buttons
                                        // are reset, because the returnFlag exit does not reach
                                        // the save and reset at the end of the handler.
                                        if (excelXFlag == false) wb.Save(C1ExcelName);
                                        button50.Visible = false;
                                        button37.Enabled = true;
                                        canceled = false;
                                        returnFlag = true;
                                        // This row's renders are erased here, since the return
                                        // below never reaches the erase after the switch.
                                        eraseLastRenders(generateCnt - 1, c1PrintDocument1.Body.Children.Count - 1);
                                        dataCnt = 0;
                                        content1 = "";
                                    }
                                    else if (result == DialogResult.Yes)
                                    {
                                        outputRange0 = new OutputRange(1);
                                        c1PrintDocument1.Print(psr, outputRange0, true);
                                        cellSet3(chkColStr, RowNum + k1, 2);
                                    }
                                    else
                                    {
                                        // No passes 3 for the row, saves an .xls workbook and
                                        // resets the buttons and canceled. The loop then goes on
                                        // to the next row with button50 hidden.
                                        cellSet3(chkColStr, RowNum + k1, 3);
                                        if (excelXFlag == false) wb.Save(C1ExcelName);
                                        button50.Visible = false;
                                        button37.Enabled = true;
                                        canceled = false;
                                    }
                                    break;
                                // Option 3 prints each checked row to ps without asking, with the
                                // background image removed for the print.
                                case 3:
                                    if (c1PrintDocument1.Body.Children.Count == 0)      // ドキュメントbodyのレンダーの数
                                    {
                                        break;
                                    }
                                    // Options 3 and 4 print without the background image, so they
                                    // need a watermark to remove. Without one, the run ends after
                                    // this row, as after the last row.
                                    if (c1PrintDocument1.PageLayout.Watermark == null)
                                    {
                                        MessageBox.Show("現在のデータでは下絵データが有りません。");
                                        k1 = loopCount;
                                        break;
                                    }

                                    // The current watermark is kept in riWatermark so it can be
                                    // put back after printing.
                                    RenderObject riWatermark = new RenderImage();
                                    riWatermark = c1PrintDocument1.PageLayout.Watermark;
                                    // Offsets are in millimetres. Every body render is moved by
                                    // them before printing and moved back after it, so only the
                                    // printout is nudged. With offsetX 1.5, a render at 20mm
                                    // prints at 21.5mm and returns to 20mm. Render positions are
                                    // read as millimetres, so renders must be placed in mm. The
                                    // two loops must keep opposite signs or the preview drifts
                                    // after each row.
                                    if (offsetX != 0 || offsetY != 0)       // EXCEL印刷位置の微調整を、下絵ありの場合も行う。
                                    {
                                        RenderObject r;
                                        // Each child is taken from the body, its X and Y are
                                        // shifted, and it is removed and reinserted at its own
                                        // index. The body's order and count therefore stay the
                                        // same.
                                        for (int k = 0; k < c1PrintDocument1.Body.Children.Count; k++)
                                        {
                                            switch (c1PrintDocument1.Body.Children[k].ToString())
                                            {
                                                case "C1.C1Preview.RenderText":
                                                    r = new RenderText();
                                                    break;
                                                case "C1.C1Preview.RenderImage":
                                                    r = new RenderImage();
                                                    break;
                                                case "C1.C1Preview.RenderRichText":
                                                    r = new RenderRichText();
                                                    break;
                                                case "C1.C1Preview.RenderLine":
                                                    r = new RenderLine();
                                                    break;
                                                case "C1.C1Preview.RenderRectangle":
                                                    r = new RenderRectangle();
                                                    break;
                                                case "C1.C1Preview.RenderRoundRectangle":
                                                    r = new RenderRoundRectangle();
                                                    break;
                                            }

                                            r = c1PrintDocument1.Body.Children[k];
                                            r.X = (r.X.Value + offsetX) + "mm";
                                            r.Y = (r.Y.Value + offsetY) + "mm";
                                            c1PrintDocument1.Body.Children.RemoveAt(k);
                                            c1PrintDocument1.Body.Children.Insert(k, r);
                                        }
                                    }

                                    // The watermark is removed only for the print and restored at
                                    // after it, so the page goes out without the background image.
                                    // Generate and Reflow must run after both the removal and the
                                    // shift so the printed page shows them.
                                    c1PrintDocument1.PageLayout.Watermark = null;
                                    c1PrintDocument1.Generate();
                                    c1PrintDocument1.Reflow();
                                    ps.Copies = short.Parse("1");
                                    OutputRange outputRange = new OutputRange(1);
                                    c1PrintDocument1.Print(ps, outputRange, false);
                                    // The row is passed to cellSet3 with 2 right after the print
                                    // call, before the watermark and positions are restored.
                                    cellSet3(chkColStr, RowNum + k1, 2);
                                    // Putting the watermark back and subtracting the same offsets
                                    // returns the body to its state before the print. The Generate
                                    // and Reflow after the loop make the preview show it.
                                    c1PrintDocument1.PageLayout.Watermark = riWatermark;
                                    if (offsetX != 0 || offsetY != 0)       // EXCEL印刷位置の微調整を、下絵ありの場合も行う。
                                    {
                                        RenderObject r;
                                        for (int k = 0; k <= c1PrintDocument1.Body.Children.Count - 1; k++)
                                        {
                                            switch (c1PrintDocument1.Body.Children[k].ToString())
                                            {
                                                case "C1.C1Preview.RenderText":
                                                    r = new RenderText();
                                                    break;
                                                case "C1.C1Preview.RenderImage":
                                                    r = new RenderImage();
                                                    break;
                                                case "C1.C1Preview.RenderRichText":
                                                    r = new RenderRichText();
                                                    break;
                                                case "C1.C1Preview.RenderLine":
                                                    r = new RenderLine();
                                                    break;
                                                case "C1.C1Preview.RenderRectangle":
                                                    r = new RenderRectangle();
                                                    break;
                                                case "C1.C1Preview.RenderRoundRectangle":
                                                    r = new RenderRoundRectangle();
                                                    break;
                                            }

                                            r = c1PrintDocument1.Body.Children[k];
                                            r.X = (r.X.Value - offsetX) + "mm";
                                            r.Y = (r.Y.Value - offsetY) + "mm";
                                            c1PrintDocument1.Body.Children.RemoveAt(k);
                                            c1PrintDocument1.Body.Children.Insert(k, r);
                                        }
                                    }
                                    c1PrintDocument1.Generate();
                                    c1PrintDocument1.Reflow();
                                    break;
                                // Option 4 is option 3 with a question. The offsets and the
                                // watermark removal are applied first, so the preview shows the
                                // page as it would print. The user then answers Yes to print, No
                                // to pass 3, or Cancel to end the batch.
                                case 4:
                                    if (c1PrintDocument1.Body.Children.Count == 0)      // ドキュメントbodyのレンダーの数
                                    {
                                        break;
                                    }
                                    if (c1PrintDocument1.PageLayout.Watermark == null)
                                    {
                                        MessageBox.Show("現在のデータでは下絵データが有りません。\n上の通常印刷のアイコンをクリックして印刷してください。");
                                        k1 = loopCount;
                                        break;
                                    }
                                    RenderObject riWatermark2 = new RenderImage();
                                    riWatermark2 = c1PrintDocument1.PageLayout.Watermark;
                                    if (offsetX != 0 || offsetY != 0)       // EXCEL印刷位置の微調整を、下絵ありの場合も行う。
                                    {
                                        RenderObject r;
                                        for (int k = 0; k < c1PrintDocument1.Body.Children.Count; k++)
                                        {
                                            switch (c1PrintDocument1.Body.Children[k].ToString())
                                            {
                                                case "C1.C1Preview.RenderText":
                                                    r = new RenderText();
                                                    break;
                                                case "C1.C1Preview.RenderImage":
                                                    r = new RenderImage();
                                                    break;
                                                case "C1.C1Preview.RenderRichText":
                                                    r = new RenderRichText();
                                                    break;
                                                case "C1.C1Preview.RenderLine":
                                                    r = new RenderLine();
                                                    break;
                                                case "C1.C1Preview.RenderRectangle":
                                                    r = new RenderRectangle();
                                                    break;
                                                case "C1.C1Preview.RenderRoundRectangle":
                                                    r = new RenderRoundRectangle();
                                                    break;
                                            }

                                            r = c1PrintDocument1.Body.Children[k];
                                            r.X = (r.X.Value + offsetX) + "mm";
                                            r.Y = (r.Y.Value + offsetY) + "mm";
                                            c1PrintDocument1.Body.Children.RemoveAt(k);
                                            c1PrintDocument1.Body.Children.Insert(k, r);
                                        }
                                    }

                                    c1PrintDocument1.PageLayout.Watermark = null;
                                    c1PrintDocument1.Generate();
                                    c1PrintDocument1.Reflow();
                                    // Scrolling back after the regenerate lets the user see this
                                    // row's page without the background while answering.
                                    c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pos1;
                                    ps.Copies = short.Parse("1");
                                    result = MessageBox.Show(content1, "下絵抜き個別印刷", MessageBoxButtons.YesNoCancel);
                                    content1 = "";
                                    if (result == DialogResult.Cancel)
                                    {
                                        if (excelXFlag == false) wb.Save(C1ExcelName);
                                        button50.Visible = false;
                                        button37.Enabled = true;
                                        canceled = false;
                                        returnFlag = true;
                                        // On Cancel the row's renders are erased before the
                                        // watermark and offsets are restored below, so the shift
                                        // back applies only to the renders that remain.
                                        eraseLastRenders(generateCnt - 1, c1PrintDocument1.Body.Children.Count - 1);
                                        dataCnt = 0;
                                    }
                                    else if (result == DialogResult.Yes)
                                    {
                                        outputRange = new OutputRange(1);
                                        c1PrintDocument1.Print(ps, outputRange, false);
                                        cellSet3(chkColStr, RowNum + k1, 2);
                                    }
                                    else
                                    {
                                        // Unlike option 2, No here only passes 3. There is no save
                                        // or button reset, and the batch continues.
                                        cellSet3(chkColStr, RowNum + k1, 3);
                                    }
                                    // The watermark and positions are restored whatever the
                                    // answer. On Cancel the handler then returns below.
                                    c1PrintDocument1.PageLayout.Watermark = riWatermark2;
                                    if (offsetX != 0 || offsetY != 0)       // EXCEL印刷位置の微調整
                                    {
                                        RenderObject r;
                                        for (int k = 0; k <= c1PrintDocument1.Body.Children.Count - 1; k++)
                                        {
                                            switch (c1PrintDocument1.Body.Children[k].ToString())
                                            {
                                                case "C1.C1Preview.RenderText":
                                                    r = new RenderText();
                                                    break;
                                                case "C1.C1Preview.RenderImage":
                                                    r = new RenderImage();
                                                    break;
                                                case "C1.C1Preview.RenderRichText":
                                                    r = new RenderRichText();
                                                    break;
                                                case "C1.C1Preview.RenderLine":
                                                    r = new RenderLine();
                                                    break;
                                                case "C1.C1Preview.RenderRectangle":
                                                    r = new RenderRectangle();
                                                    break;
                                                case "C1.C1Preview.RenderRoundRectangle":
                                                    r = new RenderRoundRectangle();
                                                    break;
                                            }

                                            r = c1PrintDocument1.Body.Children[k];
                                            r.X = (r.X.Value - offsetX) + "mm";
                                            r.Y = (r.Y.Value - offsetY) + "mm";
                                            c1PrintDocument1.Body.Children.RemoveAt(k);
                                            c1PrintDocument1.Body.Children.Insert(k, r);
                                        }
                                    }
                                    c1PrintDocument1.Generate();
                                    c1PrintDocument1.Reflow();
                                    break;
                            }
                            // returnFlag is set only by a Cancel answer, and the handler then
                            // leaves at once. The steps below this point are not reached from
                            // here.
                            if (returnFlag)
                            {
                                ExcelMacro = false;
                                return;
                            }
                        }
                        // The index range of the renders drawn for this workbook row goes to
                        // eraseLastRenders, so the next row is drawn on a body without them.
                        eraseLastRenders(generateCnt-1, c1PrintDocument1.Body.Children.Count-1);
                        dataCnt = 0;
                        content1 = "";
                        ExcelMacro = false;
                        // canceled is read only after a row is finished, so a stop takes effect
                        // between rows, never in the middle of one.
                        if (canceled)
                        {
                            MessageBox.Show(this, "ユーザーにより中止されました。");
                            break;
                        }
                    }
                }
                // Only .xls workbooks are saved back here, which keeps the values given to
                // cellSet3 in the file. A save failure, such as the file being open elsewhere,
                // only shows a message.
                if (excelXFlag == false)
                {
                    try
                    {
                        wb.Save(C1ExcelName);
                    }
                    catch
                    {
                        MessageBox.Show("Excelファイルが別途開いています。\n\r閉じてファイル内容（チェック列）を確認してください。");
                    }
                }
                // The buttons are reset on the normal end, including when the sheet dialog was
                // cancelled or the cell range was refused.
                button50.Visible = false;
                button37.Enabled = true;
                // wb is disposed after every batch that got past the file dialog and did not end
                // with a Cancel answer.
                if (wb != null) wb.Dispose();
            }
        }

        /// <summary>
        /// Removes the overlay set by button58_Click and regenerates, putting the preview's scroll
        /// position back afterwards.
        /// </summary>
        private void button63_Click(object sender, EventArgs e)
        {
            PointF pos1 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
            c1PrintDocument1.PageLayout.Overlay = null;
            c1PrintDocument1.Generate();
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pos1;
        }
    }
}
