/*
 * Builds and manages a layered print layout in a C1PrintDocument. It renders text (horizontally,
 * in vertical columns, or with per-character rows) and places images from files or the clipboard,
 * either as the page watermark or as body objects. Each body object is matched by an entry at the
 * same index in listRender, so adding, deleting, clearing, saving and loading always change both
 * together. Layouts are saved as a .C1D document plus sibling files that share its base name: a
 * .C1L list, and .C1O and .C1W printer settings. The file also holds underscore-separated "grid"
 * strings that pack line, spacing and font settings into text, together with their parsers and
 * their list-box texts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Text;
using Microsoft.Office.Interop.Excel;
using C1.C1Preview;
using GdiPlusLib;
using C1.C1Excel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary  ;

namespace OverLayPrintMacro1440
{
    /// <summary>
    /// Form1 の概要の説明です。
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        // 描画種別（リスト表示用）
        private string renderType;

        //////////////////////////////////////////
        /// <summary> 文字レンダリング実行 </summary>
        ////////////////////////////////////////
        private void btnRenderText(object sender, System.EventArgs e)
        {
            // The overlay is cleared before each render, so a previous overlay does not stay on
            // the regenerated pages.
            c1PrintDocument1.PageLayout.Overlay = null;
            // Collects the reshaped text for vertical layouts, one output row per character
            // position, with rows ended by "\r".
            string tString = "";
            if (richTextBox1.Text=="")
            {
                return;
            }
            DialogResult dr;
            // The requested rectangle (RenderX, RenderY to RenderX2, RenderY2) is compared with
            // the allowed area (RenderAX, RenderAY to RenderAX2, RenderAY2); answering No leaves
            // everything unchanged.
            if (RenderX.Value < RenderAX.Value || RenderY.Value < RenderAY.Value 
                || RenderX2.Value > RenderAX2.Value || RenderY2.Value > RenderAY2.Value)
            {
                dr = MessageBox.Show("指定された矩形がマージン外です。\r 矩形を縮小して続けますか？","範囲外" ,MessageBoxButtons.YesNo);
                if(dr== DialogResult.No)
                {
                    return;
                }
            }
            // The clamp runs even when the rectangle is already inside, where it changes nothing.
            // Example: RenderX 5mm with RenderAX 10mm becomes 10mm, and RenderX2 210mm with
            // RenderAX2 200mm becomes 200mm, giving a width of 190mm.
            RenderX = Math.Max(RenderX.Value, RenderAX.Value) + "mm";
            RenderY = Math.Max(RenderY.Value, RenderAY.Value) + "mm";
            RenderX2 = Math.Min(RenderX2.Value, RenderAX2.Value) + "mm";
            RenderY2 = Math.Min(RenderY2.Value, RenderAY2.Value) + "mm";
            // Width and height are derived from the clamped corners, so they always match the
            // rectangle that RenderX and RenderX2 now describe.
            RenderWidth = Math.Abs(RenderX2.Value - RenderX.Value) + "mm";
            RenderHeight = Math.Abs(RenderY2.Value - RenderY.Value) + "mm";
            
            // Alignments 3 and 4 turn each typed line into a vertical column; 5 and 6 build a
            // per-character layout from the first line; any other value renders the text
            // unchanged.
            if (C1alignment == 3 ||  C1alignment == 4 ||  C1alignment == 5 ||  C1alignment == 6)
            {
                int tateB = 0;
                int yokoB;
                if (C1alignment != 5 || C1alignment != 6)
                {
                    // tateB ends up as the longest line length and yokoB as the line count, which
                    // sets the size of the character grid ch[line, position].
                    for (int p = 0; p < richTextBox1.Lines.Length; p++)
                    {
                        yokoB = richTextBox1.Lines[p].Length;
                        tateB = Math.Max(yokoB,tateB);    
                    }
                    yokoB = richTextBox1.Lines.Length;
                }
                else
                {
                    tateB = 1;
                    yokoB = richTextBox1.Lines[0].Length;
                }
                char[,] ch = new char[yokoB, tateB];
                if (C1alignment != 5 || C1alignment != 6)
                {
                    // Every cell is first filled with a full-width space, so shorter lines are
                    // padded and all columns have the same height.
                    for (int p = 0; p < richTextBox1.Lines.Length; p++)
                    {
                        for (int q = 0; q < tateB; q++)
                        {
                            ch[p, q] = System.Convert.ToChar("　");
                        }
                    }
                }
                else
                {
                    for (int q = 0; q < tateB; q++)
                    {
                        ch[0, q] = System.Convert.ToChar("　");
                    }
                }
                if (C1alignment != 5 || C1alignment != 6)
                {
                    // Each character comes from hanToZen of the line, read one position at a time
                    // up to the typed line's length.
                    for (int p = 0; p < richTextBox1.Lines.Length; p++)
                    {
                        for (int q = 0; q < richTextBox1.Lines[p].Length; q++)
                        {
                            ch[p, q] = System.Convert.ToChar(hanToZen(richTextBox1.Lines[p]).Substring(q,1));
                        }
                    }
                }
                else
                {
                    for (int q = 0; q < richTextBox1.Lines[0].Length; q++)
                        ch[0, q] = System.Convert.ToChar(hanToZen(richTextBox1.Lines[0]).Substring(q, 1));
                }
                if (C1alignment == 4)
                {
                    for (int p = 0; p < tateB; p++)
                    {
                        for (int q = richTextBox1.Lines.Length - 1; q > -1; q--)
                        {
                            if (q != 0)
                            {
                                tString = tString + ch[q, p];
                            }
                            else
                            {
                                tString = tString + ch[q, p] + "\r";
                            }
                        }

                    }
                    // alignmentflage:0 なし、　1 ふり　2 熟語 3 上詰　4 下詰
                    C1alignmentflag = 0;
                    RenText(tString);
                }
                else if (C1alignment == 3)
                {
                    for (int p = 0; p < tateB; p++)
                    {
                        for (int q = 0; q < richTextBox1.Lines.Length; q++)
                        {
                            if (q != richTextBox1.Lines.Length - 1)
                            {
                                tString = tString + ch[q, p];
                            }
                            else
                            {
                                tString = tString + ch[q, p] + "\r";
                            }
                        }

                    }
                    C1alignmentflag = 0;
                    RenText(tString);
                }   
                else  //均等割り付け　　簡易版
                {
                    // 第一行
                    ofRich1 = new char[richTextBox1.Lines[0].Length * 2];
                    // 第二行
                    ofRich2 = new char[richTextBox1.Lines[0].Length ];
                    // 一行目
                    for (int p = 0; p < richTextBox1.Lines[0].Length; p++)
                    {

                        // A character found in Zen1R is blanked to a full-width space here, and
                        // its partner from Zen2R is placed in ofRich2 at the same position
                        // instead.
                        ofRich1[2*p] = ch[0, p];
                        ofRich1[2 * p + 1] = '\r';
                        for (int j = 0; j < Zen1R.Length; j++)
                        {
                            if (ch[0, p] == Zen1R[j]) {ofRich1[2 * p] = '　';}
                        }
                    }
                    // 二行目
                    for (int p = 0; p < richTextBox1.Lines[0].Length; p++)
                    {

                        // ofRich2 has no row breaks. Each position is a full-width space unless
                        // the character matched Zen1R[j], in which case it becomes Zen2R[j]; Zen2R
                        // therefore needs at least as many entries as Zen1R.
                        ofRich2[p] = '　';
                        for (int j = 0; j < Zen1R.Length; j++)
                        {
                            if (ch[0, p] == Zen1R[j]) { ofRich2[p] = Zen2R[j]; }
                        }
                    }
                    // The two strings are rendered in turn with flags 1 and 2, and the flag is
                    // then reset to 0 so later RenText calls are unaffected.
                    C1alignmentflag = 1;
                    RenText(new string(ofRich1));
                    C1alignmentflag = 2;
                    RenText(new string(ofRich2));
                    C1alignmentflag = 0;
                }         
            }
            else
            {
                C1alignmentflag = 0;
                RenText(richTextBox1.Text);
            }

            // Generate rebuilds the pages and would move the view, so the scroll position is saved
            // first and restored afterwards.
            PointF p1;
            p1 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
            c1PrintDocument1.Generate();
            // 描画後、呼び出した頁に再移動
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = p1;
        }


        //////////////////////////////////////////////////
        ////////// <summary> 下絵イメージのファイル入力 </summary>
        //////////////////////////////////////////////////
        private void btnLoadImageFilter(object sender, System.EventArgs e)
        {
            // 下絵に、下絵フイルターを用いる
            bool pp=true;
            // The check box decides whether the loaded image goes through OutImage before it is
            // placed.
            if (checkBox1.Checked == true)
            {
                pp = true;
            }
            else
            {
                pp = false;
            }
            OpenFileDialog openFileDialog =new System.Windows.Forms.OpenFileDialog();
            openFileDialog.InitialDirectory = GdiPlusLib.Gdip.GetAppPath();
            openFileDialog.Filter = "Bitmap file (*.bmp)|*.bmp|TIFF file (*.tif)|*.tif|JPEG file (*.jpg)|*.jpg|PNG file (*.png)|*.png|GIF file (*.gif)|*.gif|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            // On cancel only the dialog is disposed and nothing is added.
            if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
               openFileDialog.Dispose();
            }
            else
            {
                C1.C1Preview.RenderImage img2 = new C1.C1Preview.RenderImage();
                string fileName = openFileDialog.FileName;
                openFileDialog.Dispose();
                // 下絵の仕様は、ファイル入力とクリップボード入力
                // 画像の入力
                //------------------------                //画像ファイルを開く
                Bitmap bmp = (Bitmap)System.Drawing.Image.FromFile(fileName);
                
                // The unfiltered bitmap is used directly by img2, so it is disposed only in the
                // filtered branch, where OutImage has produced a separate image.
                if(pp==false)
                {
                    img2.Image = bmp;
                    renderType = "画像全面　　　　";
                }
                else
                {
                    // 印刷向け画像フィルター
                    renderType= "画像フィルタ全面";
                    img2.Image = OutImage(bmp); 
                    bmp.Dispose();
                }
                img2.X ="0mm";
                img2.Y = "0mm";
                // The image is stretched to the full page size, which is converted with tomm;
                // BaseH and BaseW keep that size for later use.
                img2.Height = tomm(c1PrintDocument1.PageLayout.PageSettings.Height );
                img2.Width = tomm(c1PrintDocument1.PageLayout.PageSettings.Width);
                BaseH = img2.Height;
                BaseW = img2.Width;
                // 座標の設定
                RenderX = img2.X;
                RenderY = img2.Y;
                RenderHeight = img2.Height;
                RenderWidth = img2.Width;
                RenderX2 = RenderX.Value + tomm(RenderWidth.Value).Value + "mm";
                RenderY2 = RenderY.Value + tomm(RenderHeight.Value).Value + "mm";

                // The numeric boxes mirror the new X, Y, width and height.
                numericUpDown1.Value = (decimal)RenderX.Value;
                numericUpDown2.Value = (decimal)img2.Y.Value;
                numericUpDown3.Value = (decimal)BaseW.Value;
                numericUpDown4.Value = (decimal)BaseH.Value;

                //            どうする？
                DialogResult = MessageBox.Show("下絵ですか？", "下絵？", MessageBoxButtons.YesNo);
                // A watermark is not added to Body or listRender, so it never appears in the
                // delete list. A body image is added together with its list entry, which keeps the
                // two indexes in step.
                if (DialogResult == DialogResult.Yes)
                {
                    c1PrintDocument1.PageLayout.Watermark = img2;
                }
                else
                {
                    //　ドキュメント追加し、表示画面を最前頁に操作しグリッドは同じ列番号で頁を示す
                    c1PrintDocument1.Body.Children.Add(img2);
                    // リスト追加
                    RenderNumAdd(renderType);

                }

                PointF p1;
                p1 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
                c1PrintDocument1.Generate();
                // 描画後、呼び出した頁に再移動
                c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = p1;
            }
        }

        /////////////////////////////////////////
        ////////////<summary> 描画消去 </summary>
        /////////////////////////////////////////
        private void btnDeleteRend(object sender, System.EventArgs e)
        {
            // With no body objects there is nothing to pick, so FormList is not shown.
            if (c1PrintDocument1.Body.Children.Count == 0)
            {
                MessageBox.Show("消去出来るデータが有りません。");
            }
            else
            {
                FormList f2 = new FormList();
                f2.listRender = listRender;
                f2.btn1name = "該当データ消去";
                if (f2.ShowDialog(this) == DialogResult.Yes)
                {
                    // A returnValue of -1 closes the dialog without removing anything.
                    if (f2.returnValue == -1)
                    {
                        f2.Dispose();
                        return;
                    }
                    // Indexes are removed from the highest down, so earlier indexes stay valid
                    // while later ones are removed; this relies on returnList being in ascending
                    // order. The same index is removed from Body and from listRender.
                    for (int poi = f2.returnList.Count - 1; poi > -1; poi--)
                    {
                        c1PrintDocument1.Body.Children.RemoveAt(f2.returnList[poi]);
                        listRender.RemoveAt(f2.returnList[poi]);
                    }
                    // Reflow lays the document out again after the removals.
                    c1PrintDocument1.Reflow();
                    f2.Dispose();
                }
                else
                {
                    f2.Dispose();
                }
            }
        }
        /////////////////////////////////
        ////////////<summary> レンダリング情報のセーブ</summary>
        ////////////////////////////////
        private void btnRenderSave(object sender, System.EventArgs e)
        {
            // セーブする拡張子C1D 
            SaveFileDialog savefiledialog = new SaveFileDialog();
            savefiledialog.InitialDirectory = GdiPlusLib.Gdip.GetAppPath();
            savefiledialog.Filter = "C1D file (*.C1D) |*.C1D|All Files(*.*)|*.*";
            savefiledialog.Title = "手順セーブ";
            savefiledialog.FilterIndex = 1;
            savefiledialog.RestoreDirectory = true;

            if (savefiledialog.ShowDialog() == DialogResult.OK)
            {
                // The list file takes the chosen name with its last extension replaced. Example:
                // "layout.C1D" gives "layout.C1L"; a name with no '.' makes Substring throw.
                c1PrintDocument1.Save(savefiledialog.FileName);
                string fileName = savefiledialog.FileName;
                string listFileName = fileName.Substring(0, fileName.LastIndexOf(".")) + ".C1L";
		// writeのエンコーディングをデフォルトのUTF8から日本語に変更　手打ち
                StreamWriter sw = new StreamWriter(listFileName, false, System.Text.Encoding.GetEncoding(932));
                // One listRender entry is written per line, in Body order, so the loader can
                // rebuild the list by index.
                for (int i = 0; i <= listRender.Count - 1; i++)
                {
                    sw.WriteLine(listRender[i]);
                }
                sw.Close();
                MessageBox.Show("セーブしました。");
                numOfObjectL = c1PrintDocument1.Body.Children.Count; // 位置修正可能かの施策
                // プリンター設定もセーブする
                if (ps != null)
                {
                    // Printer settings are saved only when present. A serialization error is shown
                    // and then rethrown, and finally closes the stream either way.
                    FileStream fs = new FileStream(fileName.Substring(0, fileName.LastIndexOf(".")) + ".C1O", System.IO.FileMode.Create);
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    try
                    {
                        binaryFormatter.Serialize(fs, this.ps);
                    }
                    catch (System.Runtime.Serialization.SerializationException error)
                    {
                        MessageBox.Show("エラーが発生しました(prtSetWO)　　" + error.Message);
                        throw;
                    }
                    finally
                    {
                        fs.Close();
                    }
                }
                // プリンタdefault条件
                if (psr != null)
                {
                    // psr goes to a separate .C1W file in the same way, so either settings file
                    // can exist without the other.
                    FileStream fs = new FileStream(fileName.Substring(0, fileName.LastIndexOf(".")) + ".C1W", System.IO.FileMode.Create);
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    try
                    {
                        binaryFormatter.Serialize(fs, this.psr);
                    }
                    catch (System.Runtime.Serialization.SerializationException error)
                    {
                        MessageBox.Show("エラーが発生しました(prtSetWO)　　" + error.Message);
                        throw;
                    }
                    finally
                    {
                        fs.Close();
                    }
                }
            }

        }

        //////////////////////////////////
        ///////////<summary> ClearAll </summary>
        /////////////////////////////////
        private void btnClearAll(object sender, System.EventArgs e)
        {
            // The confirmation is asked only when there is something to clear.
            if(c1PrintDocument1.Body.Children.Count==0)
            {
                MessageBox.Show("消去できるデータは有りません。");
            }
            else
            {
                DialogResult dr = MessageBox.Show("データ全部消去しますか？","データ消去",MessageBoxButtons.YesNo);
                if(dr==DialogResult.No)
                {
                    return ;
                }
                int n = c1PrintDocument1.Body.Children.Count;
                // Clearing runs from the last index down, removing from Body and listRender
                // together; this assumes listRender has at least as many entries as Body.
                for (int j = n - 1; j >= 0; j--)
                {
                    c1PrintDocument1.Body.Children.RemoveAt(j);
                    listRender.RemoveAt(j);
                }
                c1PrintDocument1.Reflow();
            }
        }

        ////////////////////////////////
        ////////<summary> 描画内容３行文 </summary>
        ////////////////////////////////
        private string UnitToRenderNum(Unit inUnit)
        {
            string buf;
            // The value is written with three integer digits and one decimal. Example: 12.34 gives
            // "012.3mm".
            double re = inUnit.Value;
            buf = String.Format("{0:000.0}", re)+"mm";
            return buf;
        }

        /////////////////////////////////////
        /////<summary> 番号切り出し </summary>
        ////////////////////////////////
        private string toLeftString(string s, int count)
        {
            string appx;
            // count must not exceed the length of s, or Substring throws
            // ArgumentOutOfRangeException.
            appx = s.Substring(0, count); // 4:Page___, 6:No___
            return appx;
        }
        ///////////////////////////////////////
        /////<summary> レンダリング手順のロード </summary>
        ///////////////////////////////////////
        private void btnRenderLoad(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openfiledialog = new System.Windows.Forms.OpenFileDialog();
            openfiledialog.InitialDirectory = GdiPlusLib.Gdip.GetAppPath();
            openfiledialog.Filter = "C1D file (*.C1D) |*.C1D|All Files(*.*)|*.*";
            openfiledialog.Title = "手順ロード";
            openfiledialog.FilterIndex = 1;
            openfiledialog.RestoreDirectory = true;

            if (openfiledialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The list file is checked before anything is replaced, so a layout without it
                // leaves the current work as it is.
                string listFile = openfiledialog.FileName.Substring(0, openfiledialog.FileName.LastIndexOf(".")) + ".C1L";
                // The .C1L name is derived in the same way as when saving, by replacing the last
                // extension.
                if (!System.IO.File.Exists(listFile))
                {
                    MessageBox.Show(listFile + " が有りません。");
                    return;
                }
                // The body and the list are emptied before Load, so the loaded objects and the
                // list entries that follow line up from index 0.
                c1PrintDocument1.Body.Children.Clear();
                listRender.Clear();
                c1PrintDocument1.Load(openfiledialog.FileName);
                //--------------------------//
                // リストボックスリスト化
                //--------------------------//
                string fileName = openfiledialog.FileName;
                string listFileName = fileName.Substring(0, fileName.LastIndexOf(".")) + ".C1L";
		// reaserのエンコーディングをデフォルトのUTF8から日本語に変更　手打ち
                StreamReader sr = new StreamReader(listFileName,System.Text.Encoding.GetEncoding(932));
                // Lines are read until Peek reports the end of the file, one list entry per line,
                // with the same code page 932 used for saving.
                while (sr.Peek() > -1)
                {
                    listRender.Add(sr.ReadLine());
                }
                sr.Close();

                //////////--/////////------//////////-----/////////---
                // プリンタ情報をロードする、なければ生成しない。
                // 非シリアライズによる再生
                //----------------------------
                if (System.IO.File.Exists(fileName.Substring(0, fileName.LastIndexOf(".")) + ".C1O"))
                {
                    // Settings files are read only if they exist; otherwise ps and psr keep their
                    // current values. PrinterSettingsBinder is installed as the formatter's Binder
                    // before Deserialize.
                    System.IO.FileStream fsBIN = new FileStream(fileName.Substring(0, fileName.LastIndexOf(".")) + ".C1O", System.IO.FileMode.Open);
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    binaryFormatter.Binder = new PrinterSettingsBinder();
                    // ps is set to null before deserializing, so a failed read leaves it null when
                    // the error is rethrown.
                    ps = null;
                    try
                    {
                        ps = (System.Drawing.Printing.PrinterSettings)binaryFormatter.Deserialize(fsBIN);
                    }
                    catch (System.Runtime.Serialization.SerializationException error)
                    {
                        MessageBox.Show("エラーが発生しました(prtSetWO)　　" + error.Message);
                        throw;
                    }
                    finally
                    {
                        fsBIN.Close();
                    }
                }
                // プリンターデフォルト
                if (System.IO.File.Exists(fileName.Substring(0, fileName.LastIndexOf(".")) + ".C1W"))
                {
                    FileStream fsBIN = new FileStream(fileName.Substring(0, fileName.LastIndexOf(".")) + ".C1W", System.IO.FileMode.Open);
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    binaryFormatter.Binder = new PrinterSettingsBinder();
                    psr = null;
                    try
                    {
                        psr = (System.Drawing.Printing.PrinterSettings)binaryFormatter.Deserialize(fsBIN);
                    }
                    catch (System.Runtime.Serialization.SerializationException error)
                    {
                        MessageBox.Show("エラーが発生しました(prtSet)　　" + error.Message);
                        throw;
                    }
                    finally
                    {
                        fsBIN.Close();
                    }
                }


                // 範囲設定
                setPrinterMax();

                // ロード終了
                MessageBox.Show("ロードしました。");
                c1PrintDocument1.Reflow();
                // numOfObjectL is set to the loaded body count, just as after saving.
                numOfObjectL = c1PrintDocument1.Body.Children.Count;
            }
        }

        ////////////////////////////////////////
        //////////////***************/////////////
        ///<summary>　ビットマップ　イチキチ化　</summary>
        /////************* *************///////
        ////////////////////////////////////////
        private bool SetWB(ref System.Drawing.Bitmap bmp, double ikichi)        //画像を閾値でモノクロ化する
        {
            // ikichi is a fraction of full brightness. Example: 0.5 gives a threshold of 127 after
            // truncation.
            int Ikichi = (int)(ikichi * 255);     //閾値を255で割った値
            // 4byte 以上の場合対応24byteに変換

            if (bmp.PixelFormat == PixelFormat.Format32bppArgb)
            {
                // bmp is passed by ref because the 32-bit ARGB case replaces it with the converted
                // bitmap returned by Gdip.F32to24.
                bmp = Gdip.F32to24(bmp);
            }
            //24bitは対応
            if (bmp.PixelFormat != System.Drawing.Imaging.PixelFormat.Format24bppRgb)
            {
                // Only 24-bit RGB is processed; any other format returns false and leaves the
                // pixels untouched.
                return false;
            }
            int W = bmp.Width;   // 画像の横のサイズ
            int H = bmp.Height;   // 画像の縦のサイズ
            int idx;
            byte gray;   //その場所のグレースケール(白黒256階調での濃度)
            GdiPlusLib.BmpProc24 bmpr = new GdiPlusLib.BmpProc24(bmp);
            for (int y = 0; y < H; y++)
            {
                for (int x = 0; x < W; x++)
                {
                    idx = bmpr.IndexR(x, y);
                    // The weights 0.299, 0.587 and 0.114 (the standard luma weights) are applied
                    // to bytes idx, idx-1 and idx-2. This fits the 24bpp in-memory byte order
                    // blue, green, red, with red at idx.
                    gray = (byte)(bmpr[idx] * 0.299 + bmpr[idx - 1] * 0.587 + bmpr[idx - 2] * 0.114);
                    // Pixels brighter than the threshold turn white, and the rest are set to their
                    // gray level rather than black. Example: with a threshold of 127, gray 200
                    // becomes 255,255,255 and gray 80 becomes 80,80,80.
                    if (gray > Ikichi)
                    {
                        bmpr[idx] = bmpr[idx - 1] = bmpr[idx - 2] = 255;
                    }
                    else
                    {
                        bmpr[idx - 2] = bmpr[idx - 1] = bmpr[idx] = gray;
                    }
                }
            }
            // The pixel changes are made through bmpr, which is disposed here before returning
            // true.
            bmpr.Dispose();
            return true;
        }

        private byte setIkichi(byte s)
        {
            byte btmp = 255;
            // th is a fraction of 255. Example: with th 0.5 the cutoff is 127.5, so 128 becomes
            // 255 and 127 stays 127.
            if (s >= 255.0f * th)
            {
                btmp = 255;
            }
            else
            {
                btmp = s;
            }
            return btmp;
        }

        //////////////////////////////////
        //////<summary> Scanner用 </summary>
        //////////////////////////////////
        private void buttonScanner_Click(object sender, System.EventArgs e)
        {
            scanner scn = new scanner();
            scn.Show();
        }


        ///////////////////////////////
        ///////<summary> PRINT </summary>
        ///////////////////////////////
        private void btnPrint(object sender, System.EventArgs e)
        {
            // shift キー押し下げ
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                // With Shift held, the printer dialog only updates psr and nothing is printed.
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    // #### プリンター設定部分
                    printDialog1.PrinterSettings = this.psr;
                    if (printDialog1.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    psr = printDialog1.PrinterSettings;
                    return;
                }
            }
            // A document with no body objects is not printed, and no dialog is shown.
            if (c1PrintDocument1.Body.Children.Count == 0)
            {
                return;
            }
            // The overlay is cleared before printing, in the same way as before rendering text.
            c1PrintDocument1.PageLayout.Overlay = null;
            printDialog1.PrinterSettings = this.psr;
            if (printDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The settings confirmed in the dialog are kept in psr for the print call and for the
            // next dialog.
            psr = printDialog1.PrinterSettings;

            C1.C1Preview.OutputRange outputRange1;
            outputRange1 = new C1.C1Preview.OutputRange(1);
            c1PrintDocument1.Print(psr, outputRange1, true);
        }

        ///////////////////////
        ///<summary> DCスキャナー用 </summary>
        ////////////////////
        private void btnDigicame(object sender, EventArgs e)
        {
            // Opens FrmHosei as a modeless window; nothing from it is read here.
            OverlayPrintOnImage.FrmHosei frm = new OverlayPrintOnImage.FrmHosei();
            frm.Show();
        }

        private void text2_Click(object sender, System.EventArgs e)
        {
            // *****************************************************
            // 逆説的説明書き
            MessageBox.Show("この欄は変更出来ません");
        }

        private void text1_Click(object sender, System.EventArgs e)
        {
            // *****************************************************
            // 逆説的説明書き
            MessageBox.Show("この欄は変更出来ません");
        }
        ////////////////////////////////
        ///<summary>
        ///文字列の返値関数１
        ///</summary>
        /// （IME有）
        private string inputAnswer(string qest, string mes, string def, ImeMode ime)
        {
            // Cancel returns an empty string, so callers cannot tell a cancel from an empty
            // answer.
            string appx;
            inputDialog inDlg = new inputDialog();
            inDlg.imm = ime;
            inDlg.Text = mes;
            inDlg.labelstring = qest;
            inDlg.def = def;

            if (inDlg.ShowDialog(this) == DialogResult.OK)
            {
                appx = inDlg.answerstring;
            }
            else
            {
                appx = "";
            }
            inDlg.Dispose();
            return appx;
        }

        //////////////////////////////////////
        /////返値関数２
        private string inputAnswer(string qest, string mes, string def)
        {
            string appx;
            inputDialog inDlg = new inputDialog();
            // Same as the overload above, with the IME fixed to Off.
            inDlg.imm = System.Windows.Forms.ImeMode.Off;
            inDlg.Text = mes;
            inDlg.labelstring = qest;
            inDlg.def = def;

            if (inDlg.ShowDialog(this) == DialogResult.OK)
            {
                appx = inDlg.answerstring;
            }
            else
            {
                appx = "";
            }
            inDlg.Dispose();
            return appx;
        }

        ///////////////////////////////////////
        ////<summary> テキスト消去 </summary>
        /////////////////////////////////////
        private void btnRichBoxClear(object sender, System.EventArgs e)
        {
            richTextBox1.Clear();
        }

        //////////////////////////////////
        /////<summary> クリップボードから </summary>
        //////////////////////////////////
        private void btnFromClipPart(object sender, System.EventArgs e)
        {
            // The main form is hidden while formClip is shown modally, and shown again before the
            // clipboard is checked.
            this.Hide();
            formClip fcl = new formClip();
            fcl.ShowDialog();
            this.Show();
            // Without an image on the clipboard, nothing is added and the clipboard is left as it
            // is.
            if (!Clipboard.ContainsImage())
            {
                System.Windows.Forms.MessageBox.Show("ClipBoard にイメージデータが存在しません。");
                return;
            }
            RenderImage img2 = new RenderImage();
            //クリップボードからビットマップデータを取得し、Bitmap型に変換する。
            Bitmap bmp = (Bitmap)Clipboard.GetImage();
            ////////////////////////////////
            img2.Image = OutImage(bmp); 
            img2.X = RenderX;
            img2.Y = RenderY;
            img2.Height = RenderHeight;
            img2.Width = RenderWidth;
            //            どうする？
            DialogResult = MessageBox.Show("下絵ですか？", "下絵？", MessageBoxButtons.YesNo);
            // As with file images, a watermark gets no list entry, while a body image gets both a
            // Body child and a listRender entry.
            if (DialogResult == DialogResult.Yes)
            {
                c1PrintDocument1.PageLayout.Watermark = img2;
            }
            else
            {
                //　ドキュメント追加し、表示画面を最前頁に操作しグリッドは同じ列番号で頁を示す
                c1PrintDocument1.Body.Children.Add(img2);
                renderType = "画像フィルタ全面";
                // リスト追加
                RenderNumAdd(renderType);

            }

            PointF p1;
            p1 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;
            c1PrintDocument1.Generate();
            // 描画後、呼び出した頁に再移動
            c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = p1;
            // The source bitmap is disposed only after Generate has run, and the clipboard is
            // emptied so the same image is not picked up again.
            bmp.Dispose();
            Clipboard.Clear();
        }

        ////////////////////////////////
        //////<summary> 頁情報を拡張レンダオブジェクトよりのぞく</summary>
        ///////////////////////////////
        private int pagePos(int pageNumber)
        {
            int j = 0;
            // Page 0, and any page with no match, map to index 0. Otherwise the first listRender
            // entry containing "Page" plus a two-digit number is used. Example: page 3 searches
            // for "Page03".
            if (pageNumber == 0)
            {
                j = 0;
            }
            else
            {
                for (int i = 0; i < listRender.Count; i++)
                {
                    if (listRender[i].Contains("Page" + string.Format("{0:00}", pageNumber)))
                    {
                        j = i;
                        break;
                    }
                }
            }
            return j;
        }

        ///////////////////////////////
        ///<summary> 該当ページをプレビューの座標へ</summary>
        /////////////////////////////////
        private float previewPos(int p)
        {
            float pap;
            // Each page adds a fixed step to the offset. Example: p 1 gives -8, and p 3 gives -8 -
            // 2272 = -2280.
            pap = -8 - 1136 * (p - 1);
            return pap;
        }

        //************************************************************************
        //////////////////<summary> 格子データーを対介する </summary>
        ////////////////////////////////////////////////////////////////
        //////  グリッド ⇒ 変数代入　切り出し
        ///////<summary>  文字グリッド表記　⇒文字間隔 </summary>


        //// 文字間の関数 （描画）への転換マクロ容易
        //// 変数設定内容　⇒ 文字グリッド表記　
        //// charToGrid
        private string charToGrid()
        {
            string str;
            // The fields are joined with '_' in the order lineSpacing, charSpacing, charWidth.
            // Example: 120, "1mm" and 100 give "120_1mm_100". gridToChar and gridCharToText3 split
            // on '_', so no field may contain one.
            str = C1lineSpacing + "_" + (string)C1charSpacing + "_" + C1charWidth;
            return str;
        }

        //// 線の関係
        private string lineToGrid()
        {
            string str;
            // Builds width_R,G,B_dash_radius, with the dash style written through mesOfDashStyle.
            // gridToLine reads the same positions back.
            str = (string)C1lfWidth + "_" + System.Convert.ToString(C1lfColor.R) + "," + System.Convert.ToString(C1lfColor.G) + "," + System.Convert.ToString(C1lfColor.B)
                + "_" + mesOfDashStyle(C1lfDashStyle) + "_" + (string)C1Radius;
            return str;
        }
        //// 次の関係
        private void gridToLine(string jj)
        {
            string[] yy1, yy2;
            yy1 = jj.Split('_');
            M1lfWidth = yy1[0];
            yy2 = (yy1[1]).Split(',');
            // Only red, green and blue are stored, so the rebuilt color is always opaque, because
            // FromArgb with three values sets alpha to 255.
            M1lfColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(yy2[0]), System.Convert.ToInt32(yy2[1]), System.Convert.ToInt32(yy2[2]));
            // The dash text from the grid is turned back into a style with dashStylefromDash.
            M1lfDashStyle = dashStylefromDash(yy1[2]);
            M1Radius = yy1[3];

        }

        //// 次の関係
        private void gridToChar(string jj)
        {
            string[] yy;
            yy = jj.Split('_');
            // Fields 0 and 2 are converted with Convert.ToInt32, so they must be whole numbers or
            // a FormatException is thrown; field 1 stays text.
            M1lineSpacing = System.Convert.ToInt32(yy[0]);
            M1charSpacing = yy[1];
            M1charWidth = System.Convert.ToInt32(yy[2]);

        }

        //// リストボックスアイテム（線関係）の描画化
        private string gridLineToText3(string jj)
        {
            // An empty entry gives an empty display text instead of failing on the split.
            if (jj == "") { return ""; }
            string[] yy1, yy2;
            yy1 = jj.Split('_');
            yy2 = (yy1[1]).Split(',');
            // Example: "0.5mm_255,0,0_Solid_2mm" shows as "線幅:0.5mm 線色:255,0,0 線種:Solid 角半径:2mm".
            string str = "線幅:" + yy1[0] + " 線色:" + yy2[0] +
            "," + yy2[1] + "," + yy2[2] + " 線種:" + yy1[2] + " 角半径:" + yy1[3];
            return str;
        }
        //// リストボックスアイテム文字間関係の描画化
        private string gridCharToText3(string jj)
        {
            if (jj == "") { return ""; }
            string[] yy1;
            yy1 = jj.Split('_');
            // Example: "120_1mm_100" shows as "行間:120% 文字間:1mm 文字幅:100%".
            string str = "行間:" + yy1[0] + "% 文字間:" + yy1[1] +
                    " 文字幅:" + yy1[2] + "%";
            return str;
        }

        //////////////////////////////
        //////////////////// フォント系
        //////////// フォント必要項目：
        //////////// １ font名  文字列 => 文字列も同様 <= 文字列も同様
        //////////// 　　SizeをPointに変更する。
        //////////// ２：文字サイズ　　　　float　　　　　<= float
        //////////// ３：フォント色　int extend 6 (6桁)　<= メソッド　(Color_colorName
        //////////// ４：太字・斜体・下線・取消線の要　整数文字 => 文字列value　空白なし

        ////// 変数から表記グリッドへ
        private string fontToGrid()
        {
            string str;
            string bb,cc,dd,ee;
            // Each unset style is written as two spaces rather than left out, so the string always
            // has seven '_' fields and gridToFont can read them by position.
            if (C1fontBold == true)
            {
                bb = "BL";
            }
            else
            {
                bb = "  ";
            }
            if (C1fontItalic == true)
            {
                ee = "IT";
            }
            else
            {
                ee = "  ";
            }
            if (C1fontUnderline == true)
            {
                cc = "UL";
            }
            else
            {
                cc = "  ";
            }
            if (C1fontStrikeout == true)
            {
                dd = "SO";
            }
            else
            {
                dd = "  ";
            }

            // The field order is name_size_R,G,B_bold_italic_underline_strikeout. Example:
            // "Mincho_12_0,0,0_BL_  _UL_  " means bold and underlined. A font name containing '_'
            // would shift every later field.
            str = C1fontName + "_" + C1fontSize + "_" + System.Convert.ToString(C1fontColor.R) + "," + System.Convert.ToString(C1fontColor.G) + "," + System.Convert.ToString(C1fontColor.B)
                         + "_" + bb + "_" + ee + "_" + cc + "_" + dd;

            return str;
        }


        ////　グリッドデータを変数へ
        private void gridToFont(string jj)
        {
            string[] aa1, aa2;
            aa1 = jj.Split('_');
            M1fontName = aa1[0];
            // The size goes through Convert.ToSingle, which uses the current culture, in the same
            // way that fontToGrid wrote it.
            M1fontSize = System.Convert.ToSingle(aa1[1]);
            aa2 = (aa1[2]).Split(',');
            M1fontColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(aa2[0]), System.Convert.ToInt32(aa2[1]), System.Convert.ToInt32(aa2[2]));

            // Any text other than spaces in a style field counts as set, so only blank fields give
            // false.
            if (aa1[3].Trim() == "")
            {
                M1fontBold = false;
            }
            else
            {
                M1fontBold = true;
            }
            if (aa1[4].Trim() == "")
            {
                M1fontItalic = false;
            }
            else
            {
                M1fontItalic = true;
            }
            if (aa1[5].Trim() == "")
            {
                M1fontUnderline = false;
            }
            else
            {
                M1fontUnderline = true;
            }
            if (aa1[6].Trim() == "")
            {
                M1fontStrikeout = false;
            }
            else
            {
                M1fontStrikeout = true;
            }


        }


        /////////////////////////////////
        //////////////// Font情報をリストバーに出力
        private string gridFontToText3(string jj)
        {
            if (jj == "") { return ""; }
            string str;
            string[] cc;
            cc = jj.Split('_');
            // Shows name, size in points and the R,G,B text, with each style field passed to
            // toTrueFalse for display.
            str = cc[0] + " " + cc[1] + "Pt 色:" + cc[2] + " 太字:" +
                toTrueFalse(System.Convert.ToString(cc[3])) + " 斜体:" +
                toTrueFalse(System.Convert.ToString(cc[4])) + " 下線:" +
                toTrueFalse(System.Convert.ToString(cc[5])) + " 取消:" +
                toTrueFalse(System.Convert.ToString(cc[6]));

            return str;

        }
    }
}
