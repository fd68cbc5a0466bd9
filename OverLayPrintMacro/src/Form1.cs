/*
 * Builds overlay print content in c1PrintDocument1 and lets the user place it on a preview with
 * the mouse or with four numeric inputs. SetRenderSize turns those inputs into shared millimetre
 * fields: RenderX, RenderY, RenderX2, RenderY2, RenderWidth and RenderHeight. Each Ren* method
 * reads these fields, builds a C1Preview render object from them, appends it to the document body
 * and logs one row in listRender through RenderNumAdd. The fields must therefore hold the current
 * rectangle before a Ren* call. Shift plus mouse sets the corners, the numeric handlers move a
 * crosshair over pictureBox1, and OutImage makes a colour-adjusted copy of a bitmap.
 */
using System;
using C1.C1Preview;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Printing;
using System.Security;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Management;
using Excel = Microsoft.Office.Interop.Excel;
using C1.C1Excel;
using OpenCvSharp;
namespace OverLayPrintMacro
{
	public partial class Form1 : System.Windows.Forms.Form
	{
        //=================================================
        //自作関数
        //=================================================
        private void RenText(string str)
        {
            // Builds one text block from the shared C1 style fields and adds it to the document.
            // SplitVertBehavior Auto lets the block split across pages vertically.
            C1.C1Preview.RenderText rentext1 = new C1.C1Preview.RenderText();
            rentext1.SplitVertBehavior = C1.C1Preview.SplitBehaviorEnum.Auto;
            // C1alignment selects the horizontal alignment and angle. Cases 3 and 4 reuse Left and
            // Right with C1angle. Cases 5 and 6 ignore C1angle and use 270° only for two-column
            // flags 2 and 3. The default case leaves TextAngle at the new object's initial value.
            switch(C1alignment){
                case 0://水平方向　左詰め
                    rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Left;
                    rentext1.Style.TextAngle = C1angle;
                    break;
                case 1://水平方向　中央
                    rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Center;
                    rentext1.Style.TextAngle = C1angle;
                    break;
                case 2://水平方向　右詰め
                    rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Right;
                    rentext1.Style.TextAngle = C1angle;
                    break;
                case 3://垂直方向　上詰め
                    rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Left;
                    rentext1.Style.TextAngle = C1angle;
                    break;
                case 4://垂直方向　下詰め
                    rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Right;
                    rentext1.Style.TextAngle = C1angle;
                    break;
                case 5://縦書き 上詰め
                    rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Left;
                    if (C1alignmentflag == 2 || C1alignmentflag == 3) rentext1.Style.TextAngle = 270f;
                    else rentext1.Style.TextAngle = 0f;
                    break;
                case 6://縦書き 下詰め
                    rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Left;
                    if (C1alignmentflag == 2 || C1alignmentflag == 3) rentext1.Style.TextAngle = 270f;
                    else rentext1.Style.TextAngle = 0f;
                    break;
                default:
                    rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Left;
                    break;
            }

            // Font, colour and spacing come from the shared C1 fields, so they must be set before
            // this call.
            rentext1.Style.FontName = C1fontName;
            rentext1.Style.FontSize = C1fontSize;

            rentext1.Style.TextColor = C1fontColor;
            rentext1.Style.FontBold = C1fontBold;
            rentext1.Style.FontItalic = C1fontItalic;
            rentext1.Style.FontStrikeout = C1fontStrikeout;
            rentext1.Style.FontUnderline = C1fontUnderline;
            rentext1.Style.CharSpacing = C1charSpacing;
            rentext1.Style.CharWidth = C1charWidth;
            rentext1.Style.LineSpacing = C1lineSpacing;
            // Word wrap is on only when C1Japanese is false.
            rentext1.Style.WordWrap = false;
            if (!C1Japanese)
            {
                rentext1.Style.WordWrap = true;
            }
            // For alignment 6, Y is moved up from the bottom edge by the estimated text height, so
            // the text ends at the bottom of the rectangle.
            rentext1.X = RenderX;
            if (C1alignment != 6)
            {
                rentext1.Y = RenderY;
            }
            else
            {
                // Each character is estimated at fontSize × 25.4 × lineSpacing / 7200 mm. Example:
                // font 10 and line spacing 100 give 3.528 mm, so 5 characters give 17.64 mm, and Y
                // = 10 + 50 − 17.64 = 42.36 mm. The single-column branch halves this to 8.82 mm,
                // which gives 51.18 mm.
                if (C1alignmentflag == 2 || C1alignmentflag == 3)
                    rentext1.Y = Convert.ToString(RenderY.Value + RenderHeight.Value - C1fontSize * 25.4 * C1lineSpacing / 7200f * str.Length) + "mm";
                else
                    rentext1.Y = Convert.ToString(RenderY.Value + RenderHeight.Value - C1fontSize * 25.4 * C1lineSpacing / 7200f * str.Length / 2f) + "mm";
            }
            rentext1.Width = RenderWidth;
            rentext1.Height = RenderHeight;
            rentext1.Style.JustifyLastLine = false;
            rentext1.Text = str;
            c1PrintDocument1.Body.Children.Add(rentext1);
            // The list label depends on C1alignmentflag. Flag 1 is one vertical column, flags 2
            // and 3 are two columns, and anything else is plain text. RenderNumAdd switches on
            // these exact padded strings.
            if (C1alignmentflag == 1)
            {
                renderType = "文字縦１列　　　";
            }
            else if (C1alignmentflag == 2 || C1alignmentflag == 3)
            {
                renderType = "文字縦２列　　　";
            }
            else
            {
                renderType = "文字列　　　　　";
            }
            RenderNumAdd(renderType);
            // After a flag-2 item, the start X moves left by one font size in millimetres, so the
            // next column is placed beside this one. For example, 10 pt gives 10 × 25.4 / 72 ≈
            // 3.53 mm. Setting numericUpDown1 runs its ValueChanged handler, which redraws the
            // cross and recomputes the render size.
            if (C1alignmentflag == 2)
            {
                Double mag = C1fontSize * 25.4 / 72d;
                numericUpDown1.Value = (decimal)((double)numericUpDown1.Value - mag);
            }
        }

