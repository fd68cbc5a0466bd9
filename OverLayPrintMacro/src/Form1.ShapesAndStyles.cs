/*
 * These are the Form1 event handlers for a layout editor built on a C1 print document and its
 * preview control. The selection rectangle is kept in millimetres in four spinners. Each spinner
 * change converts the value to preview-document coordinates and then to pictureBox1 pixels, where
 * a cross marker is drawn. Button handlers add rectangles, lines and text to
 * c1PrintDocument1.Body, remove them, or show an overlay. After each change they regenerate the
 * document and restore the preview scroll position. Other handlers edit the shared font and line
 * fields through dialogs, and saving the print settings happens only when the user confirms
 * quitting.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using C1.C1Preview;

namespace OverLayPrintMacro
{
    public partial class Form1 : System.Windows.Forms.Form
    {
//----------------------------------------------------
//表示矩形範囲の指定
//----------------------------------------------------
        private void numericUpDown2_ValueChanged(object sender, System.EventArgs e)
        {
            if (groupNumEdit)
            {
                // In grouped editing, moving the top edge moves the bottom edge by RenderHeight so
                // the box keeps its height. Setting numericUpDown4 raises its own handler, which
                // redraws the cross and resets the render size before the new top is stored, so
                // the cross is drawn again below.
                numericUpDown4.Value = numericUpDown2.Value + Convert.ToDecimal(RenderHeight.Value);
                if (numericUpDown2.Value<0) numericUpDown2.Value = 0;
                // Millimetres become document units at the pane DPI (value × Dpi / 25.4). For
                // example, 10 mm at 96 dpi gives 37.8. The point is mapped on page 0 and passed
                // through screen coordinates into pictureBox1 client coordinates, then shifted by
                // picOffY.
                pointFStart.Y = (float) numericUpDown2.Value * c1PrintPreviewControl1.PreviewPane.DpiY / 25.4F;
                Point pS = c1PrintPreviewControl1.PreviewPane.DocumentToClient(0, pointFStart);
				pointScreen=this.PointToScreen(pS);
				pointClient=pictureBox1.PointToClient(pointScreen);
				pointStart.Y=pointClient.Y+picOffY;
                crossFlag = true;
                DrawCrossOnPicture();
            }
            else
            {
                // Setting Value to 0 raises this handler again with a valid value, so negative
                // input never reaches the conversion below.
                if (numericUpDown2.Value<0) numericUpDown2.Value = 0;
                pointFStart.Y = (float) numericUpDown2.Value * c1PrintPreviewControl1.PreviewPane.DpiY / 25.4F;
                Point pS = c1PrintPreviewControl1.PreviewPane.DocumentToClient(0, pointFStart);
				pointScreen=this.PointToScreen(pS);
				pointClient=pictureBox1.PointToClient(pointScreen);
				pointStart.Y=pointClient.Y+picOffY;
                crossFlag = true;
            DrawCrossOnPicture();
            // Only the ungrouped branch calls SetRenderSize directly; the grouped branch relies on
            // the numericUpDown4 handler it triggered.
            SetRenderSize();
        }
            }

        /// <summary>
        /// Converts the right edge (end X) in the same way as the top edge: clamp, convert mm to
        /// document units, map to picture pixels, redraw the cross, then update the render size.
        /// </summary>
        private void numericUpDown3_ValueChanged(object sender, System.EventArgs e)
        {
            if (numericUpDown3.Value<0) numericUpDown3.Value = 0;
            pointFEnd.X = (float) numericUpDown3.Value * c1PrintPreviewControl1.PreviewPane.DpiX / 25.4F;
            Point pS = c1PrintPreviewControl1.PreviewPane.DocumentToClient(0, pointFEnd);
			pointScreen=this.PointToScreen(pS);
			pointClient=pictureBox1.PointToClient(pointScreen);
			pointEnd.X=pointClient.X+picOffX;
            crossFlag = true;
            DrawCrossOnPicture();
            SetRenderSize();
        }

        /// <summary>
        /// Converts the bottom edge (end Y). It also runs indirectly when grouped top-edge editing
        /// moves numericUpDown4.
        /// </summary>
        private void numericUpDown4_ValueChanged(object sender, System.EventArgs e)
        {
            if (numericUpDown4.Value<0) numericUpDown4.Value = 0;
            pointFEnd.Y = (float) numericUpDown4.Value * c1PrintPreviewControl1.PreviewPane.DpiY / 25.4F;
            Point pS = c1PrintPreviewControl1.PreviewPane.DocumentToClient(0, pointFEnd);
			pointScreen=this.PointToScreen(pS);
			pointClient=pictureBox1.PointToClient(pointScreen);
			pointEnd.Y=pointClient.Y+picOffY;
            crossFlag = true;
            DrawCrossOnPicture();
            SetRenderSize();
        }

        private void numericUpDown5_ValueChanged(object sender, EventArgs e)
        {
            // Only the on-screen zoom of the text editor changes. The RTF passed to the document
            // is not affected.
            richTextBox1.ZoomFactor = (float)numericUpDown5.Value;
        }

        /// <summary>
        /// Zooming or scrolling the preview changes the document-to-client mapping, so both cross
        /// corners must be recomputed for the cross to stay over the same place on the page.
        /// </summary>
        private void c1PrintPreviewControl1_PreviewPane_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

            // The handler returns early while pictureBox1 is null, before any conversion touches
            // it.
            if (pictureBox1 == null)
            {
                return;
            }

                // Any other property name is ignored.
                if (e.PropertyName == "ZoomFactor" || e.PropertyName == "PreviewScrollPosition" )
                {
                    // All four coordinates are rebuilt from the spinners, so the millimetre values
                    // remain the source of truth and no stale pixel position carries over.
                    pointFStart.X = (float)numericUpDown1.Value * c1PrintPreviewControl1.PreviewPane.DpiX / 25.4F;
                    pointFStart.Y = (float)numericUpDown2.Value * c1PrintPreviewControl1.PreviewPane.DpiY / 25.4F;
                    pointFEnd.X = (float)numericUpDown3.Value * c1PrintPreviewControl1.PreviewPane.DpiX / 25.4F;
                    pointFEnd.Y = (float)numericUpDown4.Value * c1PrintPreviewControl1.PreviewPane.DpiY / 25.4F;

                    Point pS0 = c1PrintPreviewControl1.PreviewPane.DocumentToClient(0, pointFStart);
                    pointScreen = this.PointToScreen(pS0);
                    pointClient = pictureBox1.PointToClient(pointScreen);
                    pointStart.X = pointClient.X + picOffX;
                    pointStart.Y = pointClient.Y + picOffY;

                    Point pS1 = c1PrintPreviewControl1.PreviewPane.DocumentToClient(0, pointFEnd);
            pointScreen = this.PointToScreen(pS1);
			pointClient=pictureBox1.PointToClient(pointScreen);
			pointEnd.X=pointClient.X+picOffX;
			pointEnd.Y=pointClient.Y+picOffY;
            // crossFlag is not set here, unlike the spinner handlers, so the cross is redrawn with
            // whatever flag state is current.
            DrawCrossOnPicture();
                }
        }
//----------------------------------------------------------
// ユーザイベント
//----------------------------------------------------------
        private void btnQuit(object sender, System.EventArgs e)
        {
            // Cancel leaves the form open and saves nothing.
            DialogResult result = System.Windows.Forms.MessageBox.Show("プログラムを終了します。", "終了",
				System.Windows.Forms.MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                // ps is written to prtSetWO.dat and psr to prtSet.dat in the application folder.
                // Copies is reset to 1 first, so the stored settings always hold a single copy.
                if (ps != null)
                {
                    ps.Copies = 1;
                    // FileMode.Create truncates any existing file. A serialization failure can
                    // therefore leave it empty or partial.
                    FileStream stw = new FileStream(GdiPlusLib.Gdip.GetAppPath() + @"\prtSetWO.dat", FileMode.Create);
                    // BinaryFormatter を作成します。
                    BinaryFormatter bfw = new BinaryFormatter();
                    try
                    {
                        // 印刷設定をシリアル化し、ファイルに格納します。
				       	bfw.Serialize(stw, ps);
                    }
                    catch (SerializationException se)
                    {
                        MessageBox.Show("エラーが発生しました(prtSetWO)　　" + se.Message);
						// The exception is rethrown after the message, so the form is not closed
						// when saving fails.
						throw;
                    }
                    finally
                    {
                        stw.Close();
                    }
                }

                if (psr != null)
                {
                    psr.Copies = 1;
                    FileStream str = new FileStream(GdiPlusLib.Gdip.GetAppPath() + @"\prtSet.dat", FileMode.Create);
                    // BinaryFormatter を作成します。
                    BinaryFormatter bfr = new BinaryFormatter();
                    try
                    {
                        // 印刷設定をシリアル化し、ファイルに格納します。
                        bfr.Serialize(str, psr);
                    }
                    catch (SerializationException se)
                    {
                        MessageBox.Show("エラーが発生しました(prtSet)　　" + se.Message);
                        throw;
                    }
                    finally
                    {
                        str.Close();
                    }
                }
                // The overlay and watermark are detached from the page layout before the form
                // closes.
                c1PrintDocument1.PageLayout.Overlay = null;
                c1PrintDocument1.PageLayout.Watermark = null;
                if (wb != null) wb.Dispose();
                if (wb != null) wb.Dispose();
                this.Close();
            }
        }

        private void btnRectangle(object sender, System.EventArgs e)
        {
            RenRectangle();
            // Generate rebuilds the preview and can move the view. Saving and restoring
            // PreviewScrollPosition keeps the user's place, and the other add handlers repeat this
            // pattern.
            PointF pS = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
            c1PrintDocument1.Generate();
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pS;
        }

        private void btnWhiteRectangle(object sender, System.EventArgs e)
        {
            // Without Shift, the rectangle gets a white border and white fill, which masks
            // whatever lies beneath it. With Shift, both the border and the fill use the current
            // line colour C1lfColor.
            if (!((Control.ModifierKeys & Keys.Shift) == Keys.Shift))
            {
                C1.C1Preview.LineDef lineDef = new LineDef("0.1mm", C1lfColor);
                C1.C1Preview.LineDef lineDefW = new LineDef("0.1mm", Color.White);
                //RenderRectangleを生成
                C1.C1Preview.RenderRectangle rectangle = new C1.C1Preview.RenderRectangle();
                // The position and size come from the shared
                // RenderX/RenderY/RenderWidth/RenderHeight values that the spinner handlers
                // maintain.
                rectangle.X = RenderX;
                rectangle.Y = RenderY;
                rectangle.Width = RenderWidth;
                rectangle.Height = RenderHeight;
                rectangle.Style.ShapeLine = lineDefW;
                //実色範囲指定の要ならRectangleタイプを変更する
                SolidBrush sB = new SolidBrush(Color.White);
                rectangle.Style.ShapeFillBrush = sB;
                rectangle.Style.ShapeFillColor = Color.White;
                //Documentに、オブジェクトを追加
                c1PrintDocument1.Body.Children.Add(rectangle);
                // The label identifies this object type when passed to RenderNumAdd. The erase
                // handlers remove the same index from Body.Children and listRender, so additions
                // and entries must stay paired.
                renderType = "塗潰白色矩形　　";
                RenderNumAdd(renderType);
            }
            else
            {
                C1.C1Preview.LineDef lineDef = new LineDef("0.1mm", C1lfColor);
                //RenderRectangleを生成
                C1.C1Preview.RenderRectangle rectangle = new C1.C1Preview.RenderRectangle();
                rectangle.X = RenderX;
                rectangle.Y = RenderY;
                rectangle.Width = RenderWidth;
                rectangle.Height = RenderHeight;
                rectangle.Style.ShapeLine = lineDef;
                //実色範囲指定の要ならRectangleタイプを変更する
                SolidBrush sB = new SolidBrush(C1lfColor);
                rectangle.Style.ShapeFillBrush = sB;
                rectangle.Style.ShapeFillColor = C1lfColor;
                //Documentに、オブジェクトを追加
                c1PrintDocument1.Body.Children.Add(rectangle);
                renderType = "塗潰指定色矩形　";
                RenderNumAdd(renderType);
            }
            PointF pS = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
            c1PrintDocument1.Generate();
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pS;
        }

        private void btnFont(object sender, System.EventArgs e)
        {
            // Yes limits the dialog to fixed-pitch fonts and No shows all fonts. Cancel or closing
            // the box aborts without opening the font dialog.
            switch (System.Windows.Forms.MessageBox.Show("均等幅フォントだけ表示しますか？", "フォント選択",
                System.Windows.Forms.MessageBoxButtons.YesNoCancel))
            {
                case DialogResult.Yes:
                    fontDialog1.FixedPitchOnly = true;
                    break;
                case DialogResult.No:
                    fontDialog1.FixedPitchOnly = false;
                    break;
                default:
                    return;
            }
            fontDialog1.ShowColor = true;
            fontDialog1.AllowVerticalFonts = true;
            fontDialog1.ShowApply = false;
            fontDialog1.ShowEffects = true;
            fontDialog1.AllowSimulations = true;
            // The dialog is preset with the current name and size only, always in Regular style.
            // Bold, italic and the other flags are not preselected.
            Font drawFont = new Font(C1fontName, C1fontSize, FontStyle.Regular);
            fontDialog1.Font = drawFont;
            if (fontDialog1.ShowDialog() != DialogResult.Cancel)
            {
                // Accepted choices go into the shared C1font fields. The fields feed both the
                // summary text and the document default style.
                C1fontName = fontDialog1.Font.Name;
                C1fontSize = fontDialog1.Font.Size;
                C1fontStrikeout = fontDialog1.Font.Strikeout;
                C1fontUnderline = fontDialog1.Font.Underline;
                C1fontBold = fontDialog1.Font.Bold;
                C1fontItalic = fontDialog1.Font.Italic;
                C1fontColor = fontDialog1.Color;
                fontDetailShow();
                SetDocFont();
                // GDI charset 128 is the Shift-JIS charset. Japanese fonts switch the editor IME
                // on, and any other charset switches it off.
                if (fontDialog1.Font.GdiCharSet == 128)
                {
                    C1Japanese = true;
                    richTextBox1.ImeMode = ImeMode.On;
                }
                else
                {
                    C1Japanese = false;
                    richTextBox1.ImeMode = ImeMode.Off;
                }
            }
        }

        /// <summary>
        /// The C1font fields are copied into the document-wide default style, so later render
        /// objects inherit them unless their own style overrides them.
        /// </summary>
        private void SetDocFont()
        {
            c1PrintDocument1.Style.FontBold = C1fontBold;
            c1PrintDocument1.Style.FontName = C1fontName;
            c1PrintDocument1.Style.FontSize = C1fontSize;
            c1PrintDocument1.Style.FontStrikeout = C1fontStrikeout;
            c1PrintDocument1.Style.FontUnderline = C1fontUnderline;
            c1PrintDocument1.Style.FontItalic = C1fontItalic;
            c1PrintDocument1.Style.TextColor = C1fontColor;
        }
        
        /// <summary>
        /// Turns a DashStyle into its Japanese label for the summary line. Custom and any other
        /// unlisted style give an empty string.
        /// </summary>
        private string mesOfDashStyle(System.Drawing.Drawing2D.DashStyle ds)
        {
            switch (ds)
            {
                case System.Drawing.Drawing2D.DashStyle.Solid:
                    return "実線";
                case System.Drawing.Drawing2D.DashStyle.Dot:
                    return "点線";
                case System.Drawing.Drawing2D.DashStyle.Dash:
                    return "破線";
                case System.Drawing.Drawing2D.DashStyle.DashDot:
                    return "一点鎖線";
                case System.Drawing.Drawing2D.DashStyle.DashDotDot:
                    return "二点鎖線";
                default:
                    return "";
            }
        }
        /// <summary>
        /// The font and line summary is rebuilt from the shared fields, and the line preview on
        /// pictureBox3 is redrawn.
        /// </summary>
        private void fontDetailShow()
        {
            textBox2.ForeColor = C1fontColor;
            string p_decoB;
            if (C1fontBold)
                {
                p_decoB = " Bold ";
            }
            else
            {
                p_decoB = "";
            }
            string p_decoI;
            if (C1fontItalic)
            {
                p_decoI = " Italic ";
            }else{
                p_decoI ="";
            }
                string p_decoU;
                if (C1fontUnderline)
                {
                    p_decoU = " UnderL ";
                }
                else
                {
                    p_decoU = "";
                }
                    string p_decoS;
                    if (C1fontStrikeout)
                    {
                        p_decoS = " SOut ";
                    }
                    else
                    {
                        p_decoS = "";
                    }
                        // The flags are joined in the order Bold, UnderL, Italic, SOut, and Trim
                        // removes only the outer spaces. Bold alone gives "Bold", while Bold with
                        // Underline gives "Bold  UnderL" with two spaces inside.
                        textBox2.Text = "フォント：" + C1fontName + " " + (p_decoB + p_decoU +p_decoI + p_decoS).Trim();
                        textBox2.Text = textBox2.Text + "\r\n";
                        // string.Concat formats the numeric fields with their default ToString, so
                        // a size of 10.5 appears as "10.5 Pt".
                        textBox2.Text = string.Concat(new object[] { textBox2.Text, "　　", C1fontSize, " Pt  " });
                        textBox2.Text = string.Concat(new object[] { textBox2.Text, "行間 ", C1lineSpacing, "% " });
                        textBox2.Text = textBox2.Text + "字間 " + C1charSpacing;
                        textBox2.Text = string.Concat(new object[] { textBox2.Text, "　字幅　", C1charWidth, "%" });
                        textBox2.Text = textBox2.Text + "\r\n";
                        textBox1.ForeColor = C1lfColor;
                        textBox1.Text = "ライン　：幅 " + C1lfWidth + "  線種：" + mesOfDashStyle(C1lfDashStyle);
                        textBox1.Text = textBox1.Text + " 矩形角半径 " + C1Radius;
                // A new pen is created because width, colour and dash style may all have changed,
                // and the previous pen is disposed first. The sample is a line from x 0 to 84 at y
                // 3.
                gr3.Clear(pictureBox3.BackColor);
                pen3.Dispose();
                pen3 = new Pen(C1lfColor);
                pen3.Width = (float)C1lfWidth.Value * 1.0F;
                pen3.DashStyle = C1lfDashStyle;
                gr3.DrawLine(pen3, 0, 3, 84, 3);
                pictureBox3.Refresh();

        }

        private void btnRenderEvenText(object sender, System.EventArgs e)
        {
            // Shift-click only edits the padding settings through the dialog. A plain click
            // renders padded text.
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                //均等スペースダイアログ設定
                evenTextDialog evenTextDialog = new evenTextDialog();
                evenTextDialog.fillChar = C1fillChar;
                evenTextDialog.numEvenText = C1numEvenText;
                evenTextDialog.boolEven = C1boolEven;
                // The dialog is disposed on both paths. Its values are copied back only on OK.
                if (!(evenTextDialog.ShowDialog(this) == DialogResult.OK))
                {
                    evenTextDialog.Dispose();
                }
                else
                {
                    C1fillChar = evenTextDialog.fillChar;
                    C1numEvenText = evenTextDialog.numEvenText;
                    C1boolEven = evenTextDialog.boolEven;

                    string mes;
                    if (C1boolEven)
                    {
                        mes = "左";
                    }else{
                        mes ="右";
                    }
                    string mes2;
                    // Space, asterisk, hyphen and underscore are labelled half-width (半); any
                    // other fill character is labelled full-width (全).
                    if (C1fillChar == " " | C1fillChar == "*" | C1fillChar == "-" | C1fillChar == "_")
                    {
                        mes2 = "半";
                    }
                    else
                    {
                        mes2 = "全";
                    }
                    // The button caption summarises the settings. For example, fill "*", 10
                    // characters and C1boolEven true give "均等文字列\r半*10字 左".
                    btnevenText.Text = "均等文字列\r" + mes2 + C1fillChar + Convert.ToString(C1numEvenText) + "字 " + mes;
                    evenTextDialog.Dispose();
                }
            }
            else
            {
                // With an empty editor there is nothing to pad, so nothing is added.
                if (richTextBox1.Text == "")
                {
                    return;
                }
                String mesText;
                if (C1boolEven)
                {
                    // Only the first line of the editor is used. C1boolEven true pads on the
                    // right, keeping the text left-aligned: "AB" with 5 and '*' gives "AB***".
                    // Text already at least C1numEvenText long is left unchanged. Convert.ToChar
                    // needs C1fillChar to be exactly one character.
                    mesText = richTextBox1.Lines[0].Trim().PadRight(C1numEvenText, Convert.ToChar(C1fillChar));
                }
                else
                {
                    mesText = richTextBox1.Lines[0].Trim().PadLeft(C1numEvenText, Convert.ToChar(C1fillChar));
                }
                // Abs makes the size independent of which corner is larger. For example, X 30 mm
                // and X2 10 mm still give "20mm".
                RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
                RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
                
                RenEvenText(mesText);
                PointF pS = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
                c1PrintDocument1.Generate();
                c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pS;
            }
        }

        private void btnEraseLastRender(object sender, System.EventArgs e)
        {
            // A plain click removes only the last object. Shift-click removes every object added
            // after the procedure load point.
            if (!((Control.ModifierKeys & Keys.Shift) == Keys.Shift))
        {
            if (c1PrintDocument1.Body.Children.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("消去できるデータは有りません。");
            }
            else
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show("最終データをデータ消去しますか？", "データ消去",
                    System.Windows.Forms.MessageBoxButtons.YesNo);
                if (result == DialogResult.No) return;
                // The last child and the listRender entry at the same index are removed together,
                // keeping the two lists aligned.
                int i = c1PrintDocument1.Body.Children.Count - 1;
                c1PrintDocument1.Body.Children.RemoveAt(i);
                listRender.RemoveAt(i);
                PointF pS = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
                c1PrintDocument1.Generate();
                c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pS;
            }
        }
        else
        {
            if (c1PrintDocument1.Body.Children.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("消去できるデータは有りません。");
            }
            else
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show("手順ロード後のデータをデータ消去しますか？", "データ消去",
                    System.Windows.Forms.MessageBoxButtons.YesNo);
                if (result == DialogResult.No) return;
                // The first numOfObjectL objects are kept. For example, numOfObjectL 3 with 7
                // children removes indices 6, 5, 4 and 3. This branch does not restore the scroll
                // position.
                eraseLastRenders(numOfObjectL - 1, c1PrintDocument1.Body.Children.Count - 1);
                c1PrintDocument1.Generate();
            }
        }
        }

        /// <summary>
        /// Removes indices endnum down to midnum + 1 from both the document body and listRender. If
        /// endnum is not greater than midnum, nothing is removed.
        /// </summary>
        private void eraseLastRenders(int midnum, int endnum)
    {
        // Counting down keeps each remaining index valid while items are removed from the end.
        for (int i = endnum; i > midnum; i--)
        {
            c1PrintDocument1.Body.Children.RemoveAt(i);
            listRender.RemoveAt(i);
        }
        // Reflow recomputes the layout after the batch removal. The caller still calls Generate to
        // refresh the preview.
        c1PrintDocument1.Reflow();
    }


        private void btnRenderRichText(object sender, System.EventArgs e)
        {
            // Shift-click shows the text as a page overlay on an AliceBlue background instead of
            // adding it to the body. Whitespace-only text clears the overlay.
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                if (richTextBox1.Text.Trim() == "")
                {
                    c1PrintDocument1.PageLayout.Overlay = null;
                }
                else
                {
                    // The rectangle is clipped to the area RenderAX..RenderAX2 /
                    // RenderAY..RenderAY2. For example, X 5 mm with RenderAX 10 mm becomes "10mm",
                    // and the width and height are then recomputed from the clipped corners.
                    RenderX = Math.Max(RenderX.Value, RenderAX.Value) + "mm";
                    RenderY = Math.Max(RenderY.Value, RenderAY.Value) + "mm";
                    RenderX2 = Math.Min(RenderX2.Value, RenderAX2.Value) + "mm";
                    RenderY2 = Math.Min(RenderY2.Value, RenderAY2.Value) + "mm";
                    RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
                    RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";

                    RenderRichText renderRichText = new RenderRichText();
                    // SplitBehaviorEnum.Never keeps the text block from being split vertically.
                    renderRichText.SplitVertBehavior = SplitBehaviorEnum.Never;
                    renderRichText.Rtf = richTextBox1.Rtf;
                    renderRichText.X = RenderX;
                    renderRichText.Y = RenderY;
                    renderRichText.Width = RenderWidth;
                    renderRichText.Height = RenderHeight;
                    renderRichText.Style.BackColor = Color.AliceBlue;
                    c1PrintDocument1.PageLayout.Overlay = renderRichText;
                    PointF pSs = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
                    c1PrintDocument1.Generate();
                    c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pSs;
                }
            }
            else
            {
                // Any preview overlay is cleared before the permanent text is added, so the two
                // never appear together.
                c1PrintDocument1.PageLayout.Overlay = null;
                // A rectangle outside the area only asks for confirmation. On Yes it is clipped
                // below instead of being rejected.
                if (RenderX.Value < RenderAX.Value || RenderY.Value < RenderAY.Value ||
                    RenderX2.Value > RenderAX2.Value || RenderY2.Value > RenderAY2.Value)
                {
                    DialogResult result = System.Windows.Forms.MessageBox.Show("指定された矩形がマージン外です。\r 矩形を縮小して続けますか？", "範囲外",
                        System.Windows.Forms.MessageBoxButtons.YesNo);
                    if (result == DialogResult.No) return;
                }
                RenderX = Math.Max(RenderX.Value, RenderAX.Value) + "mm";
                RenderY = Math.Max(RenderY.Value, RenderAY.Value) + "mm";
                RenderX2 = Math.Min(RenderX2.Value, RenderAX2.Value) + "mm";
                RenderY2 = Math.Min(RenderY2.Value, RenderAY2.Value) + "mm";
                RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
                RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
                
                RenRichText();
                PointF pS = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
                c1PrintDocument1.Generate();
                c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pS;
            }
        }

        private void btnRenderLine(object sender, System.EventArgs e)
        {
           // RenLine adds the line object, and the usual regenerate-with-scroll-restore follows.
           RenLine();
            PointF pS = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
            c1PrintDocument1.Generate();
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pS;
            
        }

        private void btnLineStyle(object sender, System.EventArgs e)
        {
            // The current width, colour, dash style and corner radius are passed to the dialog and
            // copied back only on OK. The dialog's property is spelled C1lfDashStylle.
            penDialog pendl = new penDialog();
            pendl.C1lfWidth = C1lfWidth;
            pendl.C1lfColor = C1lfColor;
            pendl.C1lfDashStylle = C1lfDashStyle;
            pendl.C1radius = C1Radius;
            if (pendl.ShowDialog(this) == DialogResult.OK)
            {
                C1lfWidth = pendl.C1lfWidth;
                    C1lfColor = pendl.C1lfColor;
                    C1lfDashStyle = pendl.C1lfDashStylle;
                    C1Radius = pendl.C1radius;
            // fontDetailShow refreshes both summary lines and the line preview, so the new pen
            // settings appear at once.
            fontDetailShow();
            }
            pendl.Dispose();
        }

        private void btnCharSpace(object sender, System.EventArgs e)
        {
            jikanDialog jkD = new jikanDialog();
            // C1charSpacing is stored as a measurement, but the dialog works with a plain single.
            // On OK the number is turned back into a string with "mm", for example 0.5 becomes
            // "0.5mm".
            jkD.charSpacing = Convert.ToSingle(C1charSpacing.Value);
            jkD.charWidth = C1charWidth;
            jkD.lineSpacing = C1lineSpacing;
            if (jkD.ShowDialog(this) == DialogResult.OK)
            {
                C1charSpacing = Convert.ToString(jkD.charSpacing) + "mm";
                C1charWidth = jkD.charWidth;
                C1lineSpacing = jkD.lineSpacing;
                // Character width and line spacing are percentages shown in the summary by
                // fontDetailShow.
                fontDetailShow();
            }
            jkD.Dispose();
        }
    }
}
