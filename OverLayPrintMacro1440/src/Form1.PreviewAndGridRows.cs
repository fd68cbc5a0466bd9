/*
 * Event handlers on the main form that place items on c1PrintDocument1 and refresh its preview:
 * check marks, clipped or vertically rearranged text, and a full-page XPS image. They also edit
 * the rows of the flex grid and derive font sizes from the coordinate spinners. The handlers share
 * the form's RenderX, RenderY, RenderX2, RenderY2, RenderWidth and RenderHeight fields as the
 * current placement rectangle, and hand each added item's label to RenderNumAdd through
 * renderType. After changing the document, each preview path saves the scroll position, calls
 * Generate and restores the position.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using C1.Win.C1Preview;
using C1.C1Preview;
using Excel = Microsoft.Office.Interop.Excel;
using OpenCvSharp;
using System.Management;

namespace OverLayPrintMacro1440
{
    public partial class Form1 : System.Windows.Forms.Form 
    {
        /// <summary>
        /// Returns "No" when the string is empty or only whitespace, otherwise "Yes"; a null
        /// argument throws on Trim.
        /// </summary>
        private string toTrueFalse(string jj)
        {
            if (jj.Trim() == "")
            {
                return "No";
            }
            else
            {
                return "Yes";
            }
        }

        private void btnClearClip(object sender, System.EventArgs e)
        {
              Clipboard.Clear();
        }
  
        private void btnCheck(object sender, System.EventArgs e)
        {
            // Builds one text element for the mark selected by C1checkmark, sized by C1CheckPt. If
            // C1checkmark is outside 1 to 5, the element keeps no text but is still added, and
            // renderType keeps its earlier value.
            RenderText aText = new RenderText();

            switch(C1checkmark)
            {
                // Cases 1 and 2 show a letter in the Wingdings 2 font. Cases 3 to 5 instead set
                // size and bold directly on the style and keep the default font family.
                case 1:   //x
                    System.Drawing.Font aFont1 = new System.Drawing.Font("Wingdings 2", C1CheckPt, System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point,
                    ((byte)(1)));
                    aText.Style.Font = aFont1;
                    aText.Text = "O";
                break;
                case 2:  // レ
                    System.Drawing.Font aFont2 = new System.Drawing.Font("Wingdings 2", C1CheckPt, System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point,
                    ((byte)(1)));
                    aText.Style.Font = aFont2;
                    aText.Text = "P";
                break;
                case 3:   // ○符号
                    System.Drawing.Font aFont3 = new System.Drawing.Font("MS ゴシック", C1CheckPt, System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point,
                    ((byte)(1)));
                    aText.Style.FontSize = C1CheckPt;
                    aText.Style.FontBold = true;
                    aText.Text = "o";
                break;
                case 4:   // * 星
                    System.Drawing.Font aFont4 = new System.Drawing.Font("MS ゴシック", C1CheckPt, System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point,
                    ((byte)(1)));
                    aText.Style.FontSize = C1CheckPt;
                    aText.Style.FontBold = true;
                    aText.Text = "*";
                break;
                case 5:
                    System.Drawing.Font aFont5 = new System.Drawing.Font("MS ゴシック", C1CheckPt, System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point,
                    ((byte)(1)));
                    aText.Style.FontSize = C1CheckPt;
                    aText.Style.FontBold = true;
                    aText.Text = "○";
                break;
            }

            // The mark fills the current placement rectangle, so that rectangle must already be
            // set.
            aText.X = RenderX;
            aText.Y = RenderY;
            aText.Width = RenderWidth;
            aText.Height = RenderHeight;
            c1PrintDocument1.Body.Children.Add(aText);

            // Builds the label that RenderNumAdd records for this item: the word for check, three
            // full-width spaces, then the mark.
            switch (C1checkmark)
            {
                case 1:   //x
                    renderType = "チェック" + "\u3000\u3000\u3000" + "ｘ";
                break;
                case 2:// レ
                    renderType = "チェック" + "\u3000\u3000\u3000" + "レ";
                break;
                case 3:   // ○符号
                    renderType = "チェック" + "\u3000\u3000\u3000" + "ｏ";
                break;
                case 4:   // * 星
                    renderType = "チェック" + "\u3000\u3000\u3000" + "＊";
                break;
                case 5:
                    renderType = "チェック" + "\u3000\u3000\u3000" + "○";
                break;
            }
            RenderNumAdd(renderType);

            // Generate is bracketed by saving and restoring the scroll position so the view stays
            // where the user was.
            PointF pos1 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;//スクロール位置
            c1PrintDocument1.Generate();
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pos1;
        }

        /// <summary>
        /// Clicking this field only shows a message box.
        /// </summary>
        private void textBox3_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("この欄は変更出来ません");
        }

        private void btnTextPreview(object sender, System.EventArgs e)
        {
            // Clears any overlay before rendering, and refuses alignments 5 and 6 outright.
            c1PrintDocument1.PageLayout.Overlay = null;
            if (!(C1alignment==5 || C1alignment==6))
            {
                if (richTextBox1.Text.Trim() == "")
                {
                    return;
                }

                string sText = "";
                // Clips the placement rectangle to its intersection with the RenderA* rectangle.
                // For example, RenderX 10mm and RenderAX 15mm give 15mm, while RenderX2 100mm and
                // RenderAX2 90mm give 90mm, so the width becomes 75mm.
                RenderX = Math.Max (RenderX.Value ,RenderAX.Value) + "mm";
                RenderY = Math.Max(RenderY.Value, RenderAY.Value) + "mm";
                RenderX2 = Math.Min(RenderX2.Value, RenderAX2.Value) + "mm";
                RenderY2 = Math.Min(RenderY2.Value, RenderAY2.Value) + "mm";
                RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
                RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";

                if ((C1alignment == 3) || (C1alignment == 4))
                {
                    //縦長にしないと縦書きにならないので1文字毎に行を区切ってみる
                    int w, h, j, k;
                    // w is the longest line length and h the line count; vA is then padded with
                    // full-width spaces so shorter lines fill out to w.
                    w = 0;
                    for (j = 0; j < richTextBox1.Lines.Length; j++)
                    {
                        k = richTextBox1.Lines[j].Length;
                        w = Math.Max(k, w);
                    }
                    h = richTextBox1.Lines.Length;
                    char[,] vA = new char[h, w];     //左上を０行０列にする
                    for (j = 0; j < richTextBox1.Lines.Length; j++)
                    {
                        for (k = 0; k < w; k++)
                        {
                            vA[j, k] = Convert.ToChar("　");
                        }

                    }
                    for (j = 0; j < richTextBox1.Lines.Length; j++)
                    {
                        for (k = 0; k < richTextBox1.Lines[j].Length; k++)
                        {
                            // Takes the k-th character of the hanToZen result, so the converted
                            // line must be at least as long as the original or Substring throws.
                            vA[j, k] = Convert.ToChar(hanToZen(richTextBox1.Lines[j]).Substring(k, 1));
                        }
                    }

                    if (C1alignment == 4)
                    {
                        for (j = 0; j < w; j++)
                        {     //列数で回す
                            for (k = richTextBox1.Lines.Length - 1; k > -1; k--)
                            {//下から上に見る
                                if (k != 0)
                                    sText += Convert.ToChar(vA[k, j]);
                                else
                                    sText += Convert.ToChar(vA[k, j]) + "\r";
                            }
                        }
                        C1alignmentflag = 0;
                        renTextPre(sText);

                    }
                    else if (C1alignment == 3)
                    {
                        for (j = 0; j < w; j++)
                        {
                            for (k = 0; k < richTextBox1.Lines.Length; k++)
                            {
                                if (k != richTextBox1.Lines.Length - 1)
                                    sText += Convert.ToChar(vA[k, j]);
                                else
                                    sText += Convert.ToChar(vA[k, j]) + "\r";
                            }

                        }
                        C1alignmentflag = 0;
                        renTextPre(sText);
                    }
                }
                else
                {
                    // Every path resets C1alignmentflag to 0 before passing the text to
                    // renTextPre; other alignments pass the box text unchanged.
                    C1alignmentflag = 0;
                    renTextPre(richTextBox1.Text);
                }

                PointF pos1 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;//スクロール位置
                c1PrintDocument1.Generate();
                c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pos1;
                // The preview pane is also refreshed explicitly after the scroll position is
                // restored.
                c1PrintPreviewControl1.PreviewPane.UpdatePreview();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("縦書き変換有りの場合はプレビューできません。");
            }
        }

        //フレックスの選択行の行番号、見出列に左側に0.1.2と表示する
        private void flex_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            // Fixed header rows are skipped, and the shown number is the grid's own row index.
            // With one fixed row, the first data row shows 1.
            if (e.Col == 0 && e.Row >= flex.Rows.Fixed)
                e.Text = e.Row.ToString();
        }

        //flexの消去ボタン
        private void btnRemoveRow(object sender, System.EventArgs e)
        {
            // The prompt names the current row. Only Cancel aborts; otherwise the row at flex.Row
            // is removed.
            System.Windows.Forms.DialogResult Res = System.Windows.Forms.MessageBox.Show(Convert.ToString(flex.Row) + " 行目を削除します。", "確認", System.Windows.Forms.MessageBoxButtons.OKCancel);
            if (Res == System.Windows.Forms.DialogResult.Cancel) return;
            flex.RemoveItem(flex.Row);
        }


        //flexの挿入ボタン
        private void btnInsertRow(object sender, System.EventArgs e)
        {
            // Inserts a new row at the current row's index, pushing the current row down.
            flex.Rows.Insert(flex.Row);
        }

        //flexの追加ボタン       
        private void btnAddRow(object sender, System.EventArgs e)
        {
            // Appends an empty row at the end of the grid.
            flex.Rows.Add();
        }

        private void btnFromXPS(object sender, System.EventArgs e)
        {
            // Opens the xps dialog with pngFlag cleared; on OK its xpsImage is laid over the whole
            // page from the origin.
            xps aXPS = new xps();
            aXPS.pngFlag = false;
            if (aXPS.ShowDialog(this) == DialogResult.OK)
            {
                C1.C1Preview.RenderImage aImage = new C1.C1Preview.RenderImage();
                aImage.Image = aXPS.xpsImage;
                aImage.X = "0mm";
                aImage.Y = "0mm";
                aImage.Height = c1PrintDocument1.PageLayout.PageSettings.Height;
                aImage.Width = c1PrintDocument1.PageLayout.PageSettings.Width;
                // The base size and placement rectangle are reset to the full page. For a 210mm by
                // 297mm page, X2 becomes 210mm and Y2 297mm.
                BaseH = aImage.Height;
                BaseW = aImage.Width;
                RenderX = aImage.X;
                RenderY = aImage.Y;
                RenderHeight = aImage.Height;
                RenderWidth = aImage.Width;
                RenderX2 = (RenderX.Value + RenderWidth.Value) + "mm";
                RenderY2 = (RenderY.Value + RenderHeight.Value) + "mm";

                // Handlers are detached while the spinners are loaded so their ValueChanged code
                // does not run, then reattached. The values must lie within each spinner's Minimum
                // and Maximum, or setting Value throws.
                numericUpDown1.ValueChanged -= new EventHandler(numericUpDown1_ValueChanged);
                numericUpDown2.ValueChanged -= new EventHandler(numericUpDown2_ValueChanged);
                numericUpDown3.ValueChanged -= new EventHandler(numericUpDown3_ValueChanged);
                numericUpDown4.ValueChanged -= new EventHandler(numericUpDown4_ValueChanged);
                numericUpDown1.Value = (decimal)RenderX.Value;
                numericUpDown2.Value = (decimal)RenderY.Value;
                numericUpDown3.Value = (decimal)RenderX2.Value;
                numericUpDown4.Value = (decimal)RenderY2.Value;
                numericUpDown1.ValueChanged += new EventHandler(numericUpDown1_ValueChanged);
                numericUpDown2.ValueChanged += new EventHandler(numericUpDown2_ValueChanged);
                numericUpDown3.ValueChanged += new EventHandler(numericUpDown3_ValueChanged);
                numericUpDown4.ValueChanged += new EventHandler(numericUpDown4_ValueChanged);

                // The answer is stored in the form's DialogResult property. Yes makes the image
                // the page watermark, which is not recorded by RenderNumAdd; No adds it to the
                // body and records it.
                DialogResult = System.Windows.Forms.MessageBox.Show("下絵ですか？", "下絵？", System.Windows.Forms.MessageBoxButtons.YesNo);
                if (DialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    c1PrintDocument1.PageLayout.Watermark = aImage;
                }
                else
                {
                    c1PrintDocument1.Body.Children.Add(aImage);
                    renderType = "ＸＰＳ全面" + "\u3000\u3000\u3000";
                    RenderNumAdd(renderType);
                }
                PointF pos1 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;//スクロール位置
                c1PrintDocument1.Generate();
                c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pos1;
                // The dialog is disposed on both branches, here after the image has been taken and
                // the document generated.
                aXPS.Dispose();
            }
            else
            {
                aXPS.Dispose();
            }
        }

       /// <summary>
       /// Font size is the spinner height difference times 2.4, truncated to int. With spinner 4 at
       /// 30 and spinner 2 at 20, that is 10 × 2.4 = 24; a 5 difference gives 12.
       /// </summary>
       private void btnSetFontSize(object sender, System.EventArgs e)
        {
            //Ｃ１フォントサイズをセット
            C1fontSize = (int)(Math.Abs((float)numericUpDown4.Value - (float)numericUpDown2.Value) * (float)2.4);

            // C1fontSize is set first so fontDetailShow and SetDocFont use the new value.
            fontDetailShow();
            SetDocFont();
            // The check-mark size uses the same formula, and button55 then shows the selected mark
            // with that size. Marks outside 1 to 5 leave the button text unchanged.
            C1CheckPt = (int)(Math.Abs((float)numericUpDown4.Value - (float)numericUpDown2.Value) * (float)2.4);

            switch (C1checkmark)
            {
                case 1:
                    button55.Text = "x " + Convert.ToString(C1CheckPt);
                    break;
                case 2:
                    button55.Text = "レ " + Convert.ToString(C1CheckPt);
                    break;
                case 3:
                    button55.Text = "o " + Convert.ToString(C1CheckPt);
                    break;
                case 4:
                    button55.Text = "* " + Convert.ToString(C1CheckPt);
                    break;
                case 5:
                    button55.Text = "○ " + Convert.ToString(C1CheckPt);
                    break;
            }
        }
    }
}