        /// <summary>
        /// Matches RenText but takes the M1 settings and a passed-in type and verticalColumn. Horizontal text
        /// is always at angle 0, types 3 and 4 fall to the default, word wrap is always off, and X
        /// is not stepped after a two-column item.
        /// </summary>
        private void RenTextMacro(string str, int type, int verticalColumn)
        {
            C1.C1Preview.RenderText rentext1 = new C1.C1Preview.RenderText();
            rentext1.SplitVertBehavior = C1.C1Preview.SplitBehaviorEnum.Auto;
            switch (type)
            {
                case 0://水平方向　左詰め
                    rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Left;
                    rentext1.Style.TextAngle = 0f;
                    break;
                case 1://水平方向　中央
                    rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Center;
                    rentext1.Style.TextAngle = 0f;
                    break;
                case 2://水平方向　右詰め
                    rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Right;
                    rentext1.Style.TextAngle = 0f;
                    break;
                case 5://縦書き 上詰め
                    rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Left;
                    if (verticalColumn == 2 || verticalColumn == 3) rentext1.Style.TextAngle = 270;
                    else rentext1.Style.TextAngle = 0f;
                    break;
                case 6://縦書き 下詰め
                    rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Left;
                    if (verticalColumn == 2 || verticalColumn == 3) rentext1.Style.TextAngle = 270;
                    else rentext1.Style.TextAngle = 0f;
                    break;
                default:
                    rentext1.Style.TextAlignHorz = C1.C1Preview.AlignHorzEnum.Left;
                    rentext1.Style.TextAngle = 0f;
                    break;
            }

            // The style comes from the M1 fields rather than the C1 fields.
            rentext1.Style.FontName = M1fontName;
            rentext1.Style.FontSize = M1fontSize;

            rentext1.Style.TextColor = M1fontColor;
            rentext1.Style.FontBold = M1fontBold;
            rentext1.Style.FontItalic = M1fontItalic;
            rentext1.Style.FontStrikeout = M1fontStrikeout;
            rentext1.Style.FontUnderline = M1fontUnderline;
            rentext1.Style.CharSpacing = M1charSpacing;
            rentext1.Style.CharWidth = M1charWidth;
            rentext1.Style.LineSpacing = M1lineSpacing;
            rentext1.Style.WordWrap = false;
            rentext1.X = RenderX;
            if (type != 6)
            {
                rentext1.Y = RenderY;
            }
            else
            {
                // Same bottom-anchoring formula as RenText, with M1fontSize and M1lineSpacing. Two
                // columns subtract the full estimated height and one column subtracts half.
                if (verticalColumn == 2 || verticalColumn == 3)
                        rentext1.Y = Convert.ToString(RenderY.Value + RenderHeight.Value - M1fontSize * 25.4 * M1lineSpacing / 7200f * str.Length) + "mm";
                    else
                        rentext1.Y = Convert.ToString(RenderY.Value + RenderHeight.Value - M1fontSize * 25.4 * M1lineSpacing / 7200f * str.Length / 2f) + "mm";
            }
            rentext1.Width = RenderWidth;
            rentext1.Height = RenderHeight;
            rentext1.Style.JustifyLastLine = false;
            rentext1.Text = str;
            c1PrintDocument1.Body.Children.Add(rentext1);
            // verticalColumn picks the list label the same way C1alignmentflag does in RenText.
            if (verticalColumn == 1)
            {
                renderType = "文字縦１列　　　";
            }
            else if (verticalColumn == 2 || verticalColumn == 3)
            {
                renderType = "文字縦２列　　　";
            }
            else
            {
                renderType = "文字列　　　　　";
            }
            RenderNumAdd(renderType);

        }
        /// <summary>
        /// Appends one row to listRender: the label, the four corners as formatted by
        /// UnitToRenderNum, and a short text preview, joined by " ｜ ". The corners are read from
        /// the shared fields at call time.
        /// </summary>
        private void RenderNumAdd(string label)
        {
            string s;

            // For the three text labels, the preview comes from execStr when execFlag is set,
            // otherwise from the first line of richTextBox1. Any other label is used as its own
            // preview.
            if (execFlag)
            {
                switch (label)
                {
                    case "文字列　　　　　":
                        s = execStr.Substring(0, Math.Min(execStr.Length, 11));
                        s = to11String(execStr);
                        break;
                    case "リッチテキスト　":
                        s = to11String(execStr);
                        break;
                    case "均等文字列　　　":
                        s = to11String(execStr);
                        break;
                    default:
                        s = label;
                        break;
                }
            }
            else
            {
                switch (label)
                {
                    case "文字列　　　　　":
                        s = to11String(richTextBox1.Lines[0]);
                        break;
                    case "リッチテキスト　":
                        s = to11String(richTextBox1.Lines[0]);
                        break;
                    case "均等文字列　　　":
                        s = to11String(richTextBox1.Lines[0]);
                        break;
                    default:
                        s = label;
                        break;
                }
            }

            // The label is matched by exact full-width padded text, so callers must pass the same
            // constants for the text cases to apply.
            listRender.Add(
                label + " ｜ " +
                UnitToRenderNum(RenderX) + " ｜ " +
                UnitToRenderNum(RenderY) + " ｜ " +
                UnitToRenderNum(RenderX2) + " ｜ " +
                UnitToRenderNum(RenderY2) + " ｜ " +
                s);
        }
        /// <summary>
        /// Returns at most the first 11 characters of jj. The length limit is taken after trimming
        /// CR and LF from both ends, so "ABC\r\n" gives "ABC".
        /// </summary>
        private string to11String( string jj)
        {
            string s;
            try
            {
                s = jj.Substring(0, Math.Min(jj.Trim("\n\r".ToCharArray()).Length, 11));
            }
            catch 
            {
                // Any exception in the substring step, such as a null input, is replaced by this
                // fixed text.
                s = "イメージデータ";
            }
            return s;
        }

