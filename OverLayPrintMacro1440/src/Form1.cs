/*
 * Builds the contents of an overlay print document and keeps a crosshair editor in sync with it,
 * as part of the Form1 class. The Ren* methods read the box held in RenderX, RenderY, RenderX2,
 * RenderY2, RenderWidth and RenderHeight, add C1 render objects (text, rich text, line, rectangle
 * or per-character text) to c1PrintDocument1.Body, and record each one through RenderNumAdd in
 * listRender. SetRenderSize fills that box from four millimetre NumericUpDowns, which Shift+clicks
 * in the preview can also set. Each ValueChanged handler turns its value into pictureBox1 pixels
 * and redraws two crosshairs there, and preview zoom or scroll changes redo that conversion.
 * OutImage applies a colour matrix and gamma to a bitmap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;


using System.Windows.Threading;


using C1.Win.C1Preview;
using C1.C1Preview;

using System.Management;

using C1.C1Excel;
using Excel = Microsoft.Office.Interop.Excel;

using OpenCvSharp;

namespace OverLayPrintMacro1440 {
    public partial class Form1 : Form {

        /// <summary>
        /// 指定文字列から図形に向けてテキストボックスを描画するマクロ
        /// </summary>
        /// <param name="str">指定文字列</param>
        /// <param name="type">左揃え中央揃え右揃え横書きで縦書き書式 0,1,2,5,6</param>
        private void RenTextMacro(string str, int type, int verticalColumn) {
            // Builds one RenderText from the M1* style fields (the macro settings) and places it
            // in the current box. type picks the alignment: 0 is left, 1 is centre, 2 is right,
            // and any other value falls back to left. Types 5 and 6 are left-aligned and are
            // rotated by 270 degrees only when verticalColumn is 2 or 3. Type 6 also anchors the
            // text to the bottom of the box, as shown below.
            RenderText txt = new RenderText();
            txt.SplitVertBehavior = SplitBehaviorEnum.Normal;
            switch (type) {
                case 0:
                {
                    // 左寄せテキスト横書き++++++
                    txt.Style.TextAlignHorz = AlignHorzEnum.Left;
                    txt.Style.TextAngle = 0;
                    break;
                }
                case 1:
                {
                    // 中央寄テキスト横書き++++++
                    txt.Style.TextAlignHorz = AlignHorzEnum.Center;
                    txt.Style.TextAngle = 0;
                    break;
                }
                case 2:
                {
                    // 右寄テキスト横書き+++++++
                    txt.Style.TextAlignHorz = AlignHorzEnum.Right;
                    txt.Style.TextAngle = 0;
                    break;
                }
                case 5:
                {
                    // 縦書き左寄テキスト文字縦１列
                    txt.Style.TextAlignHorz = AlignHorzEnum.Left;
                    // Rotation depends only on verticalColumn, so type 5 with verticalColumn 1 is
                    // laid out exactly like type 0.
                    if (verticalColumn == 2 || verticalColumn == 3) {
                        txt.Style.TextAngle = 270;
                    } else {
                        txt.Style.TextAngle = 0;
                    }
                    break;
                }
                case 6:
                {
                    // 縦書き左寄テキスト文字縦２列
                    txt.Style.TextAlignHorz = AlignHorzEnum.Left;
                    if (verticalColumn == 2 || verticalColumn == 3) {
                        txt.Style.TextAngle = 270;
                    } else {
                        txt.Style.TextAngle = 0;
                    }
                    break;
                }
                default:
                {
                    // 左寄せテキスト横書き++++++
                    txt.Style.TextAlignHorz = AlignHorzEnum.Left;
                    txt.Style.TextAngle = 0;
                    break;
                }
            }
            txt.Style.FontName = M1fontName;
            txt.Style.FontSize = M1fontSize;
            txt.Style.TextColor = M1fontColor;

            txt.Style.FontBold = M1fontBold;
            txt.Style.FontItalic = M1fontItalic;
            txt.Style.FontStrikeout = M1fontStrikeout;
            txt.Style.FontUnderline = M1fontUnderline;
            txt.Style.CharSpacing = M1charSpacing;
            txt.Style.CharWidth = M1charWidth;
            txt.Style.LineSpacing = M1lineSpacing;
            // Wrapping is off, so a string wider than RenderWidth is not broken onto a second
            // line.
            txt.Style.WordWrap = false;
            txt.X = RenderX;
            // 縦書き>
            if (type == 6) {
                if (verticalColumn == 2 || verticalColumn == 3) {
                    // Bottom-anchors the text: Y = box bottom minus (font size in mm × line
                    // spacing ÷ 100 × character count). The 7200 is 72 points per inch times 100,
                    // so M1lineSpacing is read as a percentage. Example: 10 pt, spacing 100, 5
                    // characters, RenderY 20mm, RenderHeight 30mm gives 10×25.4×100/7200 ≈ 3.53mm
                    // per line, so Y ≈ 50 − 17.64 = 32.36mm.
                    txt.Y = Convert.ToString((RenderY.Value + RenderHeight.Value) - (
                    M1fontSize * 25.4 // fontのポイント数をミリに変換
                    * M1lineSpacing / 7200 // このフォントの行の高さ
                    * str.Length)) + "mm"; // この文字数
                }else{
                    // Same calculation for half the character count, done in double arithmetic, so
                    // 5 characters count as 2.5 lines (about 8.82mm at 10 pt and spacing 100).
                    txt.Y = Convert.ToString((RenderY.Value + RenderHeight.Value) - (
                    M1fontSize * 25.4 // fontのポイント数をミリに変換
                    * M1lineSpacing / 7200 // このフォントの行の高さ
                    * str.Length/2)) + "mm"; // この文字数
                }
            } else {
                txt.Y = RenderY;
            }
            // <縦書き
            txt.Width = RenderWidth;
            txt.Height = RenderHeight;
            txt.Style.JustifyLastLine = false;
            txt.Text = str;
            // フォーカスを合わしているSection()へ上記定義で生成したテキストオブジェクトを渡し描画します
            c1PrintDocument1.Body.Children.Add(txt);

            // The log label follows verticalColumn, not type. Each label is eight characters,
            // padded with full-width spaces. The two vertical labels are not matched by any case
            // in RenderNumAdd, so their log text is the label itself.
            if (verticalColumn == 1) { renderType = "文字縦１列　　　"; } else if (verticalColumn == 2 || verticalColumn == 3) { renderType = "文字縦２列　　　"; } else { renderType = "文字列　　　　　"; }
            RenderNumAdd(renderType);
        }
        /// <summary>
        /// Appends one log line to listRender in the form "label ｜ X ｜ Y ｜ X2 ｜ Y2 ｜ text", using
        /// the current Render* box. For the three text labels, the text column comes from the first
        /// line of richTextBox1 in interactive mode (execFlag false) or from execStr when
        /// executing. Any other label repeats itself as the text.
        /// </summary>
        private void RenderNumAdd(string label) {
            string a;
            if (!execFlag) {
                switch (label) {
                    //リッチテキストの時だけ
                    case "文字列　　　　　": { a = to11String(richTextBox1.Lines[0]); break; }
                    case "リッチテキスト　": { a = to11String(richTextBox1.Lines[0]); break; }
                    case "均等文字列　　　": { a = to11String(richTextBox1.Lines[0]); break; }
                    default: { a = label; break; }
                }
            } else {
                switch (label) {
                    //リッチテキストの時だけ
                    case "文字列　　　　　": {
                            a = execStr.Substring(0, Math.Min(execStr.Length, 11)); // 11に制限する
                            a = to11String(execStr);
                            break;
                        }
                    case "リッチテキスト　": { a = to11String(execStr); break; }
                    case "均等文字列　　　": { a = to11String(execStr); break; }
                    default: { a = label; break; }
                }
            }
            listRender.Add(
            label + " ｜ " + UnitToRenderNum(RenderX) + " ｜ " + UnitToRenderNum(RenderY) + " ｜ "
            + UnitToRenderNum(RenderX2) + " ｜ " + UnitToRenderNum(RenderY2) + " ｜ "
            + a);
        }
        /// <summary>
        /// Returns at most the first 11 characters of jj. The limit is the trimmed length, but the
        /// cut is taken from the untrimmed string. Example: "abc\r\n" gives trimmed length 3 and
        /// returns "abc", while a 14-character line returns its first 11. A null jj throws inside
        /// the try, and the fixed fallback string is returned.
        /// </summary>
        private string to11String(string jj) {
            string a;
            try {
                a = jj.Substring(0, Math.Min(jj.Trim("\n\r".ToCharArray()).Length, 11));
            } catch {
                a = "イメージデータ";
            }
            return a;
        }
        /// <summary>
        /// Same as RenderNumAdd(label), but inserts the line at index i instead of appending.
        /// Labels other than the three text labels get an empty text column here rather than the
        /// label.
        /// </summary>
        private void RenderNumAdd(int i, string label) {
            string a;
            if (!execFlag) {
                switch (label) {
                    //リッチテキストの時だけ
                    case "文字列　　　　　": { a = to11String(richTextBox1.Lines[0]); break; }
                    case "リッチテキスト　": { a = to11String(richTextBox1.Lines[0]); break; }
                    case "均等文字列　　　": { a = to11String(richTextBox1.Lines[0]); break; }
                    default: { a = ""; break; }
                }
            } else {
                switch (label) {
                    //リッチテキストの時だけ
                    case "文字列　　　　　": { a = to11String(execStr); break; }
                    case "リッチテキスト　": { a = to11String(execStr); break; }
                    case "均等文字列　　　": { a = to11String(execStr); break; }
                    default: { a = ""; break; }
                }
            }
            listRender.Insert(
            i,
            label + " ｜ " + UnitToRenderNum(RenderX) + " ｜ " + UnitToRenderNum(RenderY) + " ｜ "
            + UnitToRenderNum(RenderX2) + " ｜ " + UnitToRenderNum(RenderY2) + " ｜ "
            + a);
        }
        /// <summary>
        /// リッチテキストから図形に向けてテキストボックスを描画するマクロ
        /// </summary>
        private void RenRichText() {
            // Places richTextBox1's current RTF, with its own fonts and formatting, into the
            // current box. No M1* or C1* style fields are applied.
            RenderRichText richTxt = new RenderRichText();
            richTxt.SplitVertBehavior = SplitBehaviorEnum.Normal;
            richTxt.Rtf = richTextBox1.Rtf;
            richTxt.X = RenderX;
            richTxt.Y = RenderY;
            richTxt.Width = RenderWidth;
            richTxt.Height = RenderHeight;
            // フォーカスを合わしているSection()へ上記定義で生成したテキストオブジェクトを渡し描画します
            c1PrintDocument1.Body.Children.Add(richTxt);

            renderType = "リッチテキスト　";
            RenderNumAdd(renderType);
        }
        /// <summary>
        /// Overload that renders the RTF passed in jj. The log text still comes from richTextBox1
        /// or execStr, depending on execFlag, and not from jj.
        /// </summary>
        private void RenRichText(string jj) {

            RenderRichText richTxt = new RenderRichText();
            richTxt.SplitVertBehavior = SplitBehaviorEnum.Normal;
            richTxt.Rtf = jj;
            richTxt.X = RenderX;
            richTxt.Y = RenderY;
            richTxt.Width = RenderWidth;
            richTxt.Height = RenderHeight;
            // フォーカスを合わしているSection()へ上記定義で生成したテキストオブジェクトを渡し描画します
            c1PrintDocument1.Body.Children.Add(richTxt);

            renderType = "リッチテキスト　";
            RenderNumAdd(renderType);
        }
        /// <summary>
        /// 始点から終点に向けて直線を描画する
        /// </summary>
        private void RenLine() {
            // Draws from the start point (RenderX, RenderY) to the end point (RenderX2, RenderY2)
            // exactly as entered, so the direction follows which corner was set as start. Width,
            // colour and dash style come from the C1lf* fields.
            LineDef lf = new LineDef(C1lfWidth, C1lfColor, C1lfDashStyle);
            C1.C1Preview.RenderLine line = new C1.C1Preview.RenderLine(RenderX, RenderY, RenderX2, RenderY2, lf);
            c1PrintDocument1.Body.Children.Add(line);
            renderType = "直線　　　　　　";
            RenderNumAdd(renderType);
        }
        /// <summary>
        /// マウス範囲の矩形に向けて長方形を描画する
        /// </summary>
        private void RenRectangle() {
            LineDef lf = new LineDef(C1lfWidth, C1lfColor, C1lfDashStyle);
            // The choice is an exact string comparison. Only the text "0mm" gives a plain
            // rectangle, and any other radius string takes the rounded branch.
            if (C1Radius == "0mm") {
                // The position is always the start point, while width and height are absolute
                // differences, so the box extends right and down from numericUpDown1/2.
                RenderRectangle rect = new RenderRectangle();
                rect.X = RenderX;
                rect.Y = RenderY;
                rect.Width = RenderWidth;
                rect.Height = RenderHeight;
                rect.Style.ShapeLine = lf;
                // The transparent fill leaves only the outline, so content beneath the shape stays
                // visible.
                rect.Style.ShapeFillColor = System.Drawing.Color.Transparent;
                c1PrintDocument1.Body.Children.Add(rect);

                renderType = "矩形　　　　　　";
            } else {
                RenderRoundRectangle roundRect = new RenderRoundRectangle();
                roundRect.X = RenderX;
                roundRect.Y = RenderY;
                roundRect.Width = RenderWidth;
                roundRect.Height = RenderHeight;
                roundRect.Style.ShapeLine = lf;
                roundRect.Style.ShapeFillColor = System.Drawing.Color.Transparent;
                // The same radius is used for both ellipse axes, so each corner is a circular arc.
                roundRect.RoundRectangle.EllipseHeight = C1Radius;
                roundRect.RoundRectangle.EllipseWidth = C1Radius;
                c1PrintDocument1.Body.Children.Add(roundRect);

                renderType = "角丸矩形　　　　";
            }
            RenderNumAdd(renderType);
        }
        /// <summary>
        /// 均等割り付けして文字をレンダーする
        /// </summary>
        /// <param name="str">レンダーしたい文字</param>
        private void RenEvenText(string str) {
            // Splits str over C1numEvenText equal cells spanning the box, one RenderText per
            // character, using the C1* style fields. str must have at least C1numEvenText
            // characters, or Substring throws partway through, after some cells have already been
            // added. Each character also adds its own log line.
            int zz;
            Unit Wid;
            Unit jj = RenderX;

            Wid = Convert.ToString(Convert.ToDouble(RenderWidth.Value) / C1numEvenText) + "mm";

            for (zz = 0; zz < C1numEvenText; zz++) {
                C1.C1Preview.RenderText txt = new C1.C1Preview.RenderText();
                txt.Text = str.Substring(zz, 1);
                txt.Style.FontName = C1fontName;
                txt.Style.FontSize = C1fontSize;
                txt.Style.TextColor = C1fontColor;

                txt.Style.FontBold = C1fontBold;
                txt.Style.FontItalic = C1fontItalic;
                txt.Style.FontUnderline = C1fontUnderline;
                txt.Style.CharSpacing = C1charSpacing;
                txt.Style.CharWidth = C1charWidth;
                txt.Style.LineSpacing = C1lineSpacing;

                txt.Style.WordWrap = false;
                // The left edge of cell zz is X + (X2 − X) × zz ÷ n. Example: X 10mm, X2 70mm, n 3
                // gives cells at 10, 30 and 50mm, each 60 ÷ 3 = 20mm wide.
                txt.X =
                Convert.ToString(RenderX.Value
                + ((RenderX2.Value - RenderX.Value) * zz / C1numEvenText)
                ) + "mm";
                txt.Y = RenderY;
                txt.Width = Wid;
                txt.Height = RenderHeight;
                // フォーカスを合わしているSection()へ上記定義で生成したテキストオブジェクトを渡し描画します
                c1PrintDocument1.Body.Children.Add(txt);
                renderType = "均等文字列　　　";
                RenderNumAdd(renderType);
            }
        }
        // マクロ用
        private void RenEvenTextMacro(string str) {
            // Macro counterpart of RenEvenText. It uses the M1* style fields and M1numEvenText,
            // with the same cell arithmetic and the same rule that str must be at least
            // M1numEvenText characters long.
            int zz;
            Unit Wid;
            Unit jj = RenderX;

            Wid = Convert.ToString(Convert.ToDouble(RenderWidth.Value) / M1numEvenText) + "mm";

            for (zz = 0; zz < M1numEvenText; zz++) {
                C1.C1Preview.RenderText txt = new C1.C1Preview.RenderText();
                txt.Text = str.Substring(zz, 1);
                txt.Style.FontName = M1fontName;
                txt.Style.FontSize = M1fontSize;
                txt.Style.TextColor = M1fontColor;

                txt.Style.FontBold = M1fontBold;
                txt.Style.FontItalic = M1fontItalic;
                txt.Style.FontUnderline = M1fontUnderline;
                txt.Style.CharSpacing = M1charSpacing;
                txt.Style.CharWidth = M1charWidth;
                txt.Style.LineSpacing = M1lineSpacing;

                txt.X =
                Convert.ToString(RenderX.Value
                + ((RenderX2.Value - RenderX.Value) * zz / M1numEvenText)
                ) + "mm";
                txt.Y = RenderY;
                txt.Width = Wid;
                txt.Height = RenderHeight;
                // フォーカスを合わしているSection()へ上記定義で生成したテキストオブジェクトを渡し描画します
                c1PrintDocument1.Body.Children.Add(txt);
                renderType = "均等文字列　　　";
                RenderNumAdd(renderType);
            }
        }
        /// <summary>
        /// Copies the four millimetre fields into the Render* units as strings such as "12.5mm". X
        /// and Y always come from numericUpDown1/2, whatever their order relative to 3/4, and width
        /// and height are absolute differences. Example: start (30, 40), end (10, 60) gives X 30mm,
        /// Y 40mm, width 20mm, height 20mm.
        /// </summary>
        private void SetRenderSize() {
            RenderX = numericUpDown1.Value + "mm";
            RenderY = numericUpDown2.Value + "mm";
            RenderX2 = numericUpDown3.Value + "mm";
            RenderY2 = numericUpDown4.Value + "mm";
            RenderWidth = Math.Abs(numericUpDown3.Value - numericUpDown1.Value) + "mm";
            RenderHeight = Math.Abs(numericUpDown4.Value - numericUpDown2.Value) + "mm";
        }
        /// <summary>
        /// 使用していたリソースをすべて解放します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            // Disposes designer components only on an explicit Dispose; finalizer calls go
            // straight to the base class.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns a new bitmap, owned by the caller, that is sourceImage redrawn through a gamma
        /// (ga) and a 5×5 GDI+ colour matrix. Rows are input R, G, B, A and a constant; columns are
        /// output R, G, B, A. r1/g1/b1 scale each channel, a1 adds each colour to alpha, and
        /// r2/g2/b2/a2 are constant offsets.
        /// </summary>
        private Bitmap OutImage(Bitmap sourceImage) {
            float rr1, gg1, bb1;

            // With grey set, the off-diagonal entries copy the channel weights, so all three
            // outputs become r1·R + g1·G + b1·B. Example: weights 1/3 and pixel (90, 30, 60) give
            // (60, 60, 60). Without grey, the off-diagonals are zero and each channel is scaled on
            // its own.
            if (grey) { rr1 = r1; gg1 = g1; bb1 = b1; } else { rr1 = 0f; gg1 = 0f; bb1 = 0f; }

            //ColorMatrix によるカラーマトリックスの作成
            float[][] aa = new float[5][];
            aa[0] = new float[5] { r1, rr1, rr1, a1, 0f };
            aa[1] = new float[5] { gg1, g1, gg1, a1, 0f };
            aa[2] = new float[5] { bb1, bb1, b1, a1, 0f };
            aa[3] = new float[5] { 0f, 0f, 0f, 1f, 0f };
            aa[4] = new float[5] { r2, g2, b2, a2, 1f };

            // マウスポインタを砂時計にする
            Cursor.Current = Cursors.WaitCursor;

            ColorMatrix matrix = new ColorMatrix(aa);
            ImageAttributes ia = new ImageAttributes();

            //ImageAttributes の作成 ガンマ補正
            ia.SetGamma(ga, ColorAdjustType.Bitmap);
            
            //ImageAttributes の作成 カラー調整
            ia.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            
            // 高さ・幅
            int W = sourceImage.Width;
            int H = sourceImage.Height;
            Bitmap workBmp = new Bitmap(W, H);
            Graphics gg = Graphics.FromImage(workBmp);

            //画像を描く
            gg.DrawImage( sourceImage, new Rectangle(0, 0, W, H), 0, 0, W, H, GraphicsUnit.Pixel, ia);
            
            gg.Dispose();
            ia.Dispose();

            if ((th < 1f) & (th > 0f)) {
                // BitMap→IplImageの変換
                IplImage iplImage = Cv.CreateImage(Cv.Size(workBmp.Width, workBmp.Height), OpenCvSharp.BitDepth.U8, 3);
                BitmapConverter.ToIplImage(workBmp, iplImage);
            }

            // マウスポインタを元に戻す
            Cursor.Current = Cursors.Default;
            return workBmp;
        }
        /// <summary>
        /// Zooms only while Shift is held, so plain wheel turns keep the pane's normal behaviour. A
        /// positive delta (wheel pushed away) zooms out.
        /// </summary>
        private void PreviewPane_MouseWheel(object sender, MouseEventArgs e) {
            if ((Control.ModifierKeys & Keys.Shift) != Keys.Shift) {
                return;
            }
            if (e.Delta > 0) {
                c1PrintPreviewControl1.PreviewPane.DoZoomOut();
            } else {
                c1PrintPreviewControl1.PreviewPane.DoZoomIn();
            }
        }
        /// <summary>
        /// Shift+left click sets the start corner and Shift+right click sets the end corner, both
        /// in millimetres. Assigning the NumericUpDowns runs their ValueChanged handlers, which
        /// move the crosshairs and update the Render* box. A value outside a control's
        /// Minimum/Maximum makes the Value setter throw.
        /// </summary>
        private void PreviewPane_MouseDown(object sender, MouseEventArgs e) {
            if ((Control.ModifierKeys & Keys.Shift) != Keys.Shift) {
                return;
            }
            int page;
            switch (e.Button) {
                case System.Windows.Forms.MouseButtons.Left: {
                        Boolean ret = c1PrintPreviewControl1.PreviewPane.ClientToDocument(
                        new System.Drawing.Point(e.X, e.Y), out page, out pointFStart);
                        // Document coordinates are in pixels at the pane's DPI, so mm = px × 25.4
                        // ÷ DPI. Example: 96 px at 96 DPI is 25.4mm.
                        numericUpDown1.Value =
                        (decimal)(pointFStart.X
                        * 25.4f
                        / c1PrintPreviewControl1.PreviewPane.DpiX);
                        numericUpDown2.Value =
                        (decimal)(pointFStart.Y
                        * 25.4f
                        / c1PrintPreviewControl1.PreviewPane.DpiY);
                        break;
                    }
                case System.Windows.Forms.MouseButtons.Right: {
                        Boolean ret = c1PrintPreviewControl1.PreviewPane.ClientToDocument(
                        new System.Drawing.Point(e.X, e.Y), out page, out pointFEnd);
                        numericUpDown3.Value =
                        (decimal)(pointFEnd.X
                        * 25.4f
                        / c1PrintPreviewControl1.PreviewPane.DpiX);
                        numericUpDown4.Value =
                        (decimal)(pointFEnd.Y
                        * 25.4f
                        / c1PrintPreviewControl1.PreviewPane.DpiY);
                        break;
                    }
            }
            // Generate rebuilds the preview pages. Saving the scroll position first and restoring
            // it afterwards keeps the view from jumping.
            PointF apos = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
            c1PrintDocument1.Generate();
            // 現在表示中の画面位置に戻す
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = apos;
        }
        /// <summary>
        /// Clears grOnPic and draws two full-width, full-height crosshairs: penCrossL through
        /// pointStart and penCrossR through pointEnd. Nothing is drawn while ExcelMacro is set.
        /// pictureBox1 is refreshed only when the caller has set crossFlag, and the flag is cleared
        /// afterwards. The zoom/scroll handler does not set it, so there the drawing is not
        /// followed by a Refresh.
        /// </summary>
        private void DrawCrossOnPicture() {
            if (ExcelMacro) { return; }
            grOnPic.Clear(pictureBox1.BackColor);
            // 十字線を描く
            grOnPic.DrawLine(penCrossL, 0, pointStart.Y, pictureBox1.Width, pointStart.Y);
            grOnPic.DrawLine(penCrossL, pointStart.X, 0, pointStart.X, pictureBox1.Height);
            grOnPic.DrawLine(penCrossR, 0, pointEnd.Y, pictureBox1.Width, pointEnd.Y);
            grOnPic.DrawLine(penCrossR, pointEnd.X, 0, pointEnd.X, pictureBox1.Height);

            //ピクチャーボックスを更新する
            if (crossFlag) {
                try {
                    pictureBox1.Refresh();
                } catch (Exception e) {
                    MessageBox.Show(e.ToString());
                }
                crossFlag = false;
            }
        }
        /// <summary>
        /// プレビューの左の十字線の位置変更
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e) {
            // Moves the start crosshair horizontally. In the non-group branch it also recomputes
            // the box through SetRenderSize.
            Point pt;
            if (groupNumEdit) {
                // In group mode, X2 follows X at the current width, so the box moves instead of
                // resizing. Setting numericUpDown3 fires its handler, which redraws and recomputes
                // the size before the new start is stored, so the cross is drawn again below.
                numericUpDown3.Value = numericUpDown1.Value + Convert.ToDecimal(RenderWidth.Value);
                // Clamping reassigns Value, which runs this handler again with 0 before the rest
                // of this call continues.
                if (numericUpDown1.Value < 0) numericUpDown1.Value = 0;

                // Converts the chain mm → document pixels (× DPI ÷ 25.4) → preview client point on
                // page index 0 → screen, via the form → pictureBox1 client. picOffX is then added.
                // Example: 25.4mm at 96 DPI is 96 document pixels before the page mapping.
                pointFStart.X = (float)numericUpDown1.Value * c1PrintPreviewControl1.PreviewPane.DpiX / 25.4f;

                pt = c1PrintPreviewControl1.PreviewPane.DocumentToClient(0, pointFStart);
                pointScreen = this.PointToScreen(pt);
                pointClient = pictureBox1.PointToClient(pointScreen);
                pointStart.X = pointClient.X + picOffX;
                crossFlag = true;
                DrawCrossOnPicture();
            } else {
                if (numericUpDown1.Value < 0) numericUpDown1.Value = 0;

                pointFStart.X = (float)numericUpDown1.Value * c1PrintPreviewControl1.PreviewPane.DpiX / 25.4f;

                pt = c1PrintPreviewControl1.PreviewPane.DocumentToClient(0, pointFStart);
                pointScreen = this.PointToScreen(pt);
                pointClient = pictureBox1.PointToClient(pointScreen);
                pointStart.X = pointClient.X + picOffX;
                crossFlag = true;
                DrawCrossOnPicture();
                SetRenderSize();
            }
        }
        /// <summary>
        /// setPrinterMax runs before editing. Selecting all the text lets typed digits replace the
        /// value instead of being inserted into it.
        /// </summary>
        private void numericUpDown1_GotFocus(object sender, EventArgs e) {
            setPrinterMax();
            numericUpDown1.Select(0, numericUpDown1.Text.Length);
        }
        /// <summary>
        /// Shift+click toggles group mode, in which changing X or Y moves the whole box. The
        /// aquamarine background on numericUpDown1/2 marks that the mode is on.
        /// </summary>
        private void numericUpDown1_Click(object sender, EventArgs e) {
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) {
                if (!groupNumEdit) {
                    groupNumEdit = true;
                    numericUpDown1.BackColor = System.Drawing.Color.Aquamarine;
                    numericUpDown2.BackColor = System.Drawing.Color.Aquamarine;
                } else {
                    groupNumEdit = false;
                    numericUpDown1.BackColor = System.Drawing.Color.White;
                    numericUpDown2.BackColor = System.Drawing.Color.White;
                }
            }
        }

        private void numericUpDown2_GotFocus(object sender, EventArgs e) {
            setPrinterMax();
            numericUpDown2.Select(0, numericUpDown2.Text.Length);
        }
        private void numericUpDown3_GotFocus(object sender, EventArgs e) {
            setPrinterMax();
            numericUpDown3.Select(0, numericUpDown3.Text.Length);
        }
        private void numericUpDown4_GotFocus(object sender, EventArgs e) {
            setPrinterMax();
            numericUpDown4.Select(0, numericUpDown4.Text.Length);
        }
        /// <summary>
        /// Unlike the four coordinate fields, the zoom field does not call setPrinterMax.
        /// </summary>
        private void numericUpDown5_GotFocus(object sender, EventArgs e) {
            numericUpDown5.Select(0, numericUpDown5.Text.Length);
        }

        /// <summary>
        /// Vertical counterpart of numericUpDown1_ValueChanged, using DpiY, picOffY and
        /// numericUpDown4 in place of the X-side values.
        /// </summary>
        private void numericUpDown2_ValueChanged(object sender, EventArgs e) {
            Point pt;

            if (groupNumEdit) {
                // In group mode, Y2 follows Y at the current height. numericUpDown4's handler does
                // the size update; the cross is drawn again below with the new start.
                numericUpDown4.Value = numericUpDown2.Value + Convert.ToDecimal(RenderHeight.Value);
                if (numericUpDown2.Value < 0) numericUpDown2.Value = 0;

                pointFStart.Y = (float)numericUpDown2.Value * c1PrintPreviewControl1.PreviewPane.DpiY / 25.4f;

                pt = c1PrintPreviewControl1.PreviewPane.DocumentToClient(0, pointFStart);
                pointScreen = this.PointToScreen(pt);
                pointClient = pictureBox1.PointToClient(pointScreen);
                pointStart.Y = pointClient.Y + picOffY;
                crossFlag = true;
                DrawCrossOnPicture();
            } else {
                if (numericUpDown2.Value < 0) numericUpDown2.Value = 0;

                pointFStart.Y = (float)numericUpDown2.Value * c1PrintPreviewControl1.PreviewPane.DpiY / 25.4f;

                pt = c1PrintPreviewControl1.PreviewPane.DocumentToClient(0, pointFStart);
                pointScreen = this.PointToScreen(pt);
                pointClient = pictureBox1.PointToClient(pointScreen);
                pointStart.Y = pointClient.Y + picOffY;
                crossFlag = true;
                DrawCrossOnPicture();
                SetRenderSize();
            }
        }
        /// <summary>
        /// Moves the end crosshair horizontally. There is no group branch, so a change here always
        /// resizes the box through SetRenderSize.
        /// </summary>
        private void numericUpDown3_ValueChanged(object sender, EventArgs e) {
            if (numericUpDown3.Value < 0) numericUpDown3.Value = 0;

            pointFEnd.X = (float)numericUpDown3.Value * c1PrintPreviewControl1.PreviewPane.DpiX / 25.4f;

            Point pt = c1PrintPreviewControl1.PreviewPane.DocumentToClient(0, pointFEnd);
            pointScreen = this.PointToScreen(pt);
            pointClient = pictureBox1.PointToClient(pointScreen);
            pointEnd.X = pointClient.X + picOffX;
            crossFlag = true;
            DrawCrossOnPicture();
            SetRenderSize();
        }
        /// <summary>
        /// Vertical counterpart of numericUpDown3_ValueChanged, using DpiY and picOffY.
        /// </summary>
        private void numericUpDown4_ValueChanged(object sender, EventArgs e) {
            if (numericUpDown4.Value < 0) numericUpDown4.Value = 0;

            pointFEnd.Y = (float)numericUpDown4.Value * c1PrintPreviewControl1.PreviewPane.DpiY / 25.4f;

            Point pt = c1PrintPreviewControl1.PreviewPane.DocumentToClient(0, pointFEnd);
            pointScreen = this.PointToScreen(pt);
            pointClient = pictureBox1.PointToClient(pointScreen);
            pointEnd.Y = pointClient.Y + picOffY;
            crossFlag = true;
            DrawCrossOnPicture();
            SetRenderSize();
        }
        /// <summary>
        /// リッチテキスト用
        /// </summary>
        private void numericUpDown5_ValueChanged(object sender, EventArgs e) {
            // Scales only the on-screen rich text editor. The RTF handed to RenRichText is
            // unchanged.
            richTextBox1.ZoomFactor = (float)numericUpDown5.Value;
        }
        // プレビュー拡大縮小・スクロール時に十字線を移動する
        private void c1PrintPreviewControl1_PreviewPane_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Returns early while pictureBox1 is not yet assigned, since the crosshair mapping
            // needs it.
            if (pictureBox1 == null) { return; }
            // Zooming or scrolling moves the page under the crosshairs, so both points are
            // recomputed from the four millimetre fields. This uses the same mapping as the
            // ValueChanged handlers and does not change the fields or the Render* box.
            if (e.PropertyName == "ZoomFactor" || e.PropertyName == "PreviewScrollPosition") {

                pointFStart.X = (float)numericUpDown1.Value * c1PrintPreviewControl1.PreviewPane.DpiX / 25.4f;
                pointFStart.Y = (float)numericUpDown2.Value * c1PrintPreviewControl1.PreviewPane.DpiY / 25.4f;
                pointFEnd.X = (float)numericUpDown3.Value * c1PrintPreviewControl1.PreviewPane.DpiX / 25.4f;
                pointFEnd.Y = (float)numericUpDown4.Value * c1PrintPreviewControl1.PreviewPane.DpiY / 25.4f;

                Point pt = c1PrintPreviewControl1.PreviewPane.DocumentToClient(0, pointFStart);
                pointScreen = this.PointToScreen(pt);
                pointClient = pictureBox1.PointToClient(pointScreen);
                pointStart.X = pointClient.X + picOffX;
                pointStart.Y = pointClient.Y + picOffY;

                Point pt2 = c1PrintPreviewControl1.PreviewPane.DocumentToClient(0, pointFEnd);
                pointScreen = this.PointToScreen(pt2);
                pointClient = pictureBox1.PointToClient(pointScreen);
                pointEnd.X = pointClient.X + picOffX;
                pointEnd.Y = pointClient.Y + picOffY;

                DrawCrossOnPicture();
            }
        }
    }
}
