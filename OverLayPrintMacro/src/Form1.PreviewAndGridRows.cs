/*
 * Builds and refreshes the print preview and handles the buttons around it, all sharing the form's
 * rectangle fields (RenderX, RenderY, RenderX2, RenderY2, RenderWidth, RenderHeight) and the
 * C1alignment, C1fontSize, C1checkmark and C1CheckPt settings. The preview button turns the
 * rich-text box into overlay text, first transposing lines into columns for vertical-writing
 * modes, and passes it to renTextPre. Other handlers number and edit grid rows, import an XPS page
 * image as watermark or body content, derive a font size from the selected height, and place check
 * marks. Each change to the document ends with Generate between saving and restoring the preview
 * scroll position.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using C1.C1Preview;

namespace OverLayPrintMacro
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns "No" when the string is empty or only whitespace after Trim, otherwise "Yes";
        /// for example "  " gives "No" and "x" gives "Yes".
        /// </summary>
        private string toTrueFalse(string jj)
        {
            if (jj.Trim() == "") { return "No"; } else { return "Yes"; }
        }

        private void btnClearClip(object sender, EventArgs e)
        {
            System.Windows.Forms.Clipboard.Clear();
        }

        private void textBox3_Click(object sender, EventArgs e)
        {
            MessageBox.Show("この欄は変更出来ません");
        }

        /// <summary>
        /// With Shift held, this removes the overlay and reflows, then still falls through to the
        /// regeneration at the end. Otherwise it shrinks the working rectangle to its overlap with
        /// the RenderA* rectangle and renders the text, transposed for alignments 3 and 4.
        /// </summary>
        private void btnPreview(object sender, EventArgs e)
        {

            string nans = "";

            int F;
            int i, j;
            char[,] n;

            // shiftキーが押されているか調べる
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                // Shiftキーが押されていた場合の処理
               c1PrintDocument1.PageLayout.Overlay = null;
                c1PrintDocument1.Reflow();
                
            }
            else
            {
                // Alignments 5 and 6 stop here, so of the four values tested further down only 3
                // and 4 ever reach the transposing branch.
                if(C1alignment == 5 || C1alignment == 6)
                {
                    System.Windows.Forms.MessageBox.Show("縦書き変換有りの場合はプレビューできません。");
                    return;
                    
                }
                
                // Empty text clears the overlay, and the preview is rebuilt without it.
                if(richTextBox1.Text.Trim() == "")
                {
                    // Returns before the rectangle is recomputed, so an empty text leaves the
                    // Render fields untouched.
                    c1PrintDocument1.PageLayout.Overlay = null;
                    c1PrintDocument1.Generate();
                    return;
                }
               
                // Shiftキーが押されていなかった場合の処理
                
                RenderX = System.Math.Max(RenderX.Value,RenderAX.Value)+"mm";
                // Left and top take the larger coordinates and right and bottom the smaller, so
                // the result is the overlap of the two rectangles. Example: X 10 vs AX 20 gives
                // 20, X2 100 vs AX2 90 gives 90, so RenderWidth is 70mm.
                RenderY = System.Math.Max(RenderY.Value, RenderAY.Value) + "mm";
                RenderX2 = System.Math.Min(RenderX2.Value, RenderAX2.Value) + "mm";
                RenderY2 = System.Math.Min(RenderY2.Value, RenderAY2.Value) + "mm";
                RenderWidth = System.Math.Abs((RenderX2.Value) - (RenderX.Value)) + "mm";
                RenderHeight = System.Math.Abs((RenderY2.Value) - (RenderY.Value)) + "mm";

                
                // 縦書き変換有りか無しか
                if (C1alignment == 3 || C1alignment == 4 || C1alignment == 5 || C1alignment == 6)
                {
                    // mm becomes the length of the longest line, the column count of the character
                    // grid.
                    int mm = 0;
                    for (j = 0; j < richTextBox1.Lines.Length; j++)
                    {
                        int ll = (richTextBox1.Lines[j]).Length;
                        mm = System.Math.Max(ll, mm);
                    }
                    F = richTextBox1.Lines.Length;
                    n = new char[F, mm];
                    
                    for (j = 0; j < richTextBox1.Lines.Length; j++)
                    {
                        for (i = 0; i < mm; i++)
                        {
                            // Every cell is first filled with a full-width space, so shorter lines
                            // are padded and the transposed output keeps aligned columns.
                            n[j, i] = System.Convert.ToChar("　");
                        }
                    }

                    for (j = 0; j < richTextBox1.Lines.Length; j++)
                    {
                        for (i = 0; i < (richTextBox1.Lines[j]).Length; i++)
                        {
                            // Each character is taken from hanToZen of the line, but the index
                            // runs only over the original line's length.
                            n[j, i] = System.Convert.ToChar(hanToZen(richTextBox1.Lines[j]).Substring(i, 1));
                        }
                    }

                    if (C1alignment == 4)
                    {
                       
                        for (i = 0; i < mm; i++)
                        {
                            for (j = (richTextBox1.Lines.Length) - 1; j > -1; j--)
                            {
                                if (j != 0)
                                {
                                    nans = nans + System.Convert.ToChar(n[j, i]);
                                }
                                else
                                {
                                    nans = nans + System.Convert.ToChar(n[j, i]) + "\r";
                                }

                            }
                        }

                        C1alignmentflag = 0;
                       
                            renTextPre(nans);
                        

                    }
                    else if(C1alignment == 3)
                    {
                        for (i = 0; i < mm; i++)
                        {
                            for (j = 0; j < (richTextBox1.Lines.Length); j++)
                            {
                                if (j != (richTextBox1.Lines.Length) - 1){
                                    nans = nans + System.Convert.ToChar(n[j, i]);
                                }
                                else
                                {
                                    nans = nans + System.Convert.ToChar(n[j, i]) + "\r";
                                }

                            }
                        }

                        C1alignmentflag = 0;
                        
                            renTextPre(nans);
                        
                    }
                    
                    
                }
                else
                {
                    C1alignmentflag = 0;
                    
                        renTextPre(richTextBox1.Text);
                   
                }
            }
            // Saves the scroll position before Generate and puts it back afterwards, so the
            // preview stays on the area being edited; UpdatePreview then redraws the pane.
            var ss = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
            c1PrintDocument1.Generate();
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = ss;
            c1PrintPreviewControl1.PreviewPane.UpdatePreview();
        }

        private void flex_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            // Column 0 of every non-fixed row shows the row index, so numbers follow position
            // after inserts and removals; with one fixed row the first data row shows "1".
            if (e.Col == 0 && e.Row >= flex.Rows.Fixed)
                e.Text = (e.Row).ToString();

           
        }

        private void btnRemoveRow(object sender, EventArgs e)
        {
            // Asks for confirmation naming the current row index; Cancel leaves the grid
            // unchanged.
            DialogResult Res = MessageBox.Show(System.Convert.ToString(flex.Row) + " 行目を削除します。", "確認", MessageBoxButtons.OKCancel);
            if (Res == System.Windows.Forms.DialogResult.Cancel) { return; }
            flex.RemoveItem(flex.Row);
        }

        private void btnInsertRow(object sender, EventArgs e)
        {
            // The new row takes the current row's index, pushing the current row and those below
            // it down by one.
            flex.Rows.Insert(flex.Row);
        }

        private void btnAddRow(object sender, EventArgs e)
        {
            flex.Rows.Add();
            
        }

        private void btnFromXPS(object sender, EventArgs e)
        {
            // On OK, the dialog's image is placed at 0,0 sized to the full page, and that page
            // rectangle becomes the new working rectangle and base size; X2 and Y2 are the origin
            // plus size.
            xps f1 = new xps();
            f1.pngFlag = false;
            if (f1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                RenderImage renderImage = new RenderImage();
               
                renderImage.Image = f1.xpsImage;
                renderImage.X = "0mm";
                renderImage.Y = "0mm";
                renderImage.Height = c1PrintDocument1.PageLayout.PageSettings.Height;
                renderImage.Width = c1PrintDocument1.PageLayout.PageSettings.Width;
                BaseH = renderImage.Height;
                BaseW = renderImage.Width;
                RenderX = renderImage.X;
                RenderY = renderImage.Y;
                RenderHeight = renderImage.Height;
                RenderWidth = renderImage.Width;
                RenderX2 = RenderX.Value + RenderWidth.Value + "mm";
                RenderY2 = RenderY.Value + RenderHeight.Value + "mm";

                // The four ValueChanged handlers are detached while the boxes are set to the new
                // rectangle, so those assignments do not run the handlers; they are reattached
                // right after.
                numericUpDown1.ValueChanged -= new System.EventHandler(this.numericUpDown1_ValueChanged);
                numericUpDown2.ValueChanged -= new System.EventHandler(this.numericUpDown2_ValueChanged);
                numericUpDown3.ValueChanged -= new System.EventHandler(this.numericUpDown3_ValueChanged);
                numericUpDown4.ValueChanged -= new System.EventHandler(this.numericUpDown4_ValueChanged);

                numericUpDown1.Value = (decimal)RenderX.Value;
                numericUpDown2.Value = (decimal)RenderY.Value;
                numericUpDown3.Value = (decimal)RenderX2.Value;
                numericUpDown4.Value = (decimal)RenderY2.Value;

                numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
                numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
                numericUpDown3.ValueChanged += new System.EventHandler(this.numericUpDown3_ValueChanged);
                numericUpDown4.ValueChanged += new System.EventHandler(this.numericUpDown4_ValueChanged);

                // Yes makes the image the page watermark; No adds it to the body and records it
                // through RenderNumAdd with its type label.
                DialogResult = MessageBox.Show("下絵ですか？", "下絵？",
MessageBoxButtons.YesNo);

                if (DialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    c1PrintDocument1.PageLayout.Watermark = renderImage;

                }
                else
                {
                    
                    c1PrintDocument1.Body.Children.Add(renderImage);
                    renderType ="ＸＰＳ全面　　　";
                    RenderNumAdd(renderType);
                }
                
                var s = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
                c1PrintDocument1.Generate();
                c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = s;
                
                // The dialog is disposed on both the OK and the cancel paths.
                f1.Dispose();

            }
            else {
               
                f1.Dispose();
                

            }
           

        }

        /// <summary>
        /// Converts between the height of the box (numericUpDown2 top, numericUpDown4 bottom) and a
        /// font size using the factor 2.4. Without Shift, top 25 and bottom 30 give (int)(5 × 2.4)
        /// = 12. With Shift, the inverse moves the top: 30 − 12/2.4 = 25.
        /// </summary>
        private void btnSetFontSize(object sender, EventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                numericUpDown2.Value = (decimal)((float)numericUpDown4.Value - (C1fontSize / 2.4f));
            }
            else
            {
                // Shiftキーが押されていなかった場合の処理
                C1fontSize = (int)(System.Math.Abs((float)numericUpDown4.Value - (float)numericUpDown2.Value) * 2.4f);
                fontDetailShow();
                SetDocFont();
                // The check-mark size is given the same value as the font size, and the button
                // caption is refreshed to show it; a C1checkmark outside 1–5 leaves the caption
                // unchanged.
                C1CheckPt = (int)(System.Math.Abs((float)numericUpDown4.Value - (float)numericUpDown2.Value) * 2.4f);
                switch (C1checkmark)
                {
                    case 1:
                        button25.Text = "チェックマーク\rx " + System.Convert.ToString(C1CheckPt);
                        break;
                    case 2:
                        button25.Text = "チェックマーク\rレ " + System.Convert.ToString(C1CheckPt);
                        break;
                    case 3:
                        button25.Text = "チェックマーク\ro " + System.Convert.ToString(C1CheckPt);
                        break;
                    case 4:
                        button25.Text = "チェックマーク\r* " + System.Convert.ToString(C1CheckPt);
                        break;
                    case 5:
                        button25.Text = "チェックマーク\r○ " + System.Convert.ToString(C1CheckPt);
                        break;
                }
            }
        }

        private void btnCheck(object sender, EventArgs e)
        {
            if((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
               // Shift opens the mark dialog seeded with the current mark and size; only OK adopts
               // the dialog's values, but the caption is refreshed either way.
               markDialog mkd = new markDialog();
                mkd.mark = C1checkmark;
                mkd.pt = C1CheckPt;
                if (mkd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    C1checkmark = mkd.mark;
                    C1CheckPt = mkd.pt;
                    
                }
                mkd.Dispose();
               switch (C1checkmark)
                {
                    case 1:
                        button25.Text = "チェックマーク\rx " + System.Convert.ToString(C1CheckPt);
                        break;
                    case 2:
                        button25.Text = "チェックマーク\rレ " + System.Convert.ToString(C1CheckPt);
                        break;
                    case 3:
                        button25.Text = "チェックマーク\ro " + System.Convert.ToString(C1CheckPt);
                        break;
                    case 4:
                        button25.Text = "チェックマーク\r* " + System.Convert.ToString(C1CheckPt);
                        break;
                    case 5:
                        button25.Text = "チェックマーク\r○ " + System.Convert.ToString(C1CheckPt);
                        break;
                }
            }

            else
            {
                RenderText renderText1 = new RenderText();
                Font objFont;
                // Marks 1 and 2 use a Wingdings 2 Font object with a letter as the glyph; marks 3
                // to 5 set only the style's size and bold, keeping the style's font family. For
                // any other value the text stays empty.
                switch (C1checkmark)
                {
                    case 1:
                        objFont = new Font("Wingdings 2", this.C1CheckPt, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1)));
                        renderText1.Style.Font = objFont;
                        renderText1.Text = "O";
                        break;
                    case 2:
                        objFont = new Font("Wingdings 2", this.C1CheckPt, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1)));
                        renderText1.Style.Font = objFont;
                        renderText1.Text = "P";
                        break;
                    case 3:
                        objFont = new Font("MS ゴシック", this.C1CheckPt, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1)));
                        renderText1.Style.FontSize = this.C1CheckPt;
                        renderText1.Style.FontBold = true;
                        renderText1.Text = "o";
                        break;
                    case 4:
                        objFont = new Font("MS ゴシック", this.C1CheckPt, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1)));
                        renderText1.Style.FontSize = this.C1CheckPt;
                        renderText1.Style.FontBold = true;
                        renderText1.Text = "*";
                        break;
                    case 5:
                        objFont = new Font("MS ゴシック", this.C1CheckPt, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1)));
                        renderText1.Style.FontSize = this.C1CheckPt;
                        renderText1.Style.FontBold = true;
                        renderText1.Text = "○";
                        break;
                }
                // The mark is placed in the current working rectangle, so the rectangle must be
                // set before this button is used.
                renderText1.X = RenderX;
                renderText1.Y = RenderY;
                renderText1.Width = RenderWidth;
                renderText1.Height = RenderHeight;

                c1PrintDocument1.Body.Children.Add(renderText1);

                // The type label is chosen per mark for RenderNumAdd; for a value outside 1–5
                // renderType keeps whatever it held before.
                switch (C1checkmark)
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
                        renderType = "チェック　　　○";
                        break;
                }
                RenderNumAdd(renderType);
                var s = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
                c1PrintDocument1.Generate();
                c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = s;
            }
        }
    }
}