        /// <summary>
        /// 描画リストの途中に追加
        /// </summary>
        private void RenderNumAdd(int i, string label)
        {
            // Works like the one-argument RenderNumAdd but inserts the row at index i. Non-text
            // labels get an empty preview instead of the label itself.
            string s;
            if (execFlag)
            {
                switch (label)
                {
                    case "文字列　　　　　":
                        s = to11String(execStr);
                        break;
                    case "リッチテキスト　":
                        s = to11String(execStr);
                        break;
                    case "均等文字列　　　":
                        s = to11String(execStr);
                        break;
                    default:
                        s = "";
                        break;
                }
            }
            else
            {
                switch (label)
                {
                    case "文字列　　　　　":
                        s = to11String(richTextBox1.Lines[0]);
                        break;
                    case "リッチテキスト　":
                        s = to11String(richTextBox1.Lines[0]);
                        break;
                    case "均等文字列　　　":
                        s = to11String(richTextBox1.Lines[0]);
                        break;
                    default:
                        s = "";
                        break;
                }
            }
            // List.Insert accepts any i from 0 to the list count. A larger i throws
            // ArgumentOutOfRangeException.
            listRender.Insert(i,
                label + " ｜ " +
                UnitToRenderNum(RenderX) + " ｜ " +
                UnitToRenderNum(RenderY) + " ｜ " +
                UnitToRenderNum(RenderX2) + " ｜ " +
                UnitToRenderNum(RenderY2) + " ｜ " +
                s);
        }

