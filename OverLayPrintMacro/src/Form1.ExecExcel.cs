/*
 * Loads an Excel workbook picked in a file dialog into wb and turns the layout rows of the flex
 * grid into C1 render objects on c1PrintDocument1, taking each element's text from the workbook.
 * Grid column 1 names the element type, columns 3 to 6 give two corner points in millimetres, 8, 9
 * and 10 go to gridToFont, gridToLine and gridToChar, 11 names the source cell and 2 holds extra
 * options. With Shift held, a dialog picks a range of Excel rows, and each row is laid out,
 * printed or confirmed according to its check cell and print option, marked through cellSet3 and
 * erased again. Without Shift, the layout is drawn once into the preview.
 */
using GdiPlusLib;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using C1.C1Preview;
using C1.C1Excel;
using C1.Win.C1Preview;


namespace OverLayPrintMacro
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Event handler with the standard sender and EventArgs signature; neither argument is
        /// read, and all input comes from the dialogs, the workbook and the flex grid.
        /// </summary>
        private void btnExecExcell(object sender, EventArgs e)
        {
            // クリア V2.0.6

            c1PrintDocument1.PageLayout.Overlay = null;

            // Excelデータ取り込み
            bool shiftFlag = false;
            // Control.ModifierKeys is read once, when the handler starts, so Shift has to be held
            // as the button is pressed; releasing or pressing it later does not change which
            // branch runs.
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                shiftFlag = true;
                }

            // FilterIndex 1 picks the only filter entry, since the index is one-based, and
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = Gdip.GetAppPath();//アプリケーションパス取得
            dialog.Filter = "xls file (*.xls;*.xlsx) |*.xls;*.xlsx";
            dialog.Title = "エクセルデータロード";
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;
            
            // Only an OK answer reaches the loading and layout code; a cancelled dialog skips
            // straight to the wb.Dispose check at the end of the handler.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // xlsxの時
                if (dialog.FileName.ToLower().EndsWith(".xlsx"))
                {
                    // The extension test is done on the lower-cased name, so "BOOK.XLSX" matches
                    // too. An .xlsx file is loaded as OpenXml and excelXFlag becomes true, which
                    // keeps the later wb.Save calls from writing back to it.
                    wb.Load(dialog.FileName, FileFormat.OpenXml, true);
                    C1ExcelName = dialog.FileName;
                    dialog.Dispose();
                    excelXFlag = true;
                }
                // xls時
                else if (dialog.FileName.ToLower().EndsWith(".xls"))
                {
                    // isFileExcelOpen only decides whether the message is shown; the load below
                    // runs whether or not it returns true.
                    if (isFileExcelOpen(dialog.FileName))
                    {
                        MessageBox.Show("読み込もうとしているＥｘｃｅｌファイルがすでに開いている場合は閉じてください。");
                    }
                    // The .xls path uses the Load overload without a format argument, and
                    // excelXFlag false marks the workbook as one that is saved back to C1ExcelName
                    // when the run ends or is cancelled.
                    wb.Load(dialog.FileName, true);
                    C1ExcelName = dialog.FileName;
                    dialog.Dispose();
                    excelXFlag = false;
                }
                else
                {
                    // Any other extension shows the message and returns here, before the
                    // wb.Dispose check at the end of the handler is reached.
                    MessageBox.Show("EXCELのデータか確認してください。");
                    dialog.Dispose();
                    return;
                }

                // Shift selects the repeated run over a range of Excel rows; without it the grid
                // layout is drawn once from fixed cell references.
                if (shiftFlag)
                {
                    // シフト押下の場合

                    button37.Enabled = false;
                    // button37 is disabled and button50 shown for the length of the run; both are
                    // put back when the run ends or the user cancels from a confirmation box.
                    button50.Visible = true;

                    // The body's child count before any row is drawn marks where the objects added
                    // per Excel row begin, so eraseLastRenders can remove just those after each
                    // row.
                    int baseOfRenderCount = c1PrintDocument1.Body.Children.Count;

                    // Collects the text of every element drawn for the current Excel row; options
                    // 2 and 4 show it in the confirmation box, and it is emptied after each row.
                    string strAllExcel = "";

                    // 繰り返しダイアログ表示
                    selExcelDialog SelExDialog = new selExcelDialog();
                    // The selection dialog is preloaded with the current workbook, sheet and
                    // format flag; endflag is set to 2 before it opens.
                    SelExDialog.excelName = C1ExcelName;
                    SelExDialog.sheetName = C1SheetName;
                    SelExDialog.endflag = 2;
                    SelExDialog.excelXFlag = excelXFlag;

                    // Only OK starts the row loop; any other answer falls through to the save and
                    // button restore after this block.
                    if (SelExDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        // The dialog may hand back a different format flag, print option, workbook
                        // name, sheet name and cell range, and all of them replace the form's
                        // current values before the loop starts.
                        excelXFlag = SelExDialog.excelXFlag;
                        
                        ExcelPrintOpt = SelExDialog.printOpt;

                        // プリンタを選択
                        switch (ExcelPrintOpt)
                        {
                            // Options 1 and 2 print through psr and options 3 and 4 through ps,
                            // and the print dialog is pointed at the same settings object. A value
                            // outside 1 to 4 leaves the print dialog as it was and, further down,
                            // prints and marks no row.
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
                        
                        // C1ExcelName is the name later passed to wb.Save, so it follows whatever
                        // the selection dialog returned rather than the file loaded above.
                        C1ExcelName = SelExDialog.excelName;
                        C1SheetName = SelExDialog.sheetName;

                        // Each reference is read as exactly one column letter followed by the row
                        // number, so "C2" gives 2. Any other form, such as the two-letter column
                        // of "AA5", is refused and no row is run.
                        int cellStartInt, cellEndInt;
                        // The single | evaluates both TryParse calls even when the first one
                        // fails, so cellEndInt is always assigned before the fallback line can
                        // read cellStartInt.
                        if (!int.TryParse(SelExDialog.cell.Substring(1, SelExDialog.cell.Length - 1), out cellStartInt)
                            | !int.TryParse(SelExDialog.cellend.Substring(1, SelExDialog.cellend.Length - 1), out cellEndInt))
                        {
                            MessageBox.Show("エクセルのセルの指定が違います。");
                            // With the end set one below the start, cellEndInt - cellStartInt + 1
                            // is 0; when the first parse failed, cellStartInt is 0 and the end
                            // becomes -1, which still gives a count of 0.
                            cellEndInt = cellStartInt - 1;
                        }

                        // The first character of the end reference is the check column: each Excel
                        // row's check cell is read from this column with cellStringN and written
                        // back with cellSet3.
                        string cellChk = SelExDialog.cellend.Substring(0, 1);

                        // For a start of "B3" and an end of "D7" this gives 7 - 3 + 1 = 5 Excel
                        // rows, 3 to 7, with D as the check column.
                        int intCelCnt = cellEndInt - cellStartInt + 1;

                        int cntR = 0;

                        // canceled and returnFlag are reset once before the loop; returnFlag
                        // becomes true only on a Cancel answer to a confirmation box and makes the
                        // handler return after that row.
                        canceled = returnFlag = false;

                        // 繰り返し処理
                        for (int i = 0; i < intCelCnt; i++)
                        {
                            // Cancel
                            Application.DoEvents();

                            // Application.DoEvents just above lets queued window messages such as
                            // clicks be handled between Excel rows; canceled is read only after
                            // the row has been laid out, printed and cleared. Row 1 is the first
                            // layout row read for every Excel row.
                            flex.Row = 1;
                            ExcelMacro = true;

                            // The layout is walked until the first grid row whose column 1 is
                            // blank, so layout rows placed after a blank one are never reached.
                            while (Convert.ToString(flex[flex.Row, 1]).Trim() != "")
                            {
                                // execFlag is true for a layout row that passes its checks and is
                                // set false when the row is skipped.
                                execFlag = true;

                                // A layout row missing its font, character setting or X position is
                                // skipped, as in the single-pass branch below, and the later layout
                                // rows are still drawn.
                                if (Convert.ToString(flex[flex.Row, 8]) == "")
                                {
                                    execFlag = false;
                                    flex.Row++;
                                    continue;
                                }

                                // gridToFont and gridToChar are each called only after their
                                // column has been found non-empty, and both run before the
                                // position is read, so their settings are in place for this row's
                                // render call.
                                gridToFont(Convert.ToString(flex[flex.Row, 8]));

                                if (Convert.ToString(flex[flex.Row, 10]) == "")
                                {
                                    execFlag = false;
                                    flex.Row++;
                                    continue;
                                }
                                gridToChar(Convert.ToString(flex[flex.Row, 10]));

                                if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
                                {
                                    execFlag = false;
                                    flex.Row++;
                                    continue;
                                }

                                // Columns 3 to 6 become unit values in millimetres. For X "10", Y
                                // "20", X2 "60" and Y2 "35" the box starts at 10mm, 20mm and is
                                // 50mm wide and 15mm high, since width and height are the absolute
                                // differences.
                                RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
                                RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
                                RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
                                RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
                                RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
                                RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
                                // cntR counts the layout rows that passed the checks for the
                                // current Excel row and is reset to 0 when the row is cleared.
                                cntR++;

                                // The preview scroll position is saved before drawing so that
                                // options 2 and 4 can put the view back there before asking the
                                // user.
                                pos1 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

                                // Only the text and even-text types have cases here; any other
                                // type named in column 1 draws nothing in the repeated run,
                                // although its row still passes the checks above and counts in
                                // cntR.
                                switch (Convert.ToString(flex[flex.Row, 1]).Trim())
                                {
                                    // 文字列左
                                    case "文字列左":
                                        // An empty column 11 leaves this element undrawn; the row
                                        // still counts as passed.
                                        if (Convert.ToString(flex[flex.Row, 11]) == "")
                                        {
                                            break;
                                        }
                                        // Column 11 is combined with the current Excel row number,
                                        // cellStartInt + i, by cellStringN, so the same layout row
                                        // reads a new cell on each pass: with a start of 3, pass 0
                                        // reads row 3 and pass 2 reads row 5.
                                        execStr = cellStringN(Convert.ToString(flex[flex.Row, 11]), cellStartInt + i);
                                        if (execStr.Trim() != "")
                                        {
                                            // Text made only of whitespace is not drawn. The
                                            // second argument is 0, 1 or 2 for 文字列左, 文字列中 and
                                            // 文字列右; the third is 0 for all three.
                                            RenTextMacro(execStr, 0, 0);
                                        }
                                        break;

                                    // 文字列中
                                    case "文字列中":
                                        if (Convert.ToString(flex[flex.Row, 11]) == "")
                                        {
                                            break;
                                        }
                                        execStr = cellStringN(Convert.ToString(flex[flex.Row, 11]), cellStartInt + i);
                                        if (execStr.Trim() != "")
                                        {
                                            RenTextMacro(execStr, 1, 0);
                                        }
                                        break;

                                      // 文字列右
                                    case "文字列右":
                                        if (Convert.ToString(flex[flex.Row, 11]) == "")
                                        {
                                            break;
                                        }
                                        execStr = cellStringN(Convert.ToString(flex[flex.Row, 11]), cellStartInt + i);
                                        if (execStr.Trim() != "")
                                        {
                                            RenTextMacro(execStr, 2, 0);
                                        }
                                        break;

                                        // 縦一行
                                    case "縦一行":
                                        if (Convert.ToString(flex[flex.Row, 11]) == "")
                                        {
                                            break;
                                        }
                                        execStr = cellStringN(Convert.ToString(flex[flex.Row, 11]), cellStartInt + i);
                                        if (execStr.Trim() != "")
                                        {
                                            // The trimmed text is first held in a one-row char
                                            // array, filled with ideographic spaces and then
                                            // overwritten character by character from the hanToZen
                                            // result.
                                            string richStr = execStr.Trim();
                                            int richLen = richStr.Length;
                                            char[,] richChars = new char[1, richLen];
                                            for (int j = 0; j < richLen; j++)
                                            {
                                                richChars[0, j] = Convert.ToChar("\u3000");
                                            }
                                            for (int j = 0; j < richLen; j++)
                                            {
                                                // hanToZen is called again for every character, and
                                                // its result has to be at least as long as the
                                                // trimmed text, or Substring throws here.
                                                richChars[0, j] = Convert.ToChar(hanToZen(richStr).Substring(j, 1));
                                            }
                                            // ofRich1 puts each character on its own line by
                                            // following it with '\r', so three characters give
                                            // six: "A\rB\rC\r". ofRich2 has one slot per character
                                            // and no separators.
                                            ofRich1 = new char[richStr.Length * 2];
                                            ofRich2 = new char[richStr.Length];
                                            for (int j = 0; j < richStr.Length; j++)
                                            {
                                                ofRich1[2 * j] = richChars[0, j];
                                                ofRich1[2 * j + 1] = '\r';
                                                // A character found in Zen1R is blanked to an
                                                // ideographic space in ofRich1; its partner from
                                                // Zen2R at the same index goes into the same slot of
                                                // ofRich2.
                                                for (int k = 0; k < Zen1R.Length; k++)
                                                {
                                                    if (richChars[0, j] == Zen1R[k])
                                                    {
                                                        ofRich1[2 * j] = '\u3000';
                                                    }
                                                }
                                            }
                                            for (int j = 0; j < richStr.Length; j++)
                                            {
                                                ofRich2[j] = '\u3000';
                                                for (int k = 0; k < Zen1R.Length; k++)
                                                {
                                                    if (richChars[0, j] == Zen1R[k])
                                                    {
                                                        ofRich2[j] = Zen2R[k];
                                                    }
                                                }
                                            }

                                        // Both strings are drawn with second argument 5, ofRich1
                                        // with third argument 1 and ofRich2 with 3, so the column
                                        // of characters and the separate column of Zen2R
                                        // replacements are two render calls.
                                        RenTextMacro(new String(ofRich1), 5, 1);
                                        RenTextMacro(new String(ofRich2), 5, 3);
                                        }

                                        break;

                                    // 縦一行下揃
                                    case "縦一行下揃":
                                        if (Convert.ToString(flex[flex.Row, 11]) == "")
                                        {
                                            break;
                                        }
                                        execStr = cellStringN(Convert.ToString(flex[flex.Row, 11]), cellStartInt + i);
                                        if (execStr.Trim() != "")
                                        {
                                            // Same conversion as 縦一行 above; the only difference is
                                            // that both render calls below pass 6 instead of 5 as
                                            // the second argument.
                                            string richStr = execStr.Trim();
                                            int richLen = richStr.Length;
                                            char[,] richChars = new char[1, richLen];
                                            for (int j = 0; j < richLen; j++)
                                            {
                                                richChars[0, j] = Convert.ToChar("\u3000");
                                            }
                                            for (int j = 0; j < richLen; j++)
                                            {
                                                richChars[0, j] = Convert.ToChar(hanToZen(richStr).Substring(j, 1));
                                            }
                                            ofRich1 = new char[richStr.Length * 2];
                                            ofRich2 = new char[richStr.Length];
                                            for (int j = 0; j < richStr.Length; j++)
                                            {
                                                ofRich1[2 * j] = richChars[0, j];
                                                ofRich1[2 * j + 1] = '\r';
                                                for (int k = 0; k < Zen1R.Length; k++)
                                                {
                                                    if (richChars[0, j] == Zen1R[k])
                                                    {
                                                        ofRich1[2 * j] = '\u3000';
                                                    }
                                                }
                                            }
                                            for (int j = 0; j < richStr.Length; j++)
                                            {
                                                ofRich2[j] = '\u3000';
                                                for (int k = 0; k < Zen1R.Length; k++)
                                                {
                                                    if (richChars[0, j] == Zen1R[k])
                                                    {
                                                        ofRich2[j] = Zen2R[k];
                                                    }
                                                }
                                            }

                                        RenTextMacro(new String(ofRich1), 6, 1);
                                        RenTextMacro(new String(ofRich2), 6, 3);
                                        }

                                        break;

                                    // 均等左
                                    case "均等文字左":

                                        if (Convert.ToString(flex[flex.Row, 11]) == "")
                                        {
                                            break;
                                        }

                                        // Column 2 holds the even-text spec. An empty spec skips
                                        // the element, while an empty column 11 above skips it
                                        // before the spec is read.
                                        string evenSpec = Convert.ToString(flex[flex.Row, 2]).Trim();
                                        if (evenSpec == "")
                                        {
                                            execFlag = false;
                                            break;
                                        }
                                        // The spec must be at least four characters long, with a
                                        // number from 0 to 255 after the third; Convert.ToByte
                                        // rejects anything else with an exception that nothing
                                        // here catches.
                                        M1numEvenText = Convert.ToByte(evenSpec.Trim().Substring(3, evenSpec.Length - 3));
                                        // The second character of the spec is the padding
                                        // character: for a spec such as "A*-6" the padding is '*'
                                        // and the length is 6.
                                        string padChar = evenSpec.Substring(1, 1);
                                        // With length 6 and padding '*', the cell text "ABC"
                                        // becomes "ABC***", with the padding on the right.
                                        execStr = cellStringN(Convert.ToString(flex[flex.Row, 11]), cellStartInt + i).Trim().PadRight(M1numEvenText, Convert.ToChar(padChar));
                                        // Since padding has already been applied, the text is
                                        // blank here only when the cell is empty and the padding
                                        // character is whitespace.
                                        if (execStr.Trim() != "")
                                        {
                                            // PadRight guarantees at least M1numEvenText
                                            // characters, so Substring cannot run past the end; it
                                            // cuts longer text, so "ABCDEFGH" with length 6
                                            // becomes "ABCDEF".
                                            execStr = execStr.Substring(0, M1numEvenText);
                                            RenEvenTextMacro(execStr);
                                        }

                                        break;

                                    // 均等右
                                    case "均等文字右":

                                        if (Convert.ToString(flex[flex.Row, 11]) == "")
                                        {
                                            break;
                                        }

                                        // Same spec format as 均等文字左; an empty spec only clears
                                        // execFlag and draws nothing.
                                        evenSpec = Convert.ToString(flex[flex.Row, 2]).Trim();
                                        if (evenSpec == "")
                                        {
                                            execFlag = false;
                                        }
                                        else
                                        {
                                            string fillChar = evenSpec.Substring(1, 1);
                                            M1numEvenText = Convert.ToByte(evenSpec.Trim().Substring(3, evenSpec.Length - 3));

                                            // PadLeft puts the padding in front, so "ABC" with
                                            // length 6 and padding '*' becomes "***ABC"; Substring
                                            // then keeps the first six characters, which cuts the
                                            // end off longer text.
                                            execStr = cellStringN(Convert.ToString(flex[flex.Row, 11]), cellStartInt + i).Trim().PadLeft(M1numEvenText, Convert.ToChar(fillChar));
                                            if (execStr.Trim() != "")
                                            {
                                                execStr = execStr.Substring(0, M1numEvenText);
                                                RenEvenTextMacro(execStr);
                                            }
                                        }
                                        break;

                                }
                                // Each layout row appends "\n\r" and the current execStr, building
                                // the list that the option 2 and 4 boxes show for the whole Excel
                                // row.
                                strAllExcel = strAllExcel + "\n\r" + execStr;
                                // Advancing the grid row is the only step that moves the loop
                                // forward, and every skip path above also advances it before
                                // continuing.
                                flex.Row++;
                            }
                            // A failure while generating shows a message and the run continues to
                            // the check cell and the clearing below.
                            try
                            {
                                c1PrintDocument1.Generate();
                            }
                            catch
                            {
                                MessageBox.Show("エラーが発生しました。");
                            }
                            

                            // The check cell of the current Excel row decides the action: only the
                            // text "1" prints or asks; any other value leaves the row unprinted
                            // and unmarked, and its objects are just cleared.
                            switch (cellStringN(cellChk, cellStartInt + i))
                            {
                                // Inside this case, a break from any branch leaves the switch and
                                // skips the returnFlag test at the bottom of the case.
                                case "1":

                                    // 通常印刷
                                    if (ExcelPrintOpt == 1)
                                    {
                                        // With no objects in the body there is nothing to print,
                                        // and the row is left as it is.
                                        if (c1PrintDocument1.Body.Children.Count == 0)
                                        {
                                            break;
                                        }

                                        // 白紙の場合の印字ストップ
                                        psr.Copies = 1;
                                        // Only page 1 is sent to the printer, one copy through
                                        // psr, and the check cell is then set to 2 through
                                        // cellSet3.
                                        OutputRange range = new OutputRange(1);
                                        c1PrintDocument1.Print(psr, range, false);
                                        cellSet3(cellChk, cellStartInt + i, 2);

                                    }

                                    // 通常個別
                                    else if (ExcelPrintOpt == 2)
                                    {
                                        // Option 2 asks for each Excel row: Yes prints and marks
                                        // 2, No marks 3 and the run goes on to the next row, and
                                        // Cancel saves, erases and ends the run.
                                        if (c1PrintDocument1.Body.Children.Count == 0)
                                        {
                                            break;
                                        }

                                        psr.Copies = 1;
                                        // The view is put back to where it was when the row was
                                        // drawn, so the preview behind the question shows the same
                                        // region.
                                        c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pos1;

                                        // The box lists the texts collected for this row;
                                        // strAllExcel is emptied straight after, before the answer
                                        // is acted on.
                                        DialogResult result = MessageBox.Show(strAllExcel, "通常個別印刷", MessageBoxButtons.YesNoCancel);
                                        strAllExcel = "";
                                        // On Cancel an .xls workbook is saved first, so the check
                                        // marks written for earlier rows are kept before the
                                        // handler returns.
                                        if (result == DialogResult.Cancel)
                                        {
                                            // Excelファイルクローズ時注意
                                            if (excelXFlag == false)
                                            {
                                                // 保存クローズ
                                                wb.Save(C1ExcelName);
                                            }

                                            button50.Visible = false;
                                            button37.Enabled = true;

                                            // 現在処理中の実行確認メッセージ判定
                                            canceled = false;
                                            returnFlag = true;
                                            // This row's objects are removed at once, since the
                                            // return below skips the clearing that normally
                                            // follows each row.
                                            eraseLastRenders(baseOfRenderCount - 1, c1PrintDocument1.Body.Children.Count - 1);
                                            cntR = 0;
                                            strAllExcel = "";
                                        }
                                        else if (result == DialogResult.Yes)
                                        {
                                            // On Yes page 1 is printed through psr; the third
                                            // argument of Print is true here, where options 1, 3
                                            // and 4 pass false.
                                            OutputRange range = new OutputRange(1);
                                            c1PrintDocument1.Print(psr, range, true);
                                            cellSet3(cellChk, cellStartInt + i, 2);

                                        }
                                        else
                                        {
                                            // On No the check cell is set to 3, an .xls workbook
                                            // is saved and the buttons are restored, but
                                            // returnFlag stays false, so the loop carries on with
                                            // the next Excel row.
                                            cellSet3(cellChk, cellStartInt + i, 3);

                                            // Excelファイルクローズ時注意
                                            if (excelXFlag == false)
                                            {
                                                // 保存クローズ
                                                wb.Save(C1ExcelName);
                                            }

                                            button50.Visible = false;
                                            button37.Enabled = true;

                                            // 現在処理中の実行確認メッセージ判定
                                            canceled = false;
                                        }
                                    }

                                    // 下絵抜き
                                    else if (ExcelPrintOpt == 3)
                                    {
                                        // 下絵抜き全部
                                        if (c1PrintDocument1.Body.Children.Count == 0)
                                        {
                                            break;
                                        }
                                        // Without a background there is nothing to leave out, so
                                        // the run ends after the message, as the last row would.
                                        if (c1PrintDocument1.PageLayout.Watermark == null)
                                        {
                                            MessageBox.Show("現在のデータでは下絵データが有りません。");
                                            i = intCelCnt;
                                            break;
                                        }

                                        // The current background object is kept in watermark so it
                                        // can be put back after printing; the new RenderImage is
                                        // replaced straight away by that reference.
                                        RenderObject watermark = new RenderImage();
                                        watermark = c1PrintDocument1.PageLayout.Watermark;
                                        // With a non-zero offset every body object is moved by
                                        // offsetX and offsetY millimetres for the printout only,
                                        // and moved back after printing.
                                        if (offsetX != 0 || offsetY != 0)
                                        {
                                            for (int k = 0; k < c1PrintDocument1.Body.Children.Count; k++)
                                            {
                                                RenderObject ren2;
                                                switch (c1PrintDocument1.Body.Children[k].ToString())
                                                {
                                                    case "C1.C1Preview.RenderText":
                                                        ren2 = new C1.C1Preview.RenderText();
                                                        break;
                                                    case "C1.C1Preview.RenderImage":
                                                        ren2 = new C1.C1Preview.RenderImage();
                                                        break;
                                                    case "C1.C1Preview.RenderRichText":
                                                        ren2 = new C1.C1Preview.RenderRichText();
                                                        break;
                                                    case "C1.C1Preview.RenderLine":
                                                        ren2 = new C1.C1Preview.RenderLine();
                                                        break;
                                                    case "C1.C1Preview.RenderRectangle":
                                                        ren2 = new C1.C1Preview.RenderRectangle();
                                                        break;
                                                    case "C1.C1Preview.RenderRoundRectangle":
                                                        ren2 = new C1.C1Preview.RenderRoundRectangle();
                                                        break;
                                                    default:
                                                        break;

                                                }
                                                // Each child is read from the body, its X and Y are
                                                // moved by the offset, and it is removed and
                                                // reinserted at the same index, so the order of the
                                                // body is unchanged.
                                                ren2 = c1PrintDocument1.Body.Children[k];
                                                ren2.X = (ren2.X.Value + offsetX) + "mm";
                                                ren2.Y = (ren2.Y.Value + offsetY) + "mm";
                                                c1PrintDocument1.Body.Children.RemoveAt(k);
                                                c1PrintDocument1.Body.Children.Insert(k, ren2);
                                            }

                                            
                                        }

                                        // Clearing the background and regenerating before printing
                                        // means the printed page carries only the overlay objects.
                                        c1PrintDocument1.PageLayout.Watermark = null;
                                        c1PrintDocument1.Generate();
                                        c1PrintDocument1.Reflow();

                                        // One copy of page 1 is printed through ps, and the check
                                        // cell is then set to 2.
                                        ps.Copies = 1;
                                        OutputRange range = new OutputRange(1);
                                        c1PrintDocument1.Print(ps, range, false);

                                        cellSet3(cellChk, cellStartInt + i, 2);

                                        // The saved background is restored whether or not an
                                        // offset was applied.
                                        c1PrintDocument1.PageLayout.Watermark = watermark;

                                        // Moving back by the same offset restores each position:
                                        // an X of 20mm with offsetX 1.5 is printed at 21.5mm and
                                        // becomes 20mm again.
                                        if (offsetX != 0 || offsetY != 0)
                                        {
                                            for (int k = 0; k <= c1PrintDocument1.Body.Children.Count - 1; k++)
                                            {
                                                RenderObject ren2;
                                                switch (c1PrintDocument1.Body.Children[k].ToString())
                                                {
                                                    case "C1.C1Preview.RenderText":
                                                        ren2 = new C1.C1Preview.RenderText();
                                                        break;
                                                    case "C1.C1Preview.RenderImage":
                                                        ren2 = new C1.C1Preview.RenderImage();
                                                        break;
                                                    case "C1.C1Preview.RenderRichText":
                                                        ren2 = new C1.C1Preview.RenderRichText();
                                                        break;
                                                    case "C1.C1Preview.RenderLine":
                                                        ren2 = new C1.C1Preview.RenderLine();
                                                        break;
                                                    case "C1.C1Preview.RenderRectangle":
                                                        ren2 = new C1.C1Preview.RenderRectangle();
                                                        break;
                                                    case "C1.C1Preview.RenderRoundRectangle":
                                                        ren2 = new C1.C1Preview.RenderRoundRectangle();
                                                        break;
                                                    default:
                                                        break;

                                                }
                                                ren2 = c1PrintDocument1.Body.Children[k];
                                                ren2.X = (ren2.X.Value - offsetX) + "mm";
                                                ren2.Y = (ren2.Y.Value - offsetY) + "mm";
                                                c1PrintDocument1.Body.Children.RemoveAt(k);
                                                c1PrintDocument1.Body.Children.Insert(k, ren2);
                                            }
                                        }

                                        // Regenerating after the restore brings the preview back
                                        // to the background and the original positions before the
                                        // row is cleared.
                                        c1PrintDocument1.Generate();
                                        c1PrintDocument1.Reflow();

                                    }
                                    // V2.0.7
                                    else if (ExcelPrintOpt == 4)
                                    {
                                        // 下絵抜き個別
                                        if (c1PrintDocument1.Body.Children.Count == 0)
                                        {
                                            break;
                                        }
                                        // As in option 3, a missing background shows the message
                                        // and stops the run; this message also points the user to
                                        // the normal print icon.
                                        if (c1PrintDocument1.PageLayout.Watermark == null)
                                        {
                                            MessageBox.Show("現在のデータでは下絵データが有りません。" + "\n" + "上の通常印刷のアイコンをクリックして印刷してください。");
                                            // Setting i to intCelCnt makes the for loop end once
                                            // this row's objects have been cleared below.
                                            i = intCelCnt;
                                            break;
                                        }


                                        // Option 4 prepares the page as option 3 does, with the
                                        // background removed and the offset applied, but asks
                                        // before printing each Excel row.
                                        RenderObject watermark = new RenderImage();
                                        watermark = c1PrintDocument1.PageLayout.Watermark;
                                        if (offsetX != 0 || offsetY != 0)
                                        {
                                            for (int k = 0; k < c1PrintDocument1.Body.Children.Count; k++)
                                            {
                                                RenderObject ren3;
                                                switch (c1PrintDocument1.Body.Children[k].ToString())
                                                {
                                                    case "C1.C1Preview.RenderText":
                                                        ren3 = new C1.C1Preview.RenderText();
                                                        break;
                                                    case "C1.C1Preview.RenderImage":
                                                        ren3 = new C1.C1Preview.RenderImage();
                                                        break;
                                                    case "C1.C1Preview.RenderRichText":
                                                        ren3 = new C1.C1Preview.RenderRichText();
                                                        break;
                                                    case "C1.C1Preview.RenderLine":
                                                        ren3 = new C1.C1Preview.RenderLine();
                                                        break;
                                                    case "C1.C1Preview.RenderRectangle":
                                                        ren3 = new C1.C1Preview.RenderRectangle();
                                                        break;
                                                    case "C1.C1Preview.RenderRoundRectangle":
                                                        ren3 = new C1.C1Preview.RenderRoundRectangle();
                                                        break;
                                                    default:
                                                        break;

                                                }
                                                ren3 = c1PrintDocument1.Body.Children[k];
                                                ren3.X = (ren3.X.Value + offsetX) + "mm";
                                                ren3.Y = (ren3.Y.Value + offsetY) + "mm";
                                                c1PrintDocument1.Body.Children.RemoveAt(k);
                                                c1PrintDocument1.Body.Children.Insert(k, ren3);
                                            }


                                        }

                                        // The background is removed and the document regenerated
                                        // before the question, so the user sees the page as it
                                        // will print.
                                        c1PrintDocument1.PageLayout.Watermark = null;
                                        c1PrintDocument1.Generate();
                                        c1PrintDocument1.Reflow();

                                        // The saved scroll position is restored after regeneration
                                        // so the preview shows the region of this row.
                                        c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pos1;

                                        ps.Copies = 1;

                                        // Yes prints page 1 through ps and marks 2, No marks 3
                                        // without saving, and Cancel saves an .xls workbook,
                                        // erases this row and ends the run after the restore
                                        // below.
                                        DialogResult result = MessageBox.Show(strAllExcel, "下絵抜き個別印刷", MessageBoxButtons.YesNoCancel);
                                        strAllExcel = "";
                                        if (result == DialogResult.Cancel)
                                        {
                                            // Excelファイルクローズ時注意
                                            if (excelXFlag == false)
                                            {
                                                // 保存クローズ
                                                wb.Save(C1ExcelName);
                                            }

                                            button50.Visible = false;
                                            button37.Enabled = true;

                                            // 現在処理中の実行確認メッセージ判定
                                            canceled = false;
                                            // As in option 2 this row's objects are erased here;
                                            // the background and the offsets are still restored
                                            // below before the returnFlag check returns.
                                            returnFlag = true;
                                            eraseLastRenders(baseOfRenderCount - 1, c1PrintDocument1.Body.Children.Count - 1);
                                            cntR = 0;

                                        }
                                        else if (result == DialogResult.Yes)
                                        {
                                            // Print is called with false as its third argument
                                            // here, unlike the option 2 Yes path.
                                            OutputRange range = new OutputRange(1);
                                            c1PrintDocument1.Print(ps, range, false);
                                            cellSet3(cellChk, cellStartInt + i, 2);

                                        }
                                        else
                                        {
                                            // On No only the check cell is set to 3; the workbook
                                            // is not saved and the buttons stay as they are,
                                            // unlike option 2.
                                            cellSet3(cellChk, cellStartInt + i, 3);
                                        }

                                        // The background and positions are restored for all three
                                        // answers, including Cancel, before returnFlag is checked.
                                        c1PrintDocument1.PageLayout.Watermark = watermark;

                                        if (offsetX != 0 || offsetY != 0)
                                        {
                                            for (int k = 0; k <= c1PrintDocument1.Body.Children.Count - 1; k++)
                                            {
                                                RenderObject ren3;
                                                switch (c1PrintDocument1.Body.Children[k].ToString())
                                                {
                                                    case "C1.C1Preview.RenderText":
                                                        ren3 = new C1.C1Preview.RenderText();
                                                        break;
                                                    case "C1.C1Preview.RenderImage":
                                                        ren3 = new C1.C1Preview.RenderImage();
                                                        break;
                                                    case "C1.C1Preview.RenderRichText":
                                                        ren3 = new C1.C1Preview.RenderRichText();
                                                        break;
                                                    case "C1.C1Preview.RenderLine":
                                                        ren3 = new C1.C1Preview.RenderLine();
                                                        break;
                                                    case "C1.C1Preview.RenderRectangle":
                                                        ren3 = new C1.C1Preview.RenderRectangle();
                                                        break;
                                                    case "C1.C1Preview.RenderRoundRectangle":
                                                        ren3 = new C1.C1Preview.RenderRoundRectangle();
                                                        break;
                                                    default:
                                                        break;

                                                }
                                                ren3 = c1PrintDocument1.Body.Children[k];
                                                ren3.X = (ren3.X.Value - offsetX) + "mm";
                                                ren3.Y = (ren3.Y.Value - offsetY) + "mm";
                                                c1PrintDocument1.Body.Children.RemoveAt(k);
                                                c1PrintDocument1.Body.Children.Insert(k, ren3);
                                            }
                                        }

                                        c1PrintDocument1.Generate();
                                        c1PrintDocument1.Reflow();
                                    }

                                    // 図面表示
                                    if (returnFlag)
                                    {
                                        // The only early exit from the row loop: the Cancel paths
                                        // have already saved the workbook, restored the buttons
                                        // and erased the row, so ExcelMacro is cleared and the
                                        // handler leaves before the wb.Dispose check.
                                        ExcelMacro = false;
                                        return;
                                    }

                                    break;

                            }

                            // クリア
                            eraseLastRenders(baseOfRenderCount - 1, c1PrintDocument1.Body.Children.Count - 1);
                            // With this row's objects erased just above, the row counter, the
                            // collected text and ExcelMacro are reset before the next Excel row is
                            // laid out.
                            cntR = 0;
                            strAllExcel = "";
                            ExcelMacro = false;

                            // 現在処理中の実行確認メッセージ判定
                            if (canceled)
                            {
                                // canceled is checked only here, after the row has been fully
                                // handled, so a cancel during a row takes effect once that row is
                                // done.
                                MessageBox.Show(this, "ユーザーにより中止されました。");
                                break;
                            }
                        }
                    }

                    // After the run, an .xls workbook is saved so the check marks written by
                    // cellSet3 are stored; a failed save only shows a message asking the user to
                    // close the file and check the check column.
                    if (excelXFlag == false)
                    {
                        try
                        {
                            wb.Save(C1ExcelName);
                        }
                        catch
                        {
                            MessageBox.Show("Excelファイルが別途開いています。" + "\n\r" + "閉じてファイル内容（チェック列）を確認してください。");
                        }
                    }

                    // The buttons are restored here for every path that leaves the loop without
                    // returning, including a cancelled selection dialog.
                    button50.Visible = false;
                    button37.Enabled = true;

                }
                else
                {
                    // シフトを押下しなかった場合

                    flex.Row = 1;

                    // The scroll position is kept so the preview can be put back there after the
                    // single Generate at the end.
                    PointF pos2 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

                    // ExcelMacro stays true while the grid rows are turned into objects and is
                    // cleared once the loop ends.
                    ExcelMacro = true;

                    // The walk starts at grid row 1 and stops at the first row whose column 1 is
                    // blank, as in the repeated run.
                    while (Convert.ToString(flex[flex.Row, 1]).Trim() != "")
                    {

                        execFlag = true;
                        switch (Convert.ToString(flex[flex.Row, 1]).Trim())
                        {
                            // 文字列左
                            case "文字列左":
                                // Here each text case tests the source cell first, then the font,
                                // character setting and X position, and any empty value skips the
                                // element before anything is drawn.
                                if (cellString(Convert.ToString(flex[flex.Row, 11])).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                if (Convert.ToString(flex[flex.Row, 8]) == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                gridToFont(Convert.ToString(flex[flex.Row, 8]));

                                if (Convert.ToString(flex[flex.Row, 10]) == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                gridToChar(Convert.ToString(flex[flex.Row, 10]));

                                if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }

                                RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
                                RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
                                RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
                                RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
                                RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
                                RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
                                // execStr holds the untrimmed cell text; the render call reads the
                                // cell again through cellString instead of using execStr.
                                execStr = cellString(Convert.ToString(flex[flex.Row, 11]));

                                // The second argument is 0, 1 or 2 for 文字列左, 文字列中 and 文字列右,
                                // matching the repeated run.
                                RenTextMacro(cellString(Convert.ToString(flex[flex.Row, 11])), 0, 0);
                                break;

                            case "文字列中":
                                if (cellString(Convert.ToString(flex[flex.Row, 11])).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                if (Convert.ToString(flex[flex.Row, 8]) == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                gridToFont(Convert.ToString(flex[flex.Row, 8]));

                                if (Convert.ToString(flex[flex.Row, 10]) == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                gridToChar(Convert.ToString(flex[flex.Row, 10]));

                                if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }

                                RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
                                RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
                                RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
                                RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
                                RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
                                RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
                                execStr = cellString(Convert.ToString(flex[flex.Row, 11]));

                                RenTextMacro(cellString(Convert.ToString(flex[flex.Row, 11])), 1, 0);
                                break;

                            case "文字列右":
                                if (cellString(Convert.ToString(flex[flex.Row, 11])).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                if (Convert.ToString(flex[flex.Row, 8]) == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                gridToFont(Convert.ToString(flex[flex.Row, 8]));

                                if (Convert.ToString(flex[flex.Row, 10]) == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                gridToChar(Convert.ToString(flex[flex.Row, 10]));

                                if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }

                                RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
                                RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
                                RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
                                RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
                                RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
                                RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
                                execStr = cellString(Convert.ToString(flex[flex.Row, 11]));

                                RenTextMacro(cellString(Convert.ToString(flex[flex.Row, 11])), 2, 0);
                                break;

                            case "縦一行":
                                if (cellString(Convert.ToString(flex[flex.Row, 11])).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                if (Convert.ToString(flex[flex.Row, 8]) == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                gridToFont(Convert.ToString(flex[flex.Row, 8]));

                                if (Convert.ToString(flex[flex.Row, 10]) == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                gridToChar(Convert.ToString(flex[flex.Row, 10]));

                                if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }

                                RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
                                RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
                                RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
                                RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
                                RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
                                RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
                                // The vertical text is built exactly as in the repeated run, from
                                // cellString instead of cellStringN.
                                execStr = cellString(Convert.ToString(flex[flex.Row, 11]));


                                if (execStr.Trim() != "")
                                {
                                    string richStr = execStr.Trim();
                                    int richLen = richStr.Length;
                                    char[,] richChars = new char[1, richLen];
                                    for (int j = 0; j < richLen; j++)
                                    {
                                        richChars[0, j] = Convert.ToChar("\u3000");
                                    }
                                    for (int j = 0; j < richLen; j++)
                                    {
                                        richChars[0, j] = Convert.ToChar(hanToZen(richStr).Substring(j, 1));
                                    }
                                    ofRich1 = new char[richStr.Length * 2];
                                    ofRich2 = new char[richStr.Length];
                                    for (int j = 0; j < richStr.Length; j++)
                                    {
                                        ofRich1[2 * j] = richChars[0, j];
                                        ofRich1[2 * j + 1] = '\r';
                                        for (int k = 0; k < Zen1R.Length; k++)
                                        {
                                            if (richChars[0, j] == Zen1R[k])
                                            {
                                                ofRich1[2 * j] = '\u3000';
                                            }
                                        }
                                    }
                                    for (int j = 0; j < richStr.Length; j++)
                                    {
                                        ofRich2[j] = '\u3000';
                                        for (int k = 0; k < Zen1R.Length; k++)
                                        {
                                            if (richChars[0, j] == Zen1R[k])
                                            {
                                                ofRich2[j] = Zen2R[k];
                                            }
                                        }
                                    }
                                }

                                // The two strings are drawn with second argument 5, ofRich1 with
                                // third argument 1 and ofRich2 with 3.
                                RenTextMacro(new String(ofRich1), 5, 1);
                                RenTextMacro(new String(ofRich2), 5, 3);
                                break;

                            case "均等文字左":
                                // In this branch the even-text spec is read and parsed before the
                                // other checks, so a malformed spec throws even when the source
                                // cell is empty.
                                string evenSpec = Convert.ToString(flex[flex.Row, 2]).Trim();
                                if (evenSpec == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                string padChar = evenSpec.Substring(1, 1);
                                M1numEvenText = Convert.ToByte(evenSpec.Trim().Substring(3, evenSpec.Length - 3));

                                if (cellString(Convert.ToString(flex[flex.Row, 11])).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                if (Convert.ToString(flex[flex.Row, 8]) == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                gridToFont(Convert.ToString(flex[flex.Row, 8]));

                                if (Convert.ToString(flex[flex.Row, 10]) == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                gridToChar(Convert.ToString(flex[flex.Row, 10]));

                                if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }

                                if (Convert.ToString(flex[flex.Row, 2]).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                
                                // Padding and cutting work as in the repeated run: "ABC" with
                                // length 6 and padding '*' gives "ABC***", and longer text is cut
                                // to six characters.
                                string execTxt = cellString(Convert.ToString(flex[flex.Row, 11])).Trim().PadRight(M1numEvenText, Convert.ToChar(padChar));
                                execTxt = execTxt.Substring(0, M1numEvenText);
                                // execStr keeps the unpadded cell text, while execTxt, the padded
                                // form, is what gets drawn.
                                execStr = cellString(Convert.ToString(flex[flex.Row, 11]));

                                RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
                                RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
                                RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
                                RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
                                RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
                                RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";

                                // The position is set only after the text has been prepared, but
                                // before RenEvenTextMacro, which is called with the padded text.
                                RenEvenTextMacro(execTxt);
                                break;

                            case "均等文字右":
                                evenSpec = Convert.ToString(flex[flex.Row, 2]).Trim();
                                if (evenSpec == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                string fillChar = evenSpec.Substring(1, 1);
                                M1numEvenText = Convert.ToByte(evenSpec.Trim().Substring(3, evenSpec.Length - 3));

                                if (cellString(Convert.ToString(flex[flex.Row, 11])).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                if (Convert.ToString(flex[flex.Row, 8]) == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                gridToFont(Convert.ToString(flex[flex.Row, 8]));

                                if (Convert.ToString(flex[flex.Row, 10]) == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                gridToChar(Convert.ToString(flex[flex.Row, 10]));

                                if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }

                                if (Convert.ToString(flex[flex.Row, 2]).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }

                                // Right alignment pads on the left: "ABC" with length 6 and
                                // padding '*' gives "***ABC".
                                execTxt = cellString(Convert.ToString(flex[flex.Row, 11])).Trim().PadLeft(M1numEvenText, Convert.ToChar(fillChar));
                                execTxt = execTxt.Substring(0, M1numEvenText);
                                execStr = cellString(Convert.ToString(flex[flex.Row, 11]));

                                RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
                                RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
                                RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
                                RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
                                RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
                                RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
                                RenEvenTextMacro(execTxt);

                                break;

                            // リッチテキスト rows are accepted but draw nothing and register nothing.
                            case "リッチテキスト":

                                break;

                            // V2.0.8ここから
                            case "クリップ画像":
                                // クリップ画像 rows are accepted but draw nothing and register nothing.
                                break;

                            case "チェックＭｋ":
                                // Column 11 only has to name a cell that is not blank; the mark
                                // itself and its size come from column 2.
                                string checkStr = Convert.ToString(flex[flex.Row, 11]);
                                if (cellString(checkStr).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
                                RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
                                // The mark always gets a 10mm square starting at the X and Y of
                                // columns 3 and 4, so columns 5 and 6 are ignored: X "25" gives an
                                // X2 of 35mm.
                                RenderX2 = (RenderX.Value + 10) + "mm";
                                RenderY2 = (RenderY.Value + 10) + "mm";
                                RenderWidth = "10mm";
                                RenderHeight = "10mm";

                                // チェックマーク追加V2.0.9
                                C1.C1Preview.RenderText ren = new RenderText();

                                // ren is created before the mark is parsed, and on the skip paths
                                // it is never added to the body.
                                try
                                {
                                    // The first character of column 2 picks the mark by its
                                    // position in "xレo*○", giving 1 to 5, or 0 for a character not
                                    // in the list. An empty column 2 makes Substring throw, and the
                                    // catch skips the element.
                                    M1checkmark = "xレo*○".IndexOf(Convert.ToString(flex[flex.Row, 2]).Substring(0, 1)) + 1;
                                }
                                catch
                                {
                                    break;
                                }
                                // Column 2 must also hold a comma followed by the font size:
                                // "レ,12" gives mark 2 at 12pt. A mark not in the list or a
                                // missing size skips the element.
                                String[] wks = Convert.ToString(flex[flex.Row, 2]).Split(new char[] { ',' });
                                if (M1checkmark == 0 || wks.Length < 2)
                                {
                                    execFlag = false;
                                    break;
                                }
                                // The text after the comma is converted with Convert.ToSingle, so
                                // "レ,12" gives 12; text that is not a number throws here, outside
                                // the try above.
                                float fontSize2 = Convert.ToSingle(wks[1]);

                                switch (M1checkmark)
                                {
                                    case 1:
                                        // Marks 1 and 2 replace the style's font with a bold
                                        // Wingdings 2 font at the given size and draw the letters
                                        // "O" and "P" in it.
                                        Font fontM1 = new Font("Wingdings 2", fontSize2, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1)));
                                        ren.Style.Font = fontM1;
                                        ren.Text = "O";
                                        break;
                                    case 2:
                                        Font fontM2 = new Font("Wingdings 2", fontSize2, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1)));
                                        ren.Style.Font = fontM2;//設定されているフォント
                                        ren.Text = "P";
                                        break;
                                    case 3:
                                        Font fontM3 = new Font("MS ゴシック", fontSize2, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1)));
                                        // For marks 3 to 5 the style gets only the size and the
                                        // bold flag; the font family is not changed here, and the
                                        // Font built on the line above is not assigned.
                                        ren.Style.FontSize = fontSize2;
                                        ren.Style.FontBold = true;//設定されているフォント
                                        ren.Text = "o";
                                        break;
                                    case 4:
                                        Font fontM4 = new Font("MS ゴシック", fontSize2, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1)));
                                        ren.Style.FontSize = fontSize2;
                                        ren.Style.FontBold = true;//設定されているフォント
                                        ren.Text = "*";
                                        break;
                                    case 5:
                                        Font fontM5 = new Font("MS ゴシック", fontSize2, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1)));
                                        ren.Style.FontSize =  fontSize2;
                                        ren.Style.FontBold = true;//設定されているフォント
                                        ren.Text = "O";
                                        break;
                                }
                                // Position and the fixed 10mm size are applied after the text and
                                // font, just before the object is added to the body.
                                ren.X =RenderX;
                                ren.Y = RenderY;
                                ren.Width = RenderWidth;
                                ren.Height = RenderHeight;
                                c1PrintDocument1.Body.Children.Add(ren);
                                // Each mark gets its own label for RenderNumAdd; M1checkmark is 1
                                // to 5 here, since 0 was skipped above.
                                switch (M1checkmark)
                                {
                                    case 1:
                                        {
                                            renderType = "チェック　　　ｘ";
                                            break;
                                        }
                                    case 2:
                                        {
                                            renderType = "チェック　　　レ";
                                            break;
                                        }
                                    case 3:
                                        {
                                            renderType = "チェック　　　ｏ";
                                            break;
                                        }
                                    case 4:
                                        {
                                            renderType = "チェック　　　＊";
                                            break;
                                        }
                                    case 5:
                                        {
                                            renderType = "チェック　　　O";
                                            break;
                                        }
                                }
                                // RenderNumAdd is called only after the object has been added to
                                // the body, so every added mark is paired with a label.
                                RenderNumAdd(renderType);

                                break;

                            case "直線":
                                // Column 11 only has to name a non-blank cell for the line to be
                                // drawn; the line's content comes from the grid.
                                if (cellString(Convert.ToString(flex[flex.Row, 11])).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                if (Convert.ToString(flex[flex.Row, 9]) == "")
                                {
                                    execFlag = false;
                                    break;
                                }

                                // gridToLine is called with column 9 before the line definition is
                                // built from M1lfWidth, M1lfColor and M1lfDashStyle.
                                gridToLine(Convert.ToString(flex[flex.Row, 9]));

                                if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
                                RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
                                RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
                                RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
                                RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
                                RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";

                                LineDef lineDef1 = new LineDef(M1lfWidth, M1lfColor, M1lfDashStyle);
                                // The line runs from (X, Y) to (X2, Y2) directly, so the width and
                                // height worked out above play no part in where it is drawn.
                                RenderLine renderLine1 = new RenderLine(RenderX, RenderY, RenderX2, RenderY2, lineDef1);
                                c1PrintDocument1.Body.Children.Add(renderLine1);

                                renderType = "直線　　　　　　";
                                RenderNumAdd(renderType);
                                break;


                            case "矩形":
                                if (cellString(Convert.ToString(flex[flex.Row, 11])).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                if (Convert.ToString(flex[flex.Row, 9]) == "")
                                {
                                    execFlag = false;
                                    break;
                                }

                                gridToLine(Convert.ToString(flex[flex.Row, 9]));

                                if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }


                                RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
                                RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
                                RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
                                RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
                                RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
                                RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";

                                LineDef lineDef2 = new LineDef(M1lfWidth, M1lfColor, M1lfDashStyle);
                                // The radius is compared as text, so only the exact string "0mm"
                                // gives a rectangle with square corners; any other value, even
                                // "0.0mm", gives a rounded one.
                                if (M1Radius == "0mm")
                                {
                                    RenderRectangle renderRectangle = new RenderRectangle();
                                    renderRectangle.X = RenderX;
                                    renderRectangle.Y = RenderY;
                                    renderRectangle.Width = RenderWidth;
                                    renderRectangle.Height = RenderHeight;
                                    // The rectangle is drawn in outline only: its line comes from
                                    // the shared line definition and its fill is transparent, so
                                    // whatever lies beneath it stays visible.
                                    renderRectangle.Style.ShapeLine = lineDef2;
                                    renderRectangle.Style.ShapeFillColor = System.Drawing.Color.Transparent;
                                    c1PrintDocument1.Body.Children.Add(renderRectangle);

                                    renderType = "矩形　　　　　　";
                                    RenderNumAdd(renderType);
                                }
                                else
                                {
                                    C1.C1Preview.RenderRoundRectangle roundRectangle = new C1.C1Preview.RenderRoundRectangle();
                                    roundRectangle.X = RenderX;
                                    roundRectangle.Y = RenderY;
                                    roundRectangle.Width = RenderWidth;
                                    roundRectangle.Height = RenderHeight;
                                    roundRectangle.Style.ShapeLine = lineDef2;
                                    roundRectangle.Style.ShapeFillColor = Color.Transparent;
                                    // The same M1Radius is used for both ellipse dimensions, so
                                    // the corners are circular arcs of that radius.
                                    roundRectangle.RoundRectangle.EllipseHeight = M1Radius;
                                    roundRectangle.RoundRectangle.EllipseWidth = M1Radius;
                                    c1PrintDocument1.Body.Children.Add(roundRectangle);
                                    renderType = "角丸矩形　　　　";
                                    RenderNumAdd(renderType);
                                }
                                break;

                            case "Excelレンジ":
                                // richTextBox1 is emptied before getRangeObj runs, and
                                // excelImageflag false marks this as the rich-text form of the
                                // range.
                                richTextBox1.Clear();
                                excelImageflag = false;

                                // A range that getRangeObj turns into blank text skips the
                                // element; column 9 must also be filled, though it is not read
                                // further in this case.
                                if (getRangeObj(Convert.ToString(flex[flex.Row, 11])).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }

                                if (Convert.ToString(flex[flex.Row, 9]) == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }

                                RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
                                RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
                                RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
                                RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
                                RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
                                RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";

                                RenderRichText renderRichText = new RenderRichText();
                                // SplitVertBehavior Never keeps the range in one piece instead of
                                // letting it be split across pages.
                                renderRichText.SplitVertBehavior = SplitBehaviorEnum.Never;
                                // The rich text is taken from richTextBox1 as it stands after
                                // getRangeObj, and the box is emptied again once the object has
                                // been added.
                                renderRichText.Rtf = richTextBox1.Rtf;
                                renderRichText.X = RenderX;
                                renderRichText.Y = RenderY;
                                renderRichText.Width = RenderWidth;
                                renderRichText.Height = RenderHeight;

                                c1PrintDocument1.Body.Children.Add(renderRichText);

                                renderType = "Excelレンジ";
                                RenderNumAdd(renderType);

                                richTextBox1.Clear();

                                break;

                            case "ExcelImage":
                                richTextBox1.Clear();
                                // excelImageflag true marks the image form of the range; the
                                // picture drawn is the one held in excelImage after getRangeObj
                                // has run.
                                excelImageflag = true;

                                if (getRangeObj(Convert.ToString(flex[flex.Row, 11])).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                if (Convert.ToString(flex[flex.Row, 9]) == "")
                                {
                                    execFlag = false;
                                    break;
                                }
                                if (Convert.ToString(flex[flex.Row, 3]).Trim() == "")
                                {
                                    execFlag = false;
                                    break;
                                }

                                RenderX = Convert.ToString(flex[flex.Row, 3]) + "mm";
                                RenderY = Convert.ToString(flex[flex.Row, 4]) + "mm";
                                RenderX2 = Convert.ToString(flex[flex.Row, 5]) + "mm";
                                RenderY2 = Convert.ToString(flex[flex.Row, 6]) + "mm";
                                RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
                                RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";

                                RenderImage renderImage = new RenderImage();
                                renderImage.SplitVertBehavior = SplitBehaviorEnum.Never;
                                // The image reference is handed to the render object, and
                                // excelImage is set to null after adding, so a later ExcelImage
                                // row cannot reuse this picture.
                                renderImage.Image = excelImage;
                                renderImage.X = RenderX;
                                renderImage.Y = RenderY;
                                renderImage.Width = RenderWidth;
                                renderImage.Height = RenderHeight;

                                c1PrintDocument1.Body.Children.Add(renderImage);

                                renderType = "ExcelImage";
                                RenderNumAdd(renderType);

                                richTextBox1.Clear();
                                excelImage= null;

                                break;

                            // V2.0.8ここまで
                        }

                        // Every case, including the skips, falls through to this advance, so each
                        // grid row is visited exactly once.
                        flex.Row++;
                    }

                    ExcelMacro = false;
                    try
                    {
                        // The document is generated once, after all elements are added; a failure
                        // shows a message, and the scroll position is restored either way.
                        c1PrintDocument1.Generate();
                    }
                    catch
                    {
                        MessageBox.Show("エラーが発生しました");
                    }

                    // Restoring the position saved before drawing and updating the pane keeps the
                    // preview at the region the user was viewing.
                    c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pos2;
                    c1PrintPreviewControl1.PreviewPane.UpdatePreview();

                }
            }
            // wb is disposed at the end of the handler, also after a cancelled file dialog; the
            // early returns above leave before reaching this point.
            if (wb != null)
            {
                wb.Dispose();
            }
        }
    }
}
