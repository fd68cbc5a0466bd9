/*
 * Builds an overlay print job in a C1PrintDocument from images, rich text and font/line presets
 * stored in an ini file. Images can go on the page as the underlay watermark or as body children.
 * Text from richTextBox1 can also be turned into vertical layouts before it is drawn into the
 * current rectangle. Most handlers check whether Shift is held and then run a different action,
 * such as opening a settings dialog or passing an image through a filter. The handlers share form
 * state: the render rectangle (RenderX/Y/X2/Y2/Width/Height), the print offsets offsetX/offsetY,
 * the printer settings ps, the filter parameters, and listRender, whose entries must stay
 * index-aligned with c1PrintDocument1.Body.Children because deletion removes the same index from
 * both. Printing without the underlay takes the watermark off, shifts every body child by the
 * offset, prints, and then puts both back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GdiPlusLib;
using C1.C1Preview;
using inif;
using C1.Win.C1Preview;

namespace OverLayPrintMacro
{
    public partial class Form1 : Form
    {
        #region//全面フィルター描画処理

        /// <summary>
        /// Shift-click lists the six font/line presets and lets the user store the current settings
        /// in a chosen slot under a typed word. A plain click lists the same presets and loads the
        /// chosen one. Both paths build the same description list and show it in FormList; only the
        /// button caption and the action taken on a Yes result differ.
        /// </summary>
        private void btnInitial(object sender, EventArgs e)
        {
            //フォント、ライン設定とそのリスト表示関係処理
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                //フォント、ライン設定を指定番号で登録
                List<string> listRender = new List<string>();

                // j runs from 0 to 5 inclusive, so six ini sections are read, fonts0 through
                // fonts5.
                for (int j = 0; j <= 5; j++)
                {
                    string p_decoB;//解説用
                    // Convert.ToBoolean accepts only "True" or "False" (ignoring case), so any
                    // other non-null text in these keys throws FormatException and the whole list
                    // fails to build.
                    if (System.Convert.ToBoolean(this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "fontBold")))
                    {
                        p_decoB = " Bold ";
                    }
                    else
                    {
                        p_decoB = "";
                    }
                    string p_decoI;
                    if (System.Convert.ToBoolean(this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "fontItalic")))
                    {
                        p_decoI = " Italic ";
                    }
                    else
                    {
                        p_decoI = "";
                    }
                    string p_decoS;
                    if (System.Convert.ToBoolean(this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "fontStrikeout")))
                    {
                        p_decoS = " SOut ";
                    }
                    else
                    {
                        p_decoS = "";
                    }
                    string p_decoU;
                    if (System.Convert.ToBoolean(this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "fontUnderline")))
                    {
                        p_decoU = " UnderL ";
                    }
                    else
                    {
                        p_decoU = "";
                    }
                    // Each preset becomes one three-line entry joined with \r\n: the slot number
                    // and name, then the font name with its decoration tags, then size, colour,
                    // spacing and line-style values. For example, with Bold and Italic set, the
                    // font line ends in " Bold  Italic ".
                    listRender.Add("設定番号 " + System.Convert.ToString(j) + "  " + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "Name") + "\r\n　　フォント：" + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "fontName") + p_decoB + p_decoI + p_decoS + p_decoU + "\r\n　　" + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "fontSize") + " Pt" + "  色 R,G,B(" + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "fontColor") + ")  行間 " + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "lineSpacing") + " %  字間 " + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "charSpacing") + "  字幅 " + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "charWidth") + " %" + "\r\n　　ライン　：幅 " + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "lfWidth") + "  色 R,G,B(" + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "lfCColor") + ")  線種  " + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "DashStyle") + "  矩形角半径 " + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "lfRadius"));
                }

                FormList FormList = new FormList();
                FormList.listRender = listRender;
                FormList.Text = "フォント/ライン設定リスト";
                FormList.btn1name = "セット登録";
                // Only DialogResult.Yes counts as a selection; closing the list any other way just
                // disposes it and falls through to the return below.
                if (FormList.ShowDialog(this) != DialogResult.Yes)
                {
                    FormList.Dispose();
                }
                else
                {
                    int returnNum = FormList.returnValue;//フォーム下部のボタン番号
                    // A returnValue of -1 means no slot button was chosen, so the dialog is closed
                    // before the user is asked for a word.
                    if (returnNum == -1) { FormList.Dispose(); return; }
                    // The typed word is handed to saveFontsSet together with the slot number, so
                    // the preset is stored under that word.
                    String regWord = inputAnswer("設定ワードは？", "フォント/ライン設定登録", "日本語環境");
                    this.saveFontsSet(returnNum, regWord);
                    FormList.Dispose();
                }

                // This return keeps the Shift path from falling through into the load path below.
                return;
            }

            //フォント、ライン設定とそのリスト表示関係処理
            {
                //フォント、ライン設定を指定番号で呼び出し
                List<string> listRender = new List<string>();

                for (int j = 0; j <= 5; j++)
                {
                    string p_decoB;
                    if (System.Convert.ToBoolean(this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "fontBold")))
                    {
                        p_decoB = " Bold ";
                    }
                    else
                    {
                        p_decoB = "";
                    }
                    string p_decoI;
                    if (System.Convert.ToBoolean(this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "fontItalic")))
                    {
                        p_decoI = " Italic ";
                    }
                    else
                    {
                        p_decoI = "";
                    }
                    string p_decoS;
                    if (System.Convert.ToBoolean(this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "fontStrikeout")))
                    {
                        p_decoS = " SOut ";
                    }
                    else
                    {
                        p_decoS = "";
                    }
                    string p_decoU;
                    if (System.Convert.ToBoolean(this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "fontUnderline")))
                    {
                        p_decoU = " UnderL ";
                    }
                    else
                    {
                        p_decoU = "";
                    }
                    listRender.Add("設定番号 " + System.Convert.ToString(j) + "  " + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "Name") + "\r\n　　フォント：" + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "fontName") + p_decoB + p_decoI + p_decoS + p_decoU + "\r\n　　" + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "fontSize") + " Pt" + "  色 R,G,B(" + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "fontColor") + ")  行間 " + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "lineSpacing") + " %  字間 " + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "charSpacing") + "  字幅 " + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "charWidth") + " %" + "\r\n　　ライン　：幅 " + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "lfWidth") + "  色 R,G,B(" + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "lfCColor") + ")  線種  " + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "DashStyle") + "  矩形角半径 " + this.inif.IniReadValue("fonts" + System.Convert.ToString(j), "lfRadius"));
                }

                FormList FormList = new FormList();
                FormList.listRender = listRender;
                FormList.Text = "フォント/ライン設定リスト";
                // Same list as the register path; only the caption and the action on Yes differ.
                FormList.btn1name = "呼び出し";
                if (FormList.ShowDialog(this) != DialogResult.Yes)
                {
                    FormList.Dispose();
                    return;
                }
                // returnNum is read before Dispose because the form's properties are used only
                // while the instance is still alive.
                int returnNum = FormList.returnValue;//フォーム下部のボタン番号
                FormList.Dispose();
                this.loadFontsSet(returnNum);
                return;
            }
        }

        /// <summary>
        /// Places an image file into the current render rectangle, either unchanged or passed
        /// through OutImage when Shift is held. The user then chooses whether it becomes the
        /// underlay watermark or an overlay body item.
        /// </summary>
        private void btnLoadImagePart(object sender, EventArgs e)
        {
            //画像ファイルをそのまま使うかフィルターを通すかの判定
            bool sw = true;
            // The Shift state is read at click time, before the file dialog opens, so releasing
            // Shift while choosing a file does not change the mode.
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                sw = false;
            }
            else
            {
                sw = true;
            }

            //画像ファイル選択ダイアログの呼び出し
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = Gdip.GetAppPath();
            ofd.Filter =
                "Bitmap file (*.bmp)|*.bmp|TIFF file (*.tif)|*.tif|JPEG file (*.jpg)|*.jpg|PNG file (*.png)|*.png|GIF file (*.gif)|*.gif|All files (*.*)|*.*";
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            //画像ファイルとその画像のサンプリング設定
            RenderImage RenderImage = new RenderImage();
            string fileName = ofd.FileName;
            // Image.FromFile throws OutOfMemoryException for a file that GDI+ cannot decode, so
            // choosing "All files" with a non-image file ends the handler here.
            Bitmap img = (Bitmap)Image.FromFile(fileName);

            if (sw)
            {
                RenderImage.Image = img;
                // The label is padded with full-width spaces so that both image labels have the
                // same width in the item list; it is passed to RenderNumAdd only when the image
                // becomes a body item.
                renderType = "画像範囲　　　　";
            }
            else
            {
                renderType = "画像フィルタ範囲";
                // 画像フィルター処理関数による変換
                RenderImage.Image = OutImage(img);
            }

            // Position and size come from the shared rectangle fields, so the image fills whatever
            // rectangle the other handlers last set.
            RenderImage.X = RenderX;
            RenderImage.Y = RenderY;
            RenderImage.Height = RenderHeight;
            RenderImage.Width = RenderWidth;

            //矩形領域に画像情報描画または下絵描画
            DialogResult = MessageBox.Show("下絵ですか？", "下絵？", MessageBoxButtons.YesNo);
            // The form's own DialogResult property is reused to hold the answer to the message
            // box.
            if (DialogResult == DialogResult.Yes)
            {
                // Assigning Watermark replaces any earlier underlay; only one can exist at a time,
                // and it gets no list entry, so the delete handler cannot reach it.
                c1PrintDocument1.PageLayout.Watermark = RenderImage; //下絵として描画
            }
            else
            {
                // RenderNumAdd is called only on this branch, which keeps the item list in step
                // with Body.Children, since the watermark branch adds no body child.
                c1PrintDocument1.Body.Children.Add(RenderImage); //オーバーレイ描画
                RenderNumAdd(renderType);
            }
            //表示位置の保持
            System.Drawing.PointF p = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
            //画像情報描画または下絵描画
            c1PrintDocument1.Generate();
            //表示位置の保持
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = p;
        }
        #endregion

        /// <summary>
        /// Shift-click picks the printer, paper and tray, then edits the print offsets, which can
        /// also be saved to the ini file. A plain click prints only the overlay body items without
        /// the underlay: it stores the watermark, shifts each child by the offset, prints, then
        /// restores the watermark and shifts the children back.
        /// </summary>
        private void btnPrintWObase(object sender, EventArgs e)
        {
            //印刷とプリンタプロパティ設定の実施
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                //プリンタの用紙と給紙トレイ設定
                printDialog1.PrinterSettings = ps;
                // Cancelling the printer dialog leaves ps and the offsets as they were.
                if (printDialog1.ShowDialog() != DialogResult.OK) return;
                ps = printDialog1.PrinterSettings;
                printOffset offset = new printOffset();
                // The offset dialog is filled from the ini Initial section, not from the current
                // offsetX/offsetY fields, so offsets that were used but not saved do not show up
                // here.
                offset.offsetX = System.Convert.ToDouble(this.inif.IniReadValue("Initial", "offsetX"));
                offset.offsetY = System.Convert.ToDouble(this.inif.IniReadValue("Initial", "offsetY"));
                if (offset.ShowDialog(this) == DialogResult.OK)
                {
                    offsetX = offset.offsetX;
                    offsetY = offset.offsetY;

                    // Without checkOverIni, the new offsets last only for this session and the ini
                    // values stay as they were.
                    if (offset.checkOverIni)
                    {
                        this.inif.IniWriteValue("Initial", "offsetX", System.Convert.ToString(offsetX));
                        this.inif.IniWriteValue("Initial", "offsetY", System.Convert.ToString(offsetY));
                    }
                }
                offset.Dispose();
                return;
            }

            // With no body items there is nothing to overlay, so the handler returns without a
            // message.
            if (c1PrintDocument1.Body.Children.Count == 0)
            {
                return;
            }
            // This path exists only to print the overlay onto pre-printed paper; with no
            // watermark, the user is sent to the normal print icon instead.
            if (c1PrintDocument1.PageLayout.Watermark == null)
            {
                MessageBox.Show("現在のデータでは下絵データが有りません。\n上の通常印刷のアイコンをクリックして印刷してください。");
                return;
            }
            //プリンタの用紙と給紙トレイ設定
            printDialog1.PrinterSettings = ps;
            if (printDialog1.ShowDialog() != DialogResult.OK) return;
            ps = printDialog1.PrinterSettings;

            // 下絵を退避して無地として印刷を行って再度今までの情報をも再描画する（オーバーレイ印刷）
            RenderObject RenderImage = new RenderImage();
            // The current watermark reference is kept here so it can be put back after printing.
            RenderImage = c1PrintDocument1.PageLayout.Watermark;

            // The shift is skipped when both offsets are zero, so a document with no offset is
            // printed at the exact positions shown.
            if (offsetX != 0 || offsetY != 0)
            {
                for (int i = 0; i < c1PrintDocument1.Body.Children.Count; i++)
                {
                    RenderObject Render = null;
                    switch (c1PrintDocument1.Body.Children[i].ToString())
                    {
                        case "C1.C1Preview.RenderText":
                            {
                                Render = new RenderText();
                                break;
                            }
                        case "C1.C1Preview.RenderImage":
                            {
                                Render = new RenderImage();
                                break;
                            }
                        case "C1.C1Preview.RenderRichText":
                            {
                                Render = new RenderRichText();
                                break;
                            }
                        case "C1.C1Preview.RenderLine":
                            {
                                Render = new RenderLine();
                                break;
                            }
                        case "C1.C1Preview.RenderRectangle":
                            {
                                Render = new RenderRectangle();
                                break;
                            }
                        case "C1.C1Preview.RenderRoundRectangle":
                            {
                                Render = new RenderRoundRectangle();
                                break;
                            }
                    }

                    // The existing child is modified in place. Its new coordinate is built as a
                    // unit string from the numeric value plus the offset, and the sum is read as
                    // millimetres: X.Value 20 with offsetX 1.5 gives "21.5mm".
                    Render = c1PrintDocument1.Body.Children[i];
                    Render.X = Render.X.Value + offsetX + "mm";
                    Render.Y = Render.Y.Value + offsetY + "mm";
                    // Removing and reinserting at the same index keeps the child order, so
                    // listRender indices still match Body.Children.
                    c1PrintDocument1.Body.Children.RemoveAt(i);
                    c1PrintDocument1.Body.Children.Insert(i, Render);
                }
            }

            // With the watermark cleared, Generate and Reflow rebuild the pages so that only the
            // shifted body items go to the printer.
            c1PrintDocument1.PageLayout.Watermark = null;
            c1PrintDocument1.Generate();
            c1PrintDocument1.Reflow();

            OutputRange range = new OutputRange(1);
            c1PrintDocument1.Print(ps, range, true);

            // The watermark is restored before the children are shifted back, so the preview ends
            // up exactly as it was before printing.
            c1PrintDocument1.PageLayout.Watermark = RenderImage;
            if (offsetX != 0 || offsetY != 0)
            {
                for (int i = 0; i <= c1PrintDocument1.Body.Children.Count - 1; i++)
                {
                    RenderObject Render = null;
                    switch (c1PrintDocument1.Body.Children[i].ToString())
                    {
                        case "C1.C1Preview.RenderText":
                            {
                                Render = new RenderText();
                                break;
                            }
                        case "C1.C1Preview.RenderImage":
                            {
                                Render = new RenderImage();
                                break;
                            }
                        case "C1.C1Preview.RenderRichText":
                            {
                                Render = new RenderRichText();
                                break;
                            }
                        case "C1.C1Preview.RenderLine":
                            {
                                Render = new RenderLine();
                                break;
                            }
                        case "C1.C1Preview.RenderRectangle":
                            {
                                Render = new RenderRectangle();
                                break;
                            }
                        case "C1.C1Preview.RenderRoundRectangle":
                            {
                                Render = new RenderRoundRectangle();
                                break;
                            }
                    }
                    Render = c1PrintDocument1.Body.Children[i];
                    // The same offsets are subtracted: "21.5mm" with offsetX 1.5 goes back to
                    // "20mm".
                    Render.X = Render.X.Value - offsetX + "mm";
                    Render.Y = Render.Y.Value - offsetY + "mm";
                    c1PrintDocument1.Body.Children.RemoveAt(i);
                    c1PrintDocument1.Body.Children.Insert(i, Render);
                }
            }

            // The document is generated again so the preview shows the restored positions together
            // with the underlay.
            c1PrintDocument1.Generate();
            c1PrintDocument1.Reflow();
        }
        #region//部分描画部分
        /// <summary>
        /// Copies the form's colour, threshold, alpha, button and grey filter fields into
        /// filterDialog and copies them back only when the user confirms with OK. Cancelling leaves
        /// every field unchanged.
        /// </summary>
        private void btnBaseCond(object sender, EventArgs e)
        {
            filterDialog fil = new filterDialog();//フィルター条件設定ダイヤログ呼出
            fil.r1 = r1; fil.g1 = g1; fil.b1 = b1;
            fil.r2 = r2; fil.g2 = g2; fil.b2 = b2;
            fil.th = th; fil.ga = ga; fil.a1 = a1; fil.a2 = a2;
            fil.filterbtnNum = filterbtnNum;
            fil.grey = grey;
            if (fil.ShowDialog(this) == DialogResult.OK)//クリックでOKからデータ受け取り
            {
                r1 = fil.r1; g1 = fil.g1; b1 = fil.b1;
                r2 = fil.r2; g2 = fil.g2; b2 = fil.b2;
                th = fil.th; ga = fil.ga; a1 = fil.a1; a2 = fil.a2;
                filterbtnNum = fil.filterbtnNum;
                grey = fil.grey;
            }
            fil.Dispose();
        }

        #endregion
        #region//文字列描画位置の合わせ作業
        private void btnClipToRich(object sender, EventArgs e)
        {
            // Clipboard formats are tried in a fixed order of priority: RTF, HTML, EMF, DIB, DIF,
            // Bitmap, Text and then UnicodeText. The first format richTextBox1 can accept is
            // pasted and the rest are skipped, so formatted content wins over plain text.
            System.Windows.Forms.DataFormats.Format rtf;        //貼付形式の優先順位対応
            rtf = System.Windows.Forms.DataFormats.GetFormat(System.Windows.Forms.DataFormats.Rtf);
            if (richTextBox1.CanPaste(rtf))
            {
                richTextBox1.Paste(rtf);
                return;
            }
            System.Windows.Forms.DataFormats.Format html;
            html = System.Windows.Forms.DataFormats.GetFormat(System.Windows.Forms.DataFormats.Html);
            if (richTextBox1.CanPaste(html))
            {
                richTextBox1.Paste(html);
                return;
            }
            System.Windows.Forms.DataFormats.Format emf;
            emf = System.Windows.Forms.DataFormats.GetFormat(System.Windows.Forms.DataFormats.EnhancedMetafile);
            if (richTextBox1.CanPaste(emf))
            {
                richTextBox1.Paste(emf);
                return;
            }
            System.Windows.Forms.DataFormats.Format dib;
            dib = System.Windows.Forms.DataFormats.GetFormat(System.Windows.Forms.DataFormats.Dib);
            if (richTextBox1.CanPaste(dib))
            {
                richTextBox1.Paste(dib);
                return;
            }
            System.Windows.Forms.DataFormats.Format dif;
            dif = System.Windows.Forms.DataFormats.GetFormat(System.Windows.Forms.DataFormats.Dif);
            if (richTextBox1.CanPaste(dif))
            {
                richTextBox1.Paste(dif);
                return;
            }
            System.Windows.Forms.DataFormats.Format bmp;
            bmp = System.Windows.Forms.DataFormats.GetFormat(System.Windows.Forms.DataFormats.Bitmap);
            if (richTextBox1.CanPaste(bmp))
            {
                richTextBox1.Paste(bmp);
                return;
            }
            System.Windows.Forms.DataFormats.Format txt;
            txt = System.Windows.Forms.DataFormats.GetFormat(System.Windows.Forms.DataFormats.Text);
            if (richTextBox1.CanPaste(txt))
            {
                richTextBox1.Paste(txt);
                return;
            }
            System.Windows.Forms.DataFormats.Format utf;
            utf = System.Windows.Forms.DataFormats.GetFormat(System.Windows.Forms.DataFormats.UnicodeText);
            if (richTextBox1.CanPaste(utf))
            {
                richTextBox1.Paste(utf);
                return;
            }
            // This message is reached only when none of the eight formats can be pasted.
            MessageBox.Show("この形式はクリップボードからペースト出来ません。");
        }

        /// <summary>
        /// Sets the printable area through setPrinterMax, then fills the four numeric boxes with
        /// origin 0,0 and the page width and height converted to millimetres.
        /// </summary>
        private void btnMaxArea(object sender, EventArgs e)
        {
            //印刷可能な矩形範囲設定
            setPrinterMax();
            // 編集処理の矩形範囲設定
            numericUpDown1.Value = 0;
            numericUpDown2.Value = 0;
            // NumericUpDown.Value throws ArgumentOutOfRangeException when the page size in
            // millimetres is outside the control's Minimum–Maximum range.
            numericUpDown3.Value = Convert.ToDecimal(tomm(c1PrintDocument1.PageLayout.PageSettings.Width).Value);
            numericUpDown4.Value = Convert.ToDecimal(tomm(c1PrintDocument1.PageLayout.PageSettings.Height).Value);
        }

        /// <summary>
        /// Draws the text of richTextBox1 into the current rectangle in the layout chosen by
        /// C1alignment. Shift-click instead edits the alignment and angle and only updates the
        /// button caption. Modes 0–2 pass the text through unchanged; modes 3–6 rebuild it as
        /// vertical text from a grid of full-width characters.
        /// </summary>
        private void btnRenderText(object sender, EventArgs e)
        {
            //処理下作る文字列のオーバーレイ解除
            c1PrintDocument1.PageLayout.Overlay = null;
            //合わせ条件を入力するダイアログと設置値の変更処理
            String renderString;
            renderString = "";
            // The Shift path returns before any drawing, so choosing an alignment never adds an
            // item.
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                AlignDialog al = new AlignDialog();
                al.C1align = C1alignment;
                al.C1angle = C1angle;
                if (al.ShowDialog(this) == DialogResult.OK)
                {
                    C1alignment = al.C1align;
                    C1angle = al.C1angle;
                }
                al.Dispose();
                // Modes 0–4 show the angle in the caption; the caption text names the modes as
                // left, centre, right, vertical-left and vertical-right. Modes 5 and 6 are the
                // one-line vertical modes, the second aligned to the bottom, and their captions
                // omit the angle.
                switch (C1alignment)
                {
                    case 0:
                        button11.Text = "文字列描画\r左揃　" + Convert.ToString(C1angle);
                        break;
                    case 1:
                        button11.Text = "文字列描画\r中揃　" + Convert.ToString(C1angle);
                        break;
                    case 2:
                        button11.Text = "文字列描画\r右揃　" + Convert.ToString(C1angle);
                        break;
                    case 3:
                        button11.Text = "文字列描画\r縦左　" + Convert.ToString(C1angle);
                        break;
                    case 4:
                        button11.Text = "文字列描画\r縦右　" + Convert.ToString(C1angle);
                        break;
                    case 5:
                        button11.Text = "文字列描画\r一行縦変換";
                        break;
                    case 6:
                        button11.Text = "文字列描画\r一行縦下揃";
                        break;
                }
                return;
            }
            // Empty text draws nothing, and the rectangle is not clamped either.
            if (richTextBox1.Text == "") { return; }

            // 上記ダイアログによる合わせ位置の設定処理
            //描画矩形の範囲と状況に応じた範囲の検出
            if (RenderX.Value < RenderAX.Value || RenderY.Value < RenderAY.Value || RenderX2.Value > RenderAX2.Value || RenderY2.Value > RenderAY2.Value)
            {
                // The rectangle reaches outside the allowed area RenderAX..RenderAY2; answering No
                // cancels the whole draw, and Yes goes on with the clamped rectangle.
                DialogResult dr = MessageBox.Show("指定された矩形がマージン外です。\r 矩形を縮小して続けますか？", "範囲外", MessageBoxButtons.YesNo);
                if (dr == DialogResult.No) return;
            }
            // The rectangle is clamped to the allowed area. For example, RenderX 5mm with RenderAX
            // 10mm becomes 10mm, and RenderX2 220mm with RenderAX2 200mm becomes 200mm, giving a
            // width of 190mm. Math.Abs keeps width and height positive even if the corners are
            // reversed.
            RenderX = Math.Max(RenderX.Value, RenderAX.Value) + "mm";
            RenderY = Math.Max(RenderY.Value, RenderAY.Value) + "mm";
            RenderX2 = Math.Min(RenderX2.Value, RenderAX2.Value) + "mm";
            RenderY2 = Math.Min(RenderY2.Value, RenderAY2.Value) + "mm";
            RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
            RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";

            if (C1alignment == 3 || C1alignment == 4 || C1alignment == 5 || C1alignment == 6)
            {
                //描画処理の文字列配列をから保存の場合（縦描画変換処理はRichTextBoxからの取り込み）
                int max = 0, max2;
                int linecount;
                // The one-line modes use only the first line of the text box; any further lines
                // are ignored.
                if (C1alignment == 5 || C1alignment == 6)
                {
                    linecount = 1;
                    max = richTextBox1.Lines[0].Length;
                }
                else
                {
                    for (int k = 0; k < richTextBox1.Lines.Length; k++)
                    {
                        max2 = richTextBox1.Lines[k].Length;
                        max = Math.Max(max2, max);
                    }
                    linecount = richTextBox1.Lines.Length;
                }
                // The grid has one row per source line and one column per character of the longest
                // line. Every cell is filled first, so shorter lines are padded and read as
                // blanks.
                char[,] ch = new char[linecount, max];//縦描画変換処理に対し配列にスペース確保
                if (C1alignment == 5 || C1alignment == 6)
                {
                    for (int k = 0; k < max; k++)
                    {
                        // The padding is the full-width space, so padded cells take the same width
                        // as the full-width characters around them.
                        ch[0, k] = Convert.ToChar("　");
                    }
                }
                else
                {
                    //縦変換と下揃え変換のために空白（全角スペース）を文字列の合計文字数分割り当てさせて配列作成
                    for (int i = 0; i < richTextBox1.Lines.Length; i++)
                    {
                        for (int j = 0; j < max; j++)
                        {
                            ch[i, j] = Convert.ToChar("　");
                        }
                    }
                }
                //全角文字配列の作成
                if (C1alignment == 5 || C1alignment == 6)
                {
                    // Each cell takes the character at the same index of the hanToZen-converted
                    // line; the conversion runs again for every character.
                    for (int j = 0; j < richTextBox1.Lines[0].Length; j++)
                        ch[0, j] = Convert.ToChar(hanToZen(richTextBox1.Lines[0]).Substring(j, 1));
                }
                else
                {
                    //各行を全角変換して配列に格納
                    for (int i = 0; i < richTextBox1.Lines.Length; i++)
                    {
                        for (int j = 0; j < richTextBox1.Lines[i].Length; j++)
                        {
                            ch[i, j] = Convert.ToChar(hanToZen(richTextBox1.Lines[i]).Substring(j, 1));
                        }
                    }
                }

                //縦変換と下揃え変換処理（割り当てた配列を元に処理し今作文字列に）
                if (C1alignment == 4) //縦右方向描画
                {
                    for (int j = 0; j < max; j++)
                    {
                        for (int i = richTextBox1.Lines.Length - 1; i > -1; i--)
                        {
                            if (i != 0)
                            {
                                renderString = renderString + System.Convert.ToChar(ch[i, j]);
                            }
                            else
                            {
                                renderString = renderString + System.Convert.ToChar(ch[i, j]) + "\r";
                            }
                        }
                    }
                    // C1alignmentflag is set before every RenText call and returned to 0
                    // afterwards, so later draws start with flag 0.
                    C1alignmentflag = 0;
                    RenText(renderString);
                }
                else if (C1alignment == 3)  //縦左方向描画
                {
                    for (int j = 0; j < max; j++)
                    {
                        for (int i = 0; i < richTextBox1.Lines.Length; i++)
                        {
                            if (i != richTextBox1.Lines.Length - 1)
                            {
                                renderString = renderString + System.Convert.ToChar(ch[i, j]);
                            }
                            else
                            {
                                renderString = renderString + System.Convert.ToChar(ch[i, j]) + "\r";
                            }
                        }
                    }
                    C1alignmentflag = 0;
                    RenText(renderString);
                }
                else
                {
                    // ofRich1 holds each character followed by \r, so one character is drawn per
                    // line; this is why it is twice the length of the line. ofRich2 holds one cell
                    // for each character.
                    ofRich1 = new char[richTextBox1.Lines[0].Length * 2];
                    ofRich2 = new char[richTextBox1.Lines[0].Length * 1];
                    //一文字縦変換処理
                    for (int i = 0; i < richTextBox1.Lines[0].Length; i++)
                    {
                        ofRich1[2 * i] = ch[0, i];
                        ofRich1[2 * i + 1] = '\r';
                        // Any character that appears in Zen1R is blanked in ofRich1. The second
                        // loop puts the Zen2R character with the same index at that position in
                        // ofRich2. Every other position in ofRich2 stays a full-width space, so
                        // the two strings never have text in the same cell.
                        for (int j = 0; j < Zen1R.Length; j++)
                        {
                            if (ch[0, i] == Zen1R[j])
                            {
                                ofRich1[2 * i] = '　';
                            }//一文字縦変換　回転描画方向に文字が無い場合
                        }
                    }
                    for (int i = 0; i < richTextBox1.Lines[0].Length; i++)
                    {
                        //縦組変換した時点に横組の文章の回転描画
                        ofRich2[i] = '　';
                        for (int j = 0; j < Zen1R.Length; j++)
                        {
                            if (ch[0, i] == Zen1R[j])
                            {
                                ofRich2[i] = Zen2R[j];
                            }//一文字縦変換　回転描画方向に文字が有る場合
                        }
                    }
                    // RenText is called twice on the same rectangle, with flag 1 for the stacked
                    // text and flag 2 for the substitute characters, so one-line modes produce two
                    // drawn items.
                    C1alignmentflag = 1;
                    RenText(new string(ofRich1));
                    C1alignmentflag = 2;
                    RenText(new string(ofRich2));
                    C1alignmentflag = 0;
                }
            }
            else
            {
                //alignment,angle条件の無い配列からのリッチテキストに変換して描画
                C1alignmentflag = 0;
                // Modes 0–2 pass the raw text box contents, with flag 0 for the plain path.
                RenText(richTextBox1.Text);
            }
            //表示位置の保持
            System.Drawing.PointF p = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
            //形成した文字情報も描画または下絵描画
            c1PrintDocument1.Generate();
            //表示位置の保持
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = p;
        }

        /// <summary>
        /// Loads an image that fills the whole page from 0,0, either unchanged or passed through
        /// OutImage when Shift is held. It also resets the shared rectangle fields and the numeric
        /// boxes to the full page before asking whether the image is the underlay.
        /// </summary>
        private void btnLoadImageFilter(object sender, EventArgs e)
        {
            //全面描画とフィルター描画条件の判定処理
            bool sw = true;
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                sw = false;
            }
            else
            {
                sw = true;
            }
            //画像ファイル選択ダイアログの呼び出し
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = Gdip.GetAppPath();
            ofd.Filter =
                "Bitmap file (*.bmp)|*.bmp|TIFF file (*.tif)|*.tif|JPEG file (*.jpg)|*.jpg|PNG file (*.png)|*.png|GIF file (*.gif)|*.gif|All files (*.*)|*.*";
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog() != DialogResult.OK)
            {
                // The file dialog is disposed on both paths; the chosen file name is copied out
                // before disposal.
                ofd.Dispose();
                return;
            }

            RenderImage RenderImage = new RenderImage();
            string fileName = ofd.FileName;
            ofd.Dispose();
            Bitmap img = (Bitmap)Image.FromFile(fileName);
            //入力操作条件に従い画像ファイルをそのまま取得するか、画像フィルターを通して取得するかにより分岐
            if (sw)
            {
                RenderImage.Image = img;
                renderType = "画像全面　　　　";
            }
            else
            {
                renderType = "画像フィルタ全面";
                RenderImage.Image = OutImage(img);//画像フィルターの通過
            }

            //全面描画の場合は指定用紙範囲に合わせた矩形設定
            RenderImage.X = "0mm";
            RenderImage.Y = "0mm";
            RenderImage.Height = tomm(c1PrintDocument1.PageLayout.PageSettings.Height);
            RenderImage.Width = tomm(c1PrintDocument1.PageLayout.PageSettings.Width);
            // BaseH and BaseW keep the full-page size in millimetres for later use by the form.
            BaseH = RenderImage.Height;//ミリメートル表記の全面画像高さ基本寸法
            BaseW = RenderImage.Width;//ミリメートル表記の全面画像幅基本寸法
            RenderX = RenderImage.X;
            RenderY = RenderImage.Y;
            RenderHeight = RenderImage.Height;
            RenderWidth = RenderImage.Width;
            // The right and bottom edges are the origin plus the size; with the origin at 0 they
            // equal the page width and height, for example 210mm and 297mm for a 210 × 297 mm
            // page.
            RenderX2 = RenderX.Value + tomm(RenderWidth.Value).Value + "mm";
            RenderY2 = RenderY.Value + tomm(RenderHeight.Value).Value + "mm";
            //矩形座標関係の数値を編集画面に設置
            numericUpDown1.Value = Convert.ToDecimal(RenderX.Value);
            numericUpDown2.Value = Convert.ToDecimal(RenderImage.Y.Value);
            numericUpDown3.Value = Convert.ToDecimal(BaseW.Value);
            numericUpDown4.Value = Convert.ToDecimal(BaseH.Value);

            // The same underlay-or-overlay choice as in btnLoadImagePart; only the overlay branch
            // adds a list entry.
            DialogResult = MessageBox.Show("下絵ですか？", "下絵？", MessageBoxButtons.YesNo);
            //矩形領域に画像情報描画または下絵描画
            if (DialogResult == DialogResult.Yes)
            {
                c1PrintDocument1.PageLayout.Watermark = RenderImage; //下絵として描画
            }
            else
            {
                c1PrintDocument1.Body.Children.Add(RenderImage); //オーバーレイ描画
                RenderNumAdd(renderType);
            }
            //表示位置の保持
            System.Drawing.PointF p = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
            //画像情報描画または下絵描画
            c1PrintDocument1.Generate();
            //表示位置の保持
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = p;
        }
        #endregion
        //リスト化された描画条件の選択消去処理
        private void btnDeleteRend(object sender, EventArgs e)
        {
            // An empty body means there is nothing to list, so the user is told and no dialog
            // opens.
            if (c1PrintDocument1.Body.Children.Count == 0)
            {
                MessageBox.Show("消去出来るデータが有りません。");
                return;
            }

            FormList FormList = new FormList();
            // The field listRender, not a local list, is shown, so each entry's index is also the
            // index of its child in Body.Children.
            FormList.listRender = listRender;
            FormList.btn1name = "該当データ消去";
            if (FormList.ShowDialog(this) != DialogResult.Yes)
            {
                FormList.Dispose();
                return;
            }
            else
            {
                int returnNum = FormList.returnValue;//フォーム下部のボタン番号
                if (returnNum == -1) { FormList.Dispose(); return; }
                // The selected indices are removed from last to first so earlier removals do not
                // shift later ones. For the selection [1, 3], index 3 goes first and then 1;
                // removing 1 first would move the old item 4 into index 3. This holds when
                // returnList is in ascending order.
                for (int j = FormList.returnList.Count - 1; j > -1; j--)
                    {
                        c1PrintDocument1.Body.Children.RemoveAt(FormList.returnList[j]);
                        listRender.RemoveAt(FormList.returnList[j]);
                    }
                // Reflow rebuilds the layout so the removed items disappear from the preview.
                c1PrintDocument1.Reflow();
                FormList.Dispose();
            }
        }

    }
}