        /// <summary>
        /// Adds the RTF currently in richTextBox1 as one rich-text block that fills the render
        /// rectangle.
        /// </summary>
        private void RenRichText()
        {
            C1.C1Preview.RenderRichText rentext1 = new C1.C1Preview.RenderRichText();
            rentext1.SplitVertBehavior = C1.C1Preview.SplitBehaviorEnum.Auto;
            rentext1.Rtf = richTextBox1.Rtf;
            rentext1.X = RenderX;
            rentext1.Y = RenderY;
            rentext1.Width = RenderWidth;
            rentext1.Height = RenderHeight;
            c1PrintDocument1.Body.Children.Add(rentext1);
            renderType = "リッチテキスト　";
            RenderNumAdd(renderType);
        }
        /// <summary>
        /// Same as the parameterless overload, but the RTF comes from jj instead of the text box.
        /// </summary>
        private void RenRichText(string jj)
        {
            C1.C1Preview.RenderRichText rentext1 = new C1.C1Preview.RenderRichText();
            rentext1.SplitVertBehavior = C1.C1Preview.SplitBehaviorEnum.Auto;
            rentext1.Rtf = jj;
            rentext1.X = RenderX;
            rentext1.Y = RenderY;
            rentext1.Width = RenderWidth;
            rentext1.Height = RenderHeight;
            c1PrintDocument1.Body.Children.Add(rentext1);
            renderType = "リッチテキスト　";
            RenderNumAdd(renderType);
        }

        /// <summary>
        /// Draws a straight line from the first corner (RenderX, RenderY) to the second (RenderX2,
        /// RenderY2), so the direction follows the order the corners were picked.
        /// </summary>
        private void RenLine()
        {
            // Width, colour and dash style come from the shared C1lf fields.
            C1.C1Preview.LineDef oSL = new C1.C1Preview.LineDef(C1lfWidth, C1lfColor, C1lfDashStyle);
            C1.C1Preview.RenderLine rline = new C1.C1Preview.RenderLine(RenderX, RenderY, RenderX2, RenderY2, oSL);
            c1PrintDocument1.Body.Children.Add(rline);
            renderType = "直線　　　　　　";
            RenderNumAdd(renderType);
        }

