/*
 * Button handlers of the main form that build, edit and print a C1PrintDocument. Each drawing
 * handler adds a render object at the shared RenderX/RenderY/RenderWidth/RenderHeight position and
 * calls RenderNumAdd. It then regenerates the document and restores the preview scroll position.
 * Style dialogs get copies of the shared font, line, spacing and filter fields, and write them
 * back only on acceptance; fontDetailShow then redraws the summaries. The erase handlers remove
 * body children and listRender entries at matching indexes. On quit, two setting objects are
 * binary-serialized beside the executable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.Serialization;

using C1.Win.C1FlexGrid;
using C1.Win.C1Preview;
using C1.C1Preview; 

using GdiPlusLib;
using inif;

using C1.C1Excel;
using Excel = Microsoft.Office.Interop.Excel;


namespace OverLayPrintMacro1440
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        //=====================================================
        //+---------------------------------------+
        //|終了処理|
        //+---------------------------------------+
        private void btnQuit(object sender, EventArgs e)
        {
            // The whole shutdown, including saving and releasing, runs only when the user answers
            // OK; Cancel leaves the form open with nothing changed.
            System.Windows.Forms.DialogResult result = MessageBox.Show("プログラムを終了します。", "終了", MessageBoxButtons.OKCancel, MessageBoxIcon.None);



            if (result == System.Windows.Forms.DialogResult.OK)
            {

                //プリンタ設定書き出し
                if (ps != null)
                {
                    // Copies is forced to 1 before saving, so the stored file always carries a
                    // single copy count whatever was last chosen in the print dialog.
                    ps.Copies = 1;
                    //ファイル名を指定してストリームを開く
                    System.IO.FileStream fs = new System.IO.FileStream(
                        Gdip.GetAppPath() + "\\prtSetWO.dat",
                        System.IO.FileMode.Create);
                    //BinaryFormatterを作成する
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter f =
                        new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // FileMode.Create replaces any earlier file. A SerializationException is shown
                    // and then rethrown, which skips the second save, the release steps and Close;
                    // the finally block still closes the stream.
                    try
                    {
                        //シリアル化して書き込む
                        f.Serialize(fs, ps);
                    }
                    catch (System.Runtime.Serialization.SerializationException exs)
                    {
                        //失敗した時
                        MessageBox.Show("エラーが発生しました(prtSetWO)　　" + exs.Message);
                        throw;
                    }
                    finally
                    {
                        //閉じる
                        fs.Close();
                    }
                }


                //汎用プリンタ設定書き出し
                if (psr != null)
                {
                    // The same save is repeated for psr into prtSet.dat, with its copy count reset
                    // the same way.
                    psr.Copies = 1; //完全コピーにはならないため

                    //ファイル名を指定してストリームを開く
                    System.IO.FileStream fsr = new System.IO.FileStream(
                        Gdip.GetAppPath() + "\\prtSet.dat",
                        System.IO.FileMode.Create);
                    //BinaryFormatterを作成する
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter fr =
                        new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // A failure here also rethrows, after the first file has already been written
                    // and closed.
                    try
                    {
                        //シリアル化して書き込む
                        fr.Serialize(fsr, psr);
                    }
                    catch (System.Runtime.Serialization.SerializationException exs)
                    {
                        //失敗した時
                        MessageBox.Show("エラーが発生しました(prtSetWO)　　" + exs.Message);
                        throw;
                    }
                    finally
                    {
                        //閉じる
                        fsr.Close();
                    }
                }

                //解放処理_____________
                c1PrintDocument1.PageLayout.Overlay = null;
                // Overlay and Watermark are both cleared before the form closes, so the document
                // layout no longer holds the image or text objects placed there.
                c1PrintDocument1.PageLayout.Watermark = null;

                if (wb != null) wb.Dispose();
                if (wb != null) wb.Dispose();

                // Close is reached only after both saves succeed or are skipped because their
                // objects are null.
                Close();

            }
        }
        //+---------------------------------------+
        //|矩形|
        //+---------------------------------------+
        private void btnRectangle(object sender, System.EventArgs e)
        {

            // RenRectangle places the rectangle using the shared render fields. The preview scroll
            // position is read before Generate and written back after it, so the user's view stays
            // where it was.
            RenRectangle();

            //スクロールポジションの取得
            System.Drawing.PointF scrp;
            scrp = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

            //Each time you add new objects in the 1.2. Be sure to regenerate it.
            c1PrintDocument1.Generate();

            //スクロールポジションの復帰
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = scrp;

        }
        //+---------------------------------------+
        //|白色矩形|
        //+---------------------------------------+        
        private void btnWhiteRectangle(object sender, System.EventArgs e)
        {

            // A 0.1 mm white border combined with a white fill gives a rectangle that is white
            // both on its edge and inside, at the shared position and size.
            LineDef linepen = new LineDef("0.1mm", System.Drawing.Color.White);                   //ペン

            RenderRectangle rr1 = new RenderRectangle();
            rr1.X            = RenderX;
            rr1.Y            = RenderY;
            rr1.Width        = RenderWidth;
            rr1.Height       = RenderHeight;
            rr1.Style.ShapeLine = linepen;
            System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(System.Drawing.Color.White);
            rr1.Style.ShapeFillBrush = sb;
            // The fill is set both as a brush and as a fill color, both white.
            rr1.Style.ShapeFillColor = System.Drawing.Color.White;

            // The object is added to the body and RenderNumAdd is called right after with the
            // label. Every drawing handler here uses this pairing, and the erase handlers rely on
            // the matching index order.
            c1PrintDocument1.Body.Children.Add(rr1);
            renderType = "塗潰白色矩形　　";
            RenderNumAdd(renderType);


            //スクロールポジションの取得
            System.Drawing.PointF scrp;
            scrp = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

            //Each time you add new objects in the 1.2. Be sure to regenerate it.
            c1PrintDocument1.Generate();

            //スクロールポジションの復帰
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = scrp;

        }
        //+---------------------------------------+
        //|フォント|
        //+---------------------------------------+        
        private void btnFont(object sender, System.EventArgs e)
        {

            // Yes limits the font dialog to fixed-pitch fonts and No lists all fonts. Cancel, or
            // closing the message box, returns without opening the font dialog.
            switch (MessageBox.Show("均等幅フォントだけ表示しますか？", "フォント選択", MessageBoxButtons.YesNoCancel))
            {
                case DialogResult.Yes:              //　表示フォントを均等幅だけにする
                    fontDialog1.FixedPitchOnly = true;
                    break;
                case DialogResult.No:              //　表示フォントを均等幅だけにしない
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

            // The dialog opens on the current name and size in Regular style only, so bold,
            // italic, underline and strikeout are not pre-selected even when the fields have them
            // set.
            Font appointFont = new Font(C1fontName, C1fontSize, FontStyle.Regular); //指定フォント

            fontDialog1.Font = appointFont;

            // Any result other than Cancel counts as accepted. The name, size, the four style
            // flags and the color are copied to the shared fields, shown, then pushed to the
            // document style.
            if (fontDialog1.ShowDialog() != DialogResult.Cancel)
            {

                C1fontName = fontDialog1.Font.Name;         //現在の設定フォント名
                C1fontSize = fontDialog1.Font.Size;         //フォントサイズ
                C1fontStrikeout = fontDialog1.Font.Strikeout;
                C1fontUnderline = fontDialog1.Font.Underline;
                C1fontBold = fontDialog1.Font.Bold;         //現在の設定フォントBold、
                C1fontItalic = fontDialog1.Font.Italic;

                C1fontColor = fontDialog1.Color;            //文字色

                fontDetailShow();                           //フォント表示

                SetDocFont();

                // Only a charset of 128, the Japanese one, turns the IME
                // on for the rich text box. Any other charset turns it off.
                if (fontDialog1.Font.GdiCharSet == 128)//日本語
                {
                    C1Japanese = true;
                    richTextBox1.ImeMode = System.Windows.Forms.ImeMode.On;
                }
                else
                {
                    C1Japanese = false;
                    richTextBox1.ImeMode = System.Windows.Forms.ImeMode.Off;
                }
            }

        }

        /// <summary>
        /// Copies the shared font fields onto c1PrintDocument1.Style. It reads only the fields, so
        /// callers must update them first, as btnFont does.
        /// </summary>
        private void SetDocFont() //select font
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
        /// Turns a DashStyle into the Japanese label shown in the line summary. Custom and any
        /// other value give an empty string, so the summary then shows no line type.
        /// </summary>
        private string mesOfDashStyle(DashStyle ds)
        {
            switch (ds)
            {
                case DashStyle.Solid:
                    return "実線";
                case DashStyle.Dot:
                    return "点線";
                case DashStyle.Dash:
                    return "破線";
                case DashStyle.DashDot:
                    return "一点鎖線";
                case DashStyle.DashDotDot:
                    return "二点鎖線";
                default:
                    return "";
            }
        }
        /// <summary>
        /// Rebuilds both summary text boxes and the line sample from the shared fields without
        /// changing them. It is called after each dialog that updates those fields.
        /// </summary>
        private void fontDetailShow()
        {
            textBox2.ForeColor = C1fontColor;

            string p_decoB, p_decoI, p_decoU, p_decoS;

            if (C1fontBold)
            {
                p_decoB = " Bold ";
            }
            else
            {
                p_decoB = "";
                
            }

            if (C1fontItalic)
            {
                p_decoI = " Italic ";
            }
            else
            {
                p_decoI = "";
            }

            if (C1fontUnderline)
            {
                p_decoU = " UnderL ";
            }
            else
            {
                p_decoU = "";
            }

            if (C1fontStrikeout)
            {
                p_decoS = " SOut ";
            }
            else
            {
                p_decoS = "";
            }

            // Each decoration carries spaces on both sides, and Trim removes only the outer ones.
            // Bold with Italic gives "Bold  Italic" with two spaces between; the order is always
            // Bold, UnderL, Italic, SOut.
            textBox2.Text = "フォント：" + C1fontName + " " + (p_decoB + p_decoU + p_decoI + p_decoS).Trim();
            textBox2.Text += "\r\n";


            // Size, line spacing, character spacing and width are appended with their own string
            // forms. No unit is added here to C1charSpacing, which is stored with "mm" already
            // attached.
            textBox2.Text += "　　" + C1fontSize + " Pt  " + "行間 " + C1lineSpacing + "% " + "字間 " + C1charSpacing + "　字幅　" + C1charWidth + "%";

            textBox2.Text += "\r\n";

            //以下ライン表示
            textBox1.ForeColor = C1lfColor;
            textBox1.Text = "ライン　：幅 " + C1lfWidth + "  線種：" + mesOfDashStyle(C1lfDashStyle);
            textBox1.Text += " 矩形角半径 " + C1Radius;   //矩形角半径



            //以下イメージライン表示
            gr3.Clear(pictureBox3.BackColor);

            // The previous pen is disposed before a new one is made in the current line color, so
            // each refresh replaces the GDI pen. pen3 must therefore already exist on the first
            // call.
            pen3.Dispose();
            pen3 = new System.Drawing.Pen(C1lfColor);

            pen3.Width = (float)(C1lfWidth.Value) * 1.0f;
            pen3.DashStyle = C1lfDashStyle;

            // One horizontal line, 84 units long at y 3, shows color, width and dash style
            // together. Refresh makes the picture box repaint with it.
            gr3.DrawLine(pen3, 0, 3, 84, 3);
            pictureBox3.Refresh();

        }
        //+---------------------------------------+
        //|データ消去|
        //+---------------------------------------+        
        
        private void btnEraseLastRender(object sender, System.EventArgs e)
        {

            //with shift key　特定位置までしか消去しない
            if((Control.ModifierKeys&Keys.Shift)==Keys.Shift)
            {

                //If there are no objects to erase
                if (c1PrintDocument1.Body.Children.Count == 0)
                {
                    // Both branches refuse to run on an empty body before asking for confirmation.
                    MessageBox.Show("消去できるデータは有りません。");
                    return;
                }
                //データ消去
                DialogResult result = MessageBox.Show("手順ロード後のデータをデータ消去しますか？", "データ消去", MessageBoxButtons.YesNo);

                //Will stop the erasure.
                if (result == DialogResult.No) return;

                // Keeps the first numOfObjectL objects and removes the rest. With numOfObjectL 3
                // and 7 children, the call is (2, 6), which removes indexes 6, 5, 4 and 3 and
                // leaves 0 to 2.
                eraseLastRenders(numOfObjectL - 1, c1PrintDocument1.Body.Children.Count - 1);

                //Each time you add new objects in the 1.2. Be sure to regenerate it.
                c1PrintDocument1.Generate();
            }
            else
            {

                //If there are no objects to erase データ消去が出来ない場合の警告
                if (c1PrintDocument1.Body.Children.Count == 0)
                {
                    MessageBox.Show("消去できるデータは有りません。");
                    return;
                }

                // Without Shift, only the most recently added object is removed, after a Yes.
                DialogResult result = MessageBox.Show("最終データをデータ消去しますか？", "データ消去", MessageBoxButtons.YesNo);

                //Will stop the erasure.
                if (result == DialogResult.No) return;

                //Accepts the latest drawing information
                int iRenderLast = c1PrintDocument1.Body.Children.Count - 1;
                // The child and its listRender entry are removed at the same index. This relies on
                // both lists having the same length and order.
                c1PrintDocument1.Body.Children.RemoveAt(iRenderLast);
                listRender.RemoveAt(iRenderLast);

                //スクロールポジションの取得
                System.Drawing.PointF scrp;
                scrp = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

                //Each time you add new objects in the 1.2. Be sure to regenerate it.
                c1PrintDocument1.Generate();

                //スクロールポジションの復帰
                c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = scrp;

            }

        }


        //setEraseRange
        private void eraseLastRenders(int midnum, int endnum)
        {
            // Walks down from the end so that indexes still to be visited do not shift. midnum is
            // exclusive and endnum inclusive, so nothing is removed when endnum is not above
            // midnum. The body is reflowed afterwards, and the caller still runs Generate.
            for (int i = endnum; i > midnum; i--)
            {
                c1PrintDocument1.Body.Children.RemoveAt(i);
                listRender.RemoveAt(i);
            }

            //Each time you add new objects in the 1.2. Be sure to regenerate it.
                c1PrintDocument1.Reflow();

        }

        /// <summary>
        /// リッチテキスト
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRenderRichText(object sender, System.EventArgs e)
        {

            // The overlay is cleared before the rich text is placed.
            c1PrintDocument1.PageLayout.Overlay = null;

            //帳票外になったら警告
            if (RenderX.Value < RenderAX.Value || RenderY.Value < RenderAY.Value
                || RenderX2.Value > RenderAX2.Value || RenderY2.Value > RenderAY2.Value)
            {
                // Warns when any edge of the requested box lies outside the area from
                // RenderAX/RenderAY to RenderAX2/RenderAY2. No abandons the placement; Yes
                // continues with the box clipped to that area.
                DialogResult result = MessageBox.Show("指定された矩形がマージン外です。\r 矩形を縮小して続けますか？", "範囲外", MessageBoxButtons.YesNo);
                if (result == DialogResult.No) return;
            }

            //範囲を収める
            RenderX = Math.Max(RenderX.Value,RenderAX.Value) + "mm";
            RenderY = Math.Max(RenderY.Value, RenderAY.Value) + "mm";
            RenderX2 = Math.Min(RenderX2.Value, RenderAX2.Value) + "mm";
            RenderY2 = Math.Min(RenderY2.Value, RenderAY2.Value) + "mm";
            // Width and height are rebuilt from the clipped corners. For example, X 5 to 120 mm
            // clipped against an area of 10 to 100 mm gives X 10, X2 100 and a width of 90mm. Abs
            // keeps the size positive if the corners are reversed.
            RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
            RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";


            // RenRichText sees the clipped values, because they were written back into the shared
            // fields above.
            RenRichText();

            //スクロールポジションの取得
            System.Drawing.PointF scrp;
            scrp = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

            //Each time you add new objects in the 1.2. Be sure to regenerate it.
            c1PrintDocument1.Generate();

            //スクロールポジションの復帰
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = scrp;


        }
        private void btnRenderLine(object sender, System.EventArgs e)
        {
            // The line is added, then the same capture, regenerate and restore sequence as the
            // other drawing handlers follows.
            RenLine();
            //スクロールポジションの取得
            System.Drawing.PointF scrp;
            scrp = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

            //Each time you add new objects in the 1.2. Be sure to regenerate it.
            c1PrintDocument1.Generate();

            //スクロールポジションの復帰
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = scrp;

        }
        private void btnLineStyle(object sender, System.EventArgs e)
        {

            // The dialog gets the current width, color, dash style and corner radius. They are
            // copied back and the summary refreshed only on OK, and the dialog is disposed either
            // way.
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
                fontDetailShow();
            }
            pendl.Dispose();
        }

        private void btnCharSpace(object sender, System.EventArgs e)
        {

            // Character spacing goes in as the float of its numeric part and comes back with "mm"
            // appended, so a dialog value of 0.5 is stored as "0.5mm".
            jikanDialog jkD = new jikanDialog();
            jkD.charSpacing = (float)C1charSpacing.Value;
            jkD.charWidth = C1charWidth;
            jkD.lineSpacing = C1lineSpacing;

            if (jkD.ShowDialog(this) == DialogResult.OK)
            {

                C1charSpacing = Convert.ToString(jkD.charSpacing) + "mm";
                C1charWidth = jkD.charWidth;
                C1lineSpacing = jkD.lineSpacing;

                fontDetailShow();

            }

            jkD.Dispose();
        }


        private void btnInitial(object sender, System.EventArgs e)
        {

            //IniFileのフォント設定からロードする
            List<string> listRender = new List<string>();
            int i = 0;      //row

            // Builds one four-line summary for each ini section fonts0 to fonts5. The list is
            // local to this method and only feeds the chooser dialog.
            for (i = 0; i < 6; i++)
            {

                string p_decoB, p_decoI, p_decoS, p_decoU;

                // Each flag is parsed with Convert.ToBoolean, so an ini value that is not True or
                // False, in any letter case, throws FormatException.
                if (Convert.ToBoolean(inif.IniReadValue("fonts" + Convert.ToString(i), "fontBold")))
                {
                    p_decoB = " Bold ";
                }
                else 
                {
                    p_decoB = "";
                }
                if (Convert.ToBoolean(inif.IniReadValue("fonts" + Convert.ToString(i), "fontItalic")))
                {
                    p_decoI = " Italic ";
                }
                else
                {
                    p_decoI = "";
                }
                if (Convert.ToBoolean(inif.IniReadValue("fonts" + Convert.ToString(i), "fontStrikeout")))
                {
                    p_decoS = " SOut ";
                }
                else
                {
                    p_decoS = "";
                }
                if (Convert.ToBoolean(inif.IniReadValue("fonts" + Convert.ToString(i), "fontUnderline")))
                {
                    p_decoU = " UnderL ";
                }
                else
                {
                    p_decoU = "";
                }

                // Values appear exactly as stored in the ini. Here the decorations run Bold,
                // Italic, SOut, UnderL and are not trimmed, so they keep their surrounding spaces.
                listRender.Add("設定番号 " + Convert.ToString(i) + "  " + inif.IniReadValue("fonts" + Convert.ToString(i), "Name")+ "\r\n　　" +
                "フォント：" + inif.IniReadValue("fonts" + Convert.ToString(i), "fontName") + p_decoB + p_decoI + p_decoS + p_decoU + 
                "\r\n　　" + inif.IniReadValue("fonts" + Convert.ToString(i), "fontSize") + " Pt  " + "色 R,G,B(" + inif.IniReadValue("fonts" + Convert.ToString(i), "fontColor") + ")  " + "行間 " + inif.IniReadValue("fonts" + Convert.ToString(i), "lineSpacing") + " %  " + "字間 " + inif.IniReadValue("fonts" + Convert.ToString(i), "charSpacing") + "  字幅 " + inif.IniReadValue("fonts" + Convert.ToString(i), "charWidth") + " %" +
                "\r\n　　ライン　：幅 " + inif.IniReadValue("fonts" + Convert.ToString(i), "lfWidth") + "  色 R,G,B(" + inif.IniReadValue("fonts" + Convert.ToString(i), "lfCColor") + ")" +
                "  線種  " + inif.IniReadValue("fonts" + Convert.ToString(i), "DashStyle") + "  矩形角半径 " + inif.IniReadValue("fonts" + Convert.ToString(i), "lfRadius"));

            }

            //FormListで選択し
            FormList lstf = new FormList();
            // FormList receives the summaries, a window title and a caption for its action button.
            lstf.listRender = listRender;
            lstf.Text = "フォント/ライン設定リスト";
            lstf.btn1name = "呼び出し";


            // Only a Yes result loads anything; returnValue is passed as the chosen setting number
            // to loadFontsSet.
            if (lstf.ShowDialog(this) == DialogResult.Yes)
            {
                int returnNum = lstf.returnValue;

                loadFontsSet(returnNum);        //ロード処理
            }



        }

        private void btnLoadImagePart(object sender, System.EventArgs e)
        {



            // checkBox2 decides whether the picked image passes through OutImage before it is
            // placed.
            bool fBitmap = true;               //フィルタ条件
  
            if (checkBox2.Checked)
            {
                fBitmap = true;
            }
            else
            {
                fBitmap = false;
            }

            OpenFileDialog ofd = new OpenFileDialog();

            //初期のファイル名設定
            ofd.InitialDirectory = Gdip.GetAppPath();

            // FilterIndex 1 starts the dialog on the bitmap filter; the other types stay
            // selectable. RestoreDirectory puts the working directory back after the dialog
            // closes.
            ofd.Filter = "Bitmap file (*.bmp)|*.bmp|TIFF file (*.tif)|*.tif|JPEG file (*.jpg)|*.jpg|PNG file (*.png)|*.png|GIF file (*.gif)|*.gif|All files (*.*)|*.*";
            ofd.FilterIndex = 1;

            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {


                //ファイル読み込み
                RenderImage ri1 = new RenderImage();

                string fileName = ofd.FileName;

                // Image.FromFile keeps the file open while the image is in use. A file that loads
                // as a non-bitmap image, such as a metafile, throws InvalidCastException at this
                // cast.
                System.Drawing.Bitmap bm1 = (Bitmap)System.Drawing.Image.FromFile(fileName);

                // An unfiltered image is placed as loaded; otherwise the result of OutImage is
                // placed. renderType records which path was taken.
                if (!fBitmap)                                   //画像フィルタを介さない
                {
                    ri1.Image = bm1;
                    renderType = "画像範囲　　　　　";
                }
                else                                            //画像フィルタを介する
                {
                    renderType = "画像フィルタ範囲";
                    ri1.Image = OutImage(bm1);
                }

                // The image is stretched to the shared render position and size.
                ri1.X = RenderX;
                ri1.Y = RenderY;

                ri1.Height = RenderHeight;
                ri1.Width = RenderWidth;

                // The answer is kept in the form's DialogResult property. Yes makes the image the
                // page watermark, replacing any earlier one, and adds nothing to the body or the
                // render count. No adds it to the body like any other object.
                DialogResult = MessageBox.Show("下絵ですか？", "下絵？", MessageBoxButtons.YesNo);
                if (DialogResult == DialogResult.Yes)
                {
                    //watermark      //下絵
                    c1PrintDocument1.PageLayout.Watermark = ri1;
     
                }
                else
                {
                    //Overlay       //通常印刷
                    c1PrintDocument1.Body.Children.Add(ri1);
                    RenderNumAdd(renderType);
                }



                //スクロールポジションの取得
                System.Drawing.PointF scrp;
                scrp = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

                //Each time you add new objects in the 1.2. Be sure to regenerate it.
                c1PrintDocument1.Generate();

                //スクロールポジションの復帰
                c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = scrp;

            }


        }

        /// <summary>
        /// With Shift held, this only edits print setup: first the printer dialog, then the offset
        /// dialog. The offset values are read from the Initial ini section and written back there
        /// only when the dialog's checkbox is ticked. Without Shift, the body is printed without
        /// the watermark.
        /// </summary>
        private void btnPrintWObase(object sender, System.EventArgs e)
        {


            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                //プリンタ設定
                printDialog1.PrinterSettings = ps;

                if (printDialog1.ShowDialog() == DialogResult.OK)
                {

                    //OKボタンがクリックされた時の処理を記述
                    ps = printDialog1.PrinterSettings;

                }
                else
                {
                    // Cancelling the printer dialog also skips the offset dialog.
                    return;
                }


                printOffset pfs = new printOffset();

                pfs.offsetX = Convert.ToDouble(inif.IniReadValue("Initial", "offsetX"));
                pfs.offsetY = Convert.ToDouble(inif.IniReadValue("Initial", "offsetY"));

                if (pfs.ShowDialog(this) == DialogResult.OK)
                {
                    // Accepted offsets are kept in the form fields, which the print path reads.
                    // They reach the ini only through the checkbox below.
                    offsetX = pfs.offsetX;
                    offsetY = pfs.offsetY;

                    if (pfs.checkOverIni)     //toolset.iniに書き出す
                    {
                        inif.IniWriteValue("Initial", "offsetX", Convert.ToString(offsetX));
                        inif.IniWriteValue("Initial", "offsetY", Convert.ToString(offsetY));
                    }

                }

                pfs.Dispose();

            }
            else
            {
                //Printing the watermark layer only with WOPrint

                if (c1PrintDocument1.Body.Children.Count == 0)            //印刷データ無し
                {
                    // Without Shift, an empty body prints nothing and shows no message.
                    return;                                 //何も印刷しない
                }
                else                                        //印刷データ有り
                {
                    //ウォーターマーク情報の取得
                    RenderObject ro1 = new RenderImage();

                    // This path prints the body with the watermark removed, so it needs a
                    // watermark to be present. Without one, it only shows a message pointing to
                    // the normal print.
                    if (c1PrintDocument1.PageLayout.Watermark == null)    //no data
                    {
                        MessageBox.Show("現在のデータでは下絵データが有りません。\\上の通常印刷のアイコンをクリックして印刷してください。");
                    }
                    else                                    //ON print
                    {

                        // The printer dialog starts from ps, and ps is replaced only on OK; Cancel
                        // returns before anything is shifted.
                        printDialog1.PrinterSettings = ps;


                        if (printDialog1.ShowDialog() == DialogResult.OK)
                        {

                            //OKボタンがクリックされた時の処理を記述
                            ps = printDialog1.PrinterSettings;

                        }
                        else
                        {
                            return;
                        }

                        //Printing the watermark layer only with WOPrint

                        ro1 = c1PrintDocument1.PageLayout.Watermark;

                        //Since the watermark layer is not placed spot
                        //-----Body生成で水平移動する
                        if (offsetX != 0 || offsetY != 0)
                        {
                            // Every child is moved by the offsets in millimetres, because the
                            // numeric part of X and Y is used with "mm" appended. For example, X
                            // 20mm with offsetX 1.5 becomes 21.5mm. ro2 ends up as the existing
                            // child at index i, which is removed and reinserted at that same
                            // index, so body order is kept.
                            RenderObject ro2;
                            for (int i = 0; i < c1PrintDocument1.Body.Children.Count; i++)
                            {
                                switch (c1PrintDocument1.Body.Children[i].ToString())
                                {
                                    case "C1.C1Preview.RenderText":
                                        ro2 = new RenderText();
                                        break;
                                    case "C1.C1Preview.RenderImage":
                                        ro2 = new RenderImage();
                                        break;
                                    case "C1.C1Preview.RenderRichText":
                                        ro2 = new RenderRichText();
                                        break;
                                    case "C1.C1Preview.RenderLine":
                                        ro2 = new RenderLine();
                                        break;
                                    case "C1.C1Preview.RenderRectangle":
                                        ro2 = new RenderRectangle();
                                        break;
                                    case "C1.C1Preview.RenderRoundRectangle":
                                        ro2 = new RenderRoundRectangle();
                                        break;
                                }

                                ro2 = c1PrintDocument1.Body.Children[i];

                                ro2.X = ro2.X.Value + offsetX + "mm";
                                ro2.Y = ro2.Y.Value + offsetY + "mm";

                                c1PrintDocument1.Body.Children.RemoveAt(i);
                                c1PrintDocument1.Body.Children.Insert(i, ro2);

                            }


                        }

                        //レンダリング2

                        c1PrintDocument1.PageLayout.Watermark = null;
                        // With the watermark detached, Generate and Reflow rebuild the pages from
                        // the shifted body alone.
                        c1PrintDocument1.Generate();                
                        c1PrintDocument1.Reflow();
                        

                        OutputRange outputRange = new OutputRange(1);

                        // Printing happens between the shift and its reversal, so the changed
                        // coordinates exist only for this print call.
                        c1PrintDocument1.Print(ps, outputRange, true);

                        //Layout には Watermark とOverlayに情報が含まれている


                        //下絵情報を戻す
                        c1PrintDocument1.PageLayout.Watermark = ro1;


                        //-----ボディを戻す（＝下絵informationを戻す以後の処理をしやすくなる）
                        if (offsetX != 0 || offsetY != 0)
                        {
                            // The same offsets are subtracted from each child, which brings the
                            // positions back to their values before printing. For example, 21.5mm
                            // less 1.5 gives 20mm again; nothing between the two loops changes the
                            // offset fields.
                            RenderObject ro3=null;
                            for (int i = 0; i <= c1PrintDocument1.Body.Children.Count - 1; i++)
                            {


                                switch (c1PrintDocument1.Body.Children[i].ToString())
                                {
                                    case "C1.C1Preview.RenderText":
                                        ro3 = new RenderText();
                                        break;
                                    case "C1.C1Preview.RenderImage":
                                        ro3 = new RenderImage();
                                        break;
                                    case "C1.C1Preview.RenderRichText":
                                        ro3 = new RenderRichText();
                                        break;
                                    case "C1.C1Preview.RenderLine":
                                        ro3 = new RenderLine();
                                        break;
                                    case "C1.C1Preview.RenderRectangle":
                                        ro3 = new RenderRectangle();
                                        break;
                                    case "C1.C1Preview.RenderRoundRectangle":
                                        ro3 = new RenderRoundRectangle();
                                        break;
                                }



                                ro3 = c1PrintDocument1.Body.Children[i];

                                ro3.X = ro3.X.Value - offsetX + "mm";
                                ro3.Y = ro3.Y.Value - offsetY + "mm";

                                c1PrintDocument1.Body.Children.RemoveAt(i);
                                c1PrintDocument1.Body.Children.Insert(i, ro3);

                            }
                        }
                        

                        //レンダリング3
                        c1PrintDocument1.Generate();
                        // A final Generate and Reflow rebuild the preview with the watermark
                        // restored and the original positions.
                        c1PrintDocument1.Reflow();
                    }
                }



            }


    
        }


        //-------------------------------//
        //以下フォームレンダイメージ関連
        //-------------------------------//

        //全てのイメージファイルフィルタ設定

        //グレースケールの画像ピクセル定義、消去対象ピクセルは、白く
        //（赤緑青のそれぞれに対して完全消去、半分消し、変化無しの切り分け）
        private void btnBaseCond(object sender, System.EventArgs e)
        {
            //設定フォーム起動
            filterDialog fldg = new filterDialog();
            // Every filter value is copied into the dialog and copied back only on OK; the dialog
            // is disposed in both cases.
            fldg.r1 = r1;     //全て無し-1の時
            fldg.g1 = g1;
            fldg.b1 = b1;
            fldg.r2 = r2;     //一部塗潰しの時
            fldg.g2 = g2;
            fldg.b2 = b2;
            fldg.th = th;
            fldg.ga = ga;
            fldg.a1 = a1;     //指定色を白色にする　１は抹消
            fldg.a2 = a2;     //指定範囲を白にする  １は抹消
            fldg.filterbtnNum = filterbtnNum;
            fldg.grey = grey;   //低レベルを白にする


            if (fldg.ShowDialog(this) == DialogResult.OK)
            {
                //True値を返して一致させる
                r1 = fldg.r1;     //Whole color appointment
                g1 = fldg.g1;

                b1 = fldg.b1;
                r2 = fldg.r2;     //一部塗潰しの時
                g2 = fldg.g2;

                b2 = fldg.b2;
                th = fldg.th;
                ga = fldg.ga;     //分注区分値
                a1 = fldg.a1;      //指定色を白色にする　１は抹消
                a2 = fldg.a2;      //指定範囲を白にする  １は抹消
                filterbtnNum = fldg.filterbtnNum;
                grey = fldg.grey;   //低レベルを白にする
            }
            fldg.Dispose();

        }

        //-------------------------------//
        //以下リッチテキスト関連
        //-------------------------------//
        //クリップボードからペーストする
        private void btnClipToRich(object sender, System.EventArgs e)
        {
            //RTF形式かどうか調べる
            DataFormats.Format df = DataFormats.GetFormat(DataFormats.Rtf);
            // Formats are tried in a fixed order, RTF first and Unicode text last, and the first
            // one the rich text box can paste is used. If none fits, only a message is shown.
            if (richTextBox1.CanPaste(df))
            {
                richTextBox1.Paste(df);
                return;
            }
            //HTML Formatか調べる
            df = DataFormats.GetFormat(DataFormats.Html);
            if (richTextBox1.CanPaste(df))
            {
                richTextBox1.Paste(df);
                return;
            }
            //EnhancedMetafileか調べる
            df = DataFormats.GetFormat(DataFormats.EnhancedMetafile);
            if (richTextBox1.CanPaste(df))
            {
                richTextBox1.Paste(df);
                return;
            }
            //DeviceIndependentBitmapか調べる
            df = DataFormats.GetFormat(DataFormats.Dib);
            if (richTextBox1.CanPaste(df))
            {
                richTextBox1.Paste(df);
                return;
            }
            //DataInterchangeFormatか調べる
            df = DataFormats.GetFormat(DataFormats.Dif);
            if (richTextBox1.CanPaste(df))
            {
                richTextBox1.Paste(df);
                return;
            }
            //Bitmapか調べる
            df = DataFormats.GetFormat(DataFormats.Bitmap);
            if (richTextBox1.CanPaste(df))
            {
                richTextBox1.Paste(df);
                return;
            }
            //Textか調べる
            df = DataFormats.GetFormat(DataFormats.Text);
            if (richTextBox1.CanPaste(df))
            {
                richTextBox1.Paste(df);
                return;
            }
            //UnicodeTextか調べる
            df = DataFormats.GetFormat(DataFormats.UnicodeText);
            if (richTextBox1.CanPaste(df))
            {
                richTextBox1.Paste(df);
                return;
            }
            MessageBox.Show("この形式はクリップボードからペースト出来ません。");
        }


        private void btnMaxArea(object sender, EventArgs e)
        {

            //プリンタ設定
            setPrinterMax();

            // setPrinterMax runs first, so the page size read here reflects it. numericUpDown1 and
            // 2 are set to 0, and 3 and 4 to the page width and height converted by tomm.
            // NumericUpDown throws ArgumentOutOfRangeException if a value falls outside its
            // Minimum and Maximum.
            numericUpDown1.Value = (0);
            numericUpDown2.Value = (0);
            numericUpDown3.Value = (decimal)(tomm(c1PrintDocument1.PageLayout.PageSettings.Width).Value);
            numericUpDown4.Value = (decimal)(tomm(c1PrintDocument1.PageLayout.PageSettings.Height).Value);

        }

    }
}