        /// <summary>
        /// Draws a transparent-filled outline of the render rectangle, with square or rounded
        /// corners.
        /// </summary>
        private void RenRectangle()
        {
            C1.C1Preview.LineDef oSL = new C1.C1Preview.LineDef(C1lfWidth, C1lfColor, C1lfDashStyle);

            // The test compares strings, so only the exact text "0mm" picks the square rectangle.
            // Any other radius text takes the rounded branch, and that text is used for both
            // ellipse width and height.
            if (C1Radius == "0mm")
            {
                //角丸じゃないとき
                C1.C1Preview.RenderRectangle rrect = new C1.C1Preview.RenderRectangle();
                rrect.X = RenderX;
                rrect.Y = RenderY;
                rrect.Width = RenderWidth;
                rrect.Height = RenderHeight;
                rrect.Style.ShapeLine = oSL;
                rrect.Style.ShapeFillColor = Color.Transparent;
                c1PrintDocument1.Body.Children.Add(rrect);
                renderType = "矩形　　　　　　";
                RenderNumAdd(renderType);
            }
            else
            {
                //角丸のとき
                C1.C1Preview.RenderRoundRectangle rrect = new C1.C1Preview.RenderRoundRectangle();
                rrect.X = RenderX;
                rrect.Y = RenderY;
                rrect.Width = RenderWidth;
                rrect.Height = RenderHeight;
                rrect.Style.ShapeLine = oSL;
                rrect.Style.ShapeFillColor = Color.Transparent;
                rrect.RoundRectangle.EllipseHeight = C1Radius;
                rrect.RoundRectangle.EllipseWidth = C1Radius;
                c1PrintDocument1.Body.Children.Add(rrect);
                renderType = "角丸矩形　　　　";
                RenderNumAdd(renderType);
            }
        }
        /// <summary>
        /// Spreads the first C1numEvenText characters of str evenly across the rectangle, one
        /// RenderText per character. Each character also gets its own listRender row.
        /// </summary>
        private void RenEvenText(string str)
        {
            int i;
            // Each cell is the total width divided by the character count. Example: a width of 60
            // mm and 4 characters give 15 mm cells.
            Unit Wid = System.Convert.ToString(System.Convert.ToDouble(RenderWidth.Value) / C1numEvenText) + "mm";

            for (i = 0; i < C1numEvenText; i++)
            {
                C1.C1Preview.RenderText rentext = new C1.C1Preview.RenderText();

                // str needs at least C1numEvenText characters. Substring throws
                // ArgumentOutOfRangeException once i passes the end.
                rentext.Text = str.Substring(i, 1);
                rentext.Style.FontName = C1fontName;
                rentext.Style.FontSize = C1fontSize;

                rentext.Style.TextColor = C1fontColor;
                rentext.Style.FontBold = C1fontBold;
                rentext.Style.FontItalic = C1fontItalic;
                rentext.Style.FontUnderline = C1fontUnderline;
                rentext.Style.CharSpacing = C1charSpacing;
                rentext.Style.CharWidth = C1charWidth;
                rentext.Style.LineSpacing = C1lineSpacing;
                rentext.Style.WordWrap = false;
                // Cell i starts at X + (X2 − X) × i / n. With X = 10, X2 = 70 and n = 4, the cells
                // start at 10, 25, 40 and 55 mm.
                rentext.X = Convert.ToString(RenderX.Value + (RenderX2.Value - RenderX.Value) * i / C1numEvenText) + "mm";
                rentext.Y = RenderY;
                rentext.Width = Wid;
                rentext.Height = RenderHeight;
                c1PrintDocument1.Body.Children.Add(rentext);
                renderType = "均等文字列　　　";
                RenderNumAdd(renderType);
            }
        }
        /// <summary>
        /// Same as RenEvenText but driven by the M1 fields. Unlike RenEvenText, it does not set
        /// WordWrap, so each cell keeps RenderText's default.
        /// </summary>
        private void RenEvenTextMacro(string str)
        {
            int i;
            Unit Wid = System.Convert.ToString(System.Convert.ToDouble(RenderWidth.Value) / M1numEvenText) + "mm";

            for (i = 0; i < M1numEvenText; i++)
            {
                C1.C1Preview.RenderText rentext = new C1.C1Preview.RenderText();

                rentext.Text = str.Substring(i, 1);
                rentext.Style.FontName = M1fontName;
                rentext.Style.FontSize = M1fontSize;

                rentext.Style.TextColor = M1fontColor;
                rentext.Style.FontBold = M1fontBold;
                rentext.Style.FontItalic = M1fontItalic;
                rentext.Style.FontUnderline = M1fontUnderline;
                rentext.Style.CharSpacing = M1charSpacing;
                rentext.Style.CharWidth = M1charWidth;
                rentext.Style.LineSpacing = M1lineSpacing;
                rentext.X = Convert.ToString(RenderX.Value + (RenderX2.Value - RenderX.Value) * i / M1numEvenText) + "mm";
                rentext.Y = RenderY;
                rentext.Width = Wid;
                rentext.Height = RenderHeight;
                c1PrintDocument1.Body.Children.Add(rentext);
                renderType = "均等文字列　　　";
                RenderNumAdd(renderType);
            }
        }
        //size
        private void SetRenderSize()
        {
            // Copies the four numeric inputs into the shared Unit fields as millimetre strings.
            // Every Ren* method reads them from here.
            RenderX = numericUpDown1.Value.ToString() + "mm";
            RenderY = numericUpDown2.Value.ToString() + "mm";
            RenderX2 = numericUpDown3.Value.ToString() + "mm";
            RenderY2 = numericUpDown4.Value.ToString() + "mm";

            // Width and height use the absolute difference, so reversed corners still give a
            // positive size. X and Y stay at the first corner; for example, X1 = 50 and X2 = 20
            // give X 50 mm and width 30 mm.
            RenderWidth = Math.Abs(numericUpDown3.Value - numericUpDown1.Value).ToString() + "mm";
            RenderHeight = Math.Abs(numericUpDown4.Value - numericUpDown2.Value).ToString() + "mm";
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



        /// <summary>
        /// Returns a new bitmap of the same size with gamma and a colour matrix applied.
        /// sourceImage is only read, and the caller owns the returned bitmap.
        /// </summary>
        private Bitmap OutImage(Bitmap sourceImage)
        {
            float rr1, gg1, bb1;
            // When grey is set, each matrix row repeats its diagonal value in the other colour
            // columns, so every output channel gets the same weighted mix of the inputs. Otherwise
            // those entries are zero and each channel is scaled on its own.
            if (grey)
                { rr1 = r1; gg1 = g1; bb1 = b1; }
            else
                { rr1 = 0;  gg1 = 0;  bb1 = 0;  }
            // GDI+ multiplies the row vector (R, G, B, A, 1) by this matrix. Rows 0–2 also feed
            // the alpha column, and row 4 adds constant offsets to every channel.
            float[][] tmp = {
                                new float[] { r1, rr1, rr1, a1, 0 },
                                new float[] { gg1, g1, gg1, a1, 0 },
                                new float[] { bb1, bb1, b1, a1, 0 },
                                new float[] { 0, 0, 0, 1, 0 },
                                new float[] { r2, g2, b2, a2, 1 }
                            };

            // The wait cursor stays on until the method returns, just before the return line.
            Cursor.Current = Cursors.WaitCursor;

            //ColorMatrixの作成
            ColorMatrix cm = new ColorMatrix(tmp);

            //ImageAttributesの作成
            ImageAttributes ia = new ImageAttributes();
            // Gamma and the colour matrix both apply only to the Bitmap adjustment type, which is
            // the one DrawImage uses for this bitmap.
            ia.SetGamma(ga, ColorAdjustType.Bitmap);
            ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            //・色味を調整してコピーしたImage画像の作成
            int w = sourceImage.Width;
            int h = sourceImage.Height;

            Bitmap destImage = new Bitmap(w, h);

            // DrawImage copies the whole source rectangle through the image attributes. The
            // Graphics object and the attributes are disposed right after, because destImage is
            // complete at that point.
            Graphics g = Graphics.FromImage(destImage);
            g.DrawImage(sourceImage, new Rectangle(0, 0, w, h), 0, 0, w, h, GraphicsUnit.Pixel, ia);
            g.Dispose();
            ia.Dispose();


            if (th < 1f & th > 0f)
            {
                IplImage ipl = Cv.CreateImage(Cv.Size(destImage.Width, destImage.Height), BitDepth.U8, 3);
                BitmapConverter.ToIplImage(destImage, ipl);
            }
            Cursor.Current = Cursors.Default;

            return destImage; 
        }

        /// <summary>
        /// Mouse-wheel zoom on the preview works only while Shift is held. A plain wheel event is
        /// left unhandled here.
        /// </summary>
        private void PreviewPane_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((Control.ModifierKeys & System.Windows.Forms.Keys.Shift) != System.Windows.Forms.Keys.Shift)
            {
                return;
            }
            // A positive delta zooms out and a negative one zooms in.
            if (e.Delta > 0)
            {
                c1PrintPreviewControl1.PreviewPane.DoZoomOut();
            }
            else
            {
                c1PrintPreviewControl1.PreviewPane.DoZoomIn();
            }
        }
        //================================================
        //プレビュー上でのマウスダウン
        //================================================
        private void PreviewPane_MouseDown(object sender, MouseEventArgs e)
        {
            // Corners are set only by Shift-click, so plain clicks keep the preview's normal
            // behaviour.
            if ((Control.ModifierKeys & System.Windows.Forms.Keys.Shift) != System.Windows.Forms.Keys.Shift)
            {
                return;
            }
            int page;
            bool OK_start;
            bool OK_end;
            // Left button sets the first corner and right button the second. Document pixels are
            // converted to millimetres with 25.4 / DPI; for example, 378 px at 96 DPI ≈ 100.01 mm.
            // Setting the numeric values runs their ValueChanged handlers.
            switch (e.Button)
            {
                case MouseButtons.Left:
                    OK_start = c1PrintPreviewControl1.PreviewPane.ClientToDocument(new Point(e.X, e.Y), out page, out pointFStart);
                    numericUpDown1.Value = (decimal)(pointFStart.X * 25.4f / c1PrintPreviewControl1.PreviewPane.DpiX);
                    numericUpDown2.Value = (decimal)(pointFStart.Y * 25.4f / c1PrintPreviewControl1.PreviewPane.DpiY);
                    break;
                case MouseButtons.Right:
                    OK_end = c1PrintPreviewControl1.PreviewPane.ClientToDocument(new Point(e.X, e.Y), out page, out pointFEnd);
                    numericUpDown3.Value = (decimal)(pointFEnd.X * 25.4f / c1PrintPreviewControl1.PreviewPane.DpiX);
                    numericUpDown4.Value = (decimal)(pointFEnd.Y * 25.4f / c1PrintPreviewControl1.PreviewPane.DpiY);
                    break;
            }

            // The document is regenerated after the corner changes, so the scroll position is
            // saved first and put back afterwards; regenerating could otherwise move the view.
            PointF px = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
            c1PrintDocument1.Generate();
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = px;
        }
        //================================================
        //画像にＸをDrow
        //================================================
        private void DrawCrossOnPicture()
        {
            // When ExcelMacro is set, no crosshair is drawn.
            if (ExcelMacro) return;

            // Clears the overlay, then draws a full-width horizontal line and a full-height
            // vertical line through each stored point. The start point uses penCrossL and the end
            // point uses penCrossR.
            grOnPic.Clear(pictureBox1.BackColor);
            grOnPic.DrawLine(penCrossL, 0, pointStart.Y, pictureBox1.Width, pointStart.Y);
            grOnPic.DrawLine(penCrossL, pointStart.X, 0, pointStart.X, pictureBox1.Height);
            grOnPic.DrawLine(penCrossR, 0, pointEnd.Y, pictureBox1.Width, pointEnd.Y);
            grOnPic.DrawLine(penCrossR, pointEnd.X, 0, pointEnd.X, pictureBox1.Height);
            // The picture box is refreshed only when a handler has set crossFlag. The flag is
            // cleared afterwards, so each request causes one refresh.
            if (crossFlag)
            {
                try
                {

                    pictureBox1.Refresh();
                }
                catch (System.Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(e.ToString());
                }
                crossFlag = false;
            }
        }
        //================================================
        //レンダリング領域の指定
        //================================================
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // groupNumEdit is toggled by Shift-clicking numericUpDown1.
            if (groupNumEdit) {
                // Group mode moves X2 by the same amount as X1. numericUpDown3's handler redraws
                // and sets the render size before the new start is stored, so the cross is drawn
                // again below; X2 − X1 keeps the old RenderWidth.
                numericUpDown3.Value = numericUpDown1.Value + System.Convert.ToDecimal(RenderWidth.Value);
                // Clamping sets the value again, which runs this handler once more with 0 before
                // the current call continues.
                if (numericUpDown1.Value < 0) numericUpDown1.Value = 0;
                pointFStart.X = (float)numericUpDown1.Value * c1PrintPreviewControl1.PreviewPane.DpiX / 25.4f;
                Point p = c1PrintPreviewControl1.PreviewPane.DocumentToClient(0, pointFStart);
                pointScreen = this.PointToScreen(p);
                pointClient = pictureBox1.PointToClient(pointScreen);
                pointStart.X = pointClient.X + picOffX;
                crossFlag = true;
                DrawCrossOnPicture();
            }
            else {
                // Maps the new start X from millimetres to document pixels, then to preview client
                // coordinates, then through screen coordinates into pictureBox1 coordinates, and
                // adds picOffX. The crosshair is then redrawn at that spot.
                if (numericUpDown1.Value < 0) numericUpDown1.Value = 0;
                pointFStart.X = (float)numericUpDown1.Value * c1PrintPreviewControl1.PreviewPane.DpiX / 25.4f;
                Point p = c1PrintPreviewControl1.PreviewPane.DocumentToClient(0, pointFStart);
                pointScreen = this.PointToScreen(p);
                pointClient = pictureBox1.PointToClient(pointScreen);
                pointStart.X = pointClient.X + picOffX;
                crossFlag = true;
                DrawCrossOnPicture();
                // SetRenderSize runs last so the shared render fields match the new start X.
                SetRenderSize();
            }
        }
        /// <summary>
        /// setPrinterMax runs on focus. The whole text is then selected, so typed digits replace
        /// the old value.
        /// </summary>
        private void numericUpDown1_GotFocus(object sender, EventArgs e)
        {
            setPrinterMax();
            numericUpDown1.Select(0, numericUpDown1.Text.Length);
        }

        /// <summary>
        /// Shift-click toggles group editing, and the Aquamarine background on numericUpDown1 and
        /// numericUpDown2 shows that it is on. A plain click does nothing here.
        /// </summary>
        private void numericUpDown1_Click(object sender, EventArgs e)
        {
            if ((Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift)
            {
                if (!groupNumEdit)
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
                }
            }
        }
        private void numericUpDown2_GotFocus(object sender, EventArgs e)
        {
            setPrinterMax();
            numericUpDown2.Select(0, numericUpDown2.Text.Length);
        }

        private void numericUpDown3_GotFocus(object sender, EventArgs e)
        {
            setPrinterMax();
            numericUpDown3.Select(0, numericUpDown3.Text.Length);
        }

        private void numericUpDown4_GotFocus(object sender, EventArgs e)
        {
            setPrinterMax();
            numericUpDown4.Select(0, numericUpDown4.Text.Length);
        }

        /// <summary>
        /// Unlike the four corner inputs, this input does not call setPrinterMax on focus; it only
        /// selects all its text.
        /// </summary>
        private void numericUpDown5_GotFocus(object sender, EventArgs e)
        {
            numericUpDown5.Select(0, numericUpDown5.Text.Length);
        }

    }
}
