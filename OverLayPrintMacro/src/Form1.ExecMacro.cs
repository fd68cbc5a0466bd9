/*
 * Handles the run button of a grid-driven overlay designer. It reads the selected grid row, treats
 * column 1 as the kind of element, and turns the row into a C1Preview renderer that is added to
 * the body of c1PrintDocument1. Text kinds first load font and colour from the row and then ask
 * for the text in a richDialog placed beside the form. Lines, rectangles and check marks ask a
 * yes/no question instead, and the clipboard image kind asks nothing. Each successful case
 * regenerates the document, keeps the preview's scroll position, and moves the grid to the next
 * row at column 3. The shared fields RenderX, RenderY, RenderX2, RenderY2, RenderWidth and
 * RenderHeight carry the row's geometry into the rendering helpers, and execFlag is set on entry
 * and cleared on every return path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;

namespace OverLayPrintMacro
{
	#region define
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs exactly one grid row per click. A blank required value or a cancelled dialog
		/// returns with the row unchanged, so it can be edited and run again. An OK with empty
		/// text, a No answer, or an empty clipboard in the image case advances past the row without
		/// drawing it.
		/// </summary>
		private void btnExecMacro(object sender, System.EventArgs e)
		{
			// ExecMacro button処理

			if(flex.Row < 1) flex.Row = 1;

			// 印刷用マクロの実行
			execFlag = true;
			
			// Column layout used by every case: 1 kind, 2 parameters, 3–6 start X, start Y, end X
			// and end Y in millimetres, 7 dialog question, 8 font, 9 line spec, 10 spacing. Kinds
			// with no drawing code, and unknown kinds, change nothing and leave the row where it
			// is.
			switch(Convert.ToString(flex[flex.Row,1]))
			{
					//
					// 区分＝文字列左
					//			開始Ｘ位置
					//			開始Ｙ位置
					//			終了Ｘ位置
					//			終了Ｙ位置
					//			マクロ              を使用する
					//			"リッチテキスト文字フォント,スタイル[,文字サイズ]"
					//          "文字色(RGB色指定)"

				case "文字列左":

					// Font (column 8) and colour (column 10) are required. They are applied
					// through gridToFont and gridToChar before start X is checked, so a row that
					// fails at column 3 has still changed the shared font and colour state.
					if(Convert.ToString(flex[flex.Row,8]) == "") { 
						execFlag = false;
						return;
					}
					gridToFont(Convert.ToString(flex[flex.Row,8]));	// 文字フォント関連を取得

					if(Convert.ToString(flex[flex.Row,10]) == "") {
						execFlag = false;
						return;
					}
					gridToChar(Convert.ToString(flex[flex.Row,10]));	// 文字色取得

					// Only start X is tested for blank; columns 4 to 6 are taken as they are.
					if(Convert.ToString(flex[flex.Row,3]).Trim() == "") { 
						execFlag = false;
						return;
					}

					// マクロ内容を取得
					
					RenderX = flex[flex.Row,3] + "mm";     // 開始Ｘ位置
					// Each cell becomes a length by appending "mm", so a cell holding 25 gives
					// "25mm". RenderX.Value below reads the number back for arithmetic.
					RenderY = flex[flex.Row,4] + "mm";     // 開始Ｙ位置
					RenderX2 = flex[flex.Row,5] + "mm";    // 終了Ｘ位置
					RenderY2 = flex[flex.Row,6] + "mm";    // 終了Ｙ位置

					// 表示ウィンドウをリフレッシュ
					PointF pt1 = new PointF();
					// Unlike the other cases, this one scrolls the preview to the new text instead
					// of keeping the current view. 3.78 is about the pixels per millimetre at 96
					// dpi (96 / 25.4). With start X 50 mm, the X scroll is (50 − 10) × −3.78 =
					// −151.2, an offset of 10 mm short of the start point.
					pt1.X = (((float)RenderX.Value - 10) * -3.78F) ;
					pt1.Y = (((float)RenderY.Value - 10) * -3.78F) ;
					// pt1 is written back again after Generate below, so the view ends at this
					// computed spot.
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pt1;

					//
					// 入力ダイヤログ
					//
					RenderWidth = Math.Abs(RenderX2.Value-RenderX.Value) + "mm";     // テキスト描画矩形
					// Width and height are absolute differences, so the end point may lie left of
					// or above the start: start X 80 and end X 20 still give "60mm".
					RenderHeight = Math.Abs(RenderY2.Value-RenderY.Value) + "mm";    // テキスト描画矩形

					// Every text case builds its own richDialog. LP receives the form's location
					// offset by 389 pixels across and 7 down.
					richDialog form2 = new richDialog();
					Point wp2 = new Point();
					wp2.X = this.Location.X + 389;
					wp2.Y = this.Location.Y + 7;
					form2.LP = wp2;

					form2.question = Convert.ToString(flex[flex.Row,7]);   // 設問内容を表示

					// richStyle is 0 in the three horizontal string cases, 1 in the vertical and
					// even-spacing cases, and 2 for rich text.
					form2.richStyle = 0;

					// Whitespace-only text counts as empty because of Trim.
					if(form2.ShowDialog(this) == DialogResult.OK) {
						if(form2.rtfMacroText.Trim() == "") {
							execFlag = false;
							flex.Row += 1;
							return;	// データ入力なし
						}
					} else {
						execFlag = false;
						return;	// キャンセル
					}

					// execStr keeps the entered text exactly as the dialog returned it, untrimmed.
					execStr = form2.rtfMacroText;

					// RenTextMacro is called only after every shared Render field, the font and
					// the colour are set for this row. The second argument is 0 here, 1 in 文字列中
					// and 2 in 文字列右; the rest of the call is the same.
					RenTextMacro(form2.rtfMacroText,0,0);	// ドキュメントボディにレンダラオブジェクトを追加

					// Generate rebuilds the document's pages so that the newly added renderer
					// shows in the preview.
					c1PrintDocument1.Generate();

					// 表示ウィンドウをリフレッシュ
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pt1;

					// 全スクリーンを再描画文字列の実行
					flex.Focus();

					// 最終部-----------------------------------------------------
					flex.Row += 1;    // 明細項目の移動

					// Column 3 is selected so that editing of the next row starts at its start X.
					flex.Col = 3;
					break;	// 表示処理終了

			//
			// 区分＝文字列中          開始Ｘ位置　レンダリング幅サイズ
			//			終了Ｙ位置      終了Ｙ位置
			//			マクロ          を使用する
			//			"リッチテキスト文字フォント,スタイル[,文字サイズ]"
			//          "文字色(RGB色指定)"
				case "文字列中":

					// 必須項目チエック

					if(Convert.ToString(flex[flex.Row,8]) == "") {
						execFlag = false;
						return;
					}
					gridToFont(Convert.ToString(flex[flex.Row,8]));	// 文字フォント関連を取得

					if(Convert.ToString(flex[flex.Row,10]) == "") {
						execFlag = false;
						return;
					}
					gridToChar(Convert.ToString(flex[flex.Row,10]));	// 文字色取得

					if(Convert.ToString(flex[flex.Row,3]).Trim() == "") {  
						execFlag = false;
						return;
					}

					// マクロ内容を取得
					RenderX = flex[flex.Row,3] + "mm";     // 開始Ｘ位置
					RenderY = flex[flex.Row,4] + "mm";     // 開始Ｙ位置
					RenderX2 = flex[flex.Row,5] + "mm";    // 終了Ｘ位置
					// From this case on, the current scroll position is saved and restored
					// unchanged, rather than computed from the start point as in 文字列左.
					RenderY2 = flex[flex.Row,6] + "mm";    // 終了Ｙ位置

					// 表示ウィンドウを退避
					PointF pt2 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

					//
					// 入力ダイヤログ
					//
					RenderWidth = Math.Abs(RenderX2.Value-RenderX.Value) + "mm";     // テキスト描画矩形
					RenderHeight = Math.Abs(RenderY2.Value-RenderY.Value) + "mm";    // テキスト描画矩形

					richDialog form3 = new richDialog();

					Point wp3 = new Point();
					wp3.X = this.Location.X + 389;
					wp3.Y = this.Location.Y + 7;
					form3.LP = wp3;

					form3.question = Convert.ToString(flex[flex.Row,7]);   // 設問内容を表示

					form3.richStyle = 0;

					if(form3.ShowDialog(this) == DialogResult.OK) {
						if(form3.rtfMacroText.Trim() == "") {
							execFlag = false;
							flex.Row += 1;
							return;	// データ入力なし
						}
					} else {
						execFlag = false;
						return;	// キャンセル
					}

					execStr = form3.rtfMacroText;

					// The second argument 1 is the only difference from the 文字列左 call.
					RenTextMacro(form3.rtfMacroText,1,0);	// ドキュメントボディにレンダラオブジェクトを追加

					c1PrintDocument1.Generate();

					// 表示ウィンドウをリフレッシュ
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pt2;

					// 全スクリーンを再描画文字列の実行
					flex.Focus();

					// 最終部-----------------------------------------------------
					flex.Row += 1;    // 明細項目の移動

					flex.Col = 3;
					break;	// 表示処理終了

			//
			// 区分＝縦一行          開始Ｘ位置
			//			開始Ｙ位置
			//			終了Ｘ位置
			//			終了Ｙ位置
			//			マクロ          を使用する
			//			"リッチテキスト文字フォント,スタイル[,文字サイズ]"
			//          "文字色(RGB色指定)"

				case "縦一行":

					// 必須項目チエック

					if(Convert.ToString(flex[flex.Row,8]) == "") {
						execFlag = false;
						return;
					}
					gridToFont(Convert.ToString(flex[flex.Row,8]));	// 文字フォント関連を取得

					if(Convert.ToString(flex[flex.Row,10]) == "") {
						execFlag = false;
						return;
					}
					gridToChar(Convert.ToString(flex[flex.Row,10]));	// 文字色取得

					if(Convert.ToString(flex[flex.Row,3]).Trim() == "") {  // 開始Ｘ位置
						execFlag = false;
						return;
					}

					// マクロ内容を取得
					RenderX = flex[flex.Row,3] + "mm";     // 開始Ｘ位置
					RenderY = flex[flex.Row,4] + "mm";     // 開始Ｙ位置
					RenderX2 = flex[flex.Row,5] + "mm";    // 終了Ｘ位置
					RenderY2 = flex[flex.Row,6] + "mm";    // 終了Ｙ位置

					// 表示ウィンドウを退避
					PointF pt3 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

					//
					// 入力ダイヤログ
					//
					RenderWidth = Math.Abs(RenderX2.Value-RenderX.Value) + "mm";     // テキスト描画矩形
					RenderHeight = Math.Abs(RenderY2.Value-RenderY.Value) + "mm";    // テキスト描画矩形

					richDialog form8 = new richDialog();

					Point wp8 = new Point();
					wp8.X = this.Location.X + 389;
					wp8.Y = this.Location.Y + 7;
					form8.LP = wp8;

					// The vertical cases turn the IME on for the dialog and use richStyle 1. They
					// do not assign execStr.
					form8.imm = ImeMode.On;
					form8.richStyle = 1;

					form8.question = Convert.ToString(flex[flex.Row,7]);   // 設問内容を表示

					if(form8.ShowDialog(this) == DialogResult.OK) {
						if(form8.rtfMacroText.Trim() == "") {
							execFlag = false;
							flex.Row += 1;
							return;	// データ入力なし
						}
					} else {
						execFlag = false;
						return;	// キャンセル
					}

					// The text is trimmed here, so leading and trailing spaces never reach the
					// vertical layout.
					string shoge15 = form8.rtfMacroText.Trim(); 
					int ni15 = shoge15.Length ;

					// zen15 has one row and one column per input character. The first loop fills
					// it with full-width spaces, and the second loop then overwrites every slot.
					char[,] zen15 = new char[1,ni15];

					int i15 = 0;

					while (i15 < ni15)
					{
						zen15[0,i15] = Convert.ToChar("　");
						i15 ++ ;
					}

					// 全角大文字のシーケンシャルデータを作成する

					i15 = 0;

					while (i15 < ni15)
					{
						// hanToZen is called on the whole string for each character, and the i-th
						// character of its result is taken. Its result must therefore be at least
						// as long as the trimmed input, or Substring throws.
						zen15[0,i15] = Convert.ToChar(hanToZen(shoge15).Substring(i15, 1));
						i15 ++ ;
					}


					// 半角大文字のシーケンシャルデータを作成する

					//--------------- 日本語レンダリングファイル出力部--------
					int i_Rich15;
					int iRich151;

					// ofRich1 holds two slots per character: the character, then '\r', so each
					// character sits on its own line. For a two-character input c0 c1 it becomes
					// c0 '\r' c1 '\r'.
					ofRich1 = new char[shoge15.Length * 2];
					ofRich2 = new char[shoge15.Length ];

					for(i_Rich15 = 0; i_Rich15 < shoge15.Length ; i_Rich15 ++ ) {
						ofRich1[2 * i_Rich15  ] = zen15[0,i_Rich15];
						ofRich1[2 * i_Rich15 +1] = '\r' ;


						// ○□を除去のため全角空白に変更

						for (iRich151 = 0; iRich151 < Zen1R.Length; iRich151++ ) {
							// Zen1R and Zen2R are parallel tables. A character found in Zen1R is
							// replaced with a full-width space in ofRich1, so those characters are
							// left out of the first layer.
							if(zen15[0,i_Rich15] == Zen1R[iRich151]) {
								ofRich1[2 * i_Rich15  ] = '　';
							}
						}
					}

					// ofRich2 is the opposite layer. Every position is a full-width space except
					// characters matching Zen1R, which take the Zen2R entry at the same index, and
					// it has no '\r' separators.
					for(i_Rich15 = 0; i_Rich15 < shoge15.Length ; i_Rich15 ++ ) {
						ofRich2[i_Rich15] = '　';

						// ○□を除去のため半角空白に変更

						for (iRich151 = 0; iRich151 < Zen1R.Length; iRich151++ ) {
							if(zen15[0,i_Rich15] == Zen1R[iRich151]) {
								// Zen2R is indexed with Zen1R's index, so it needs at least as
								// many entries as Zen1R.
								ofRich2[i_Rich15] = Zen2R[iRich151];
							}
						}
					}

					// Both layers are drawn over the same shared geometry. The third argument, 1
					// for the character layer and 3 for the replacement layer, is what tells the
					// two calls apart; the second argument 5 becomes 6 in 縦一行下揃.
					RenTextMacro(new string(ofRich1),5,1);	// ドキュメントボディにレンダラオブジェクトを追加　横1列

					RenTextMacro(new string(ofRich2),5,3);	// ドキュメントボディにレンダラオブジェクトを追加　横1列

					//--------------- 日本語レンダリングファイル出力部--------

					c1PrintDocument1.Generate();

					// 表示ウィンドウをリフレッシュ
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pt3;

					// 全スクリーンを再描画文字列の実行
					flex.Focus();

					// 最終部-----------------------------------------------------
					flex.Row += 1;    // 明細項目の移動

					flex.Col = 3;
					
					// C1alignment is reset to 0 after both vertical calls, so its value does not
					// carry into the next row.
					C1alignment = 0;


					break;	// 表示処理終了

			//
			// 区分＝縦一行下揃      開始Ｘ位置
			//			開始Ｙ位置
			//			終了Ｘ位置
			//			終了Ｙ位置
			//			レンダリング矩形
			//			マクロ          を使用する
			//			"リッチテキスト文字フォント,スタイル[,文字サイズ]"
			//          "文字色(RGB色指定)"

				case "縦一行下揃":

					// 必須項目チエック

					if(Convert.ToString(flex[flex.Row,8]) == "") {
						execFlag = false;
						return;
					}
					gridToFont(Convert.ToString(flex[flex.Row,8]));	// 文字フォント関連を取得

					if(Convert.ToString(flex[flex.Row,10]) == "") {
						execFlag = false;
						return;
					}
					gridToChar(Convert.ToString(flex[flex.Row,10]));	// 文字色取得

					if(Convert.ToString(flex[flex.Row,3]).Trim() == "") {  // 開始Ｘ位置
						execFlag = false;
						return;
					}

					// マクロ内容を取得
					RenderX = flex[flex.Row,3] + "mm";     // 開始Ｘ位置
					RenderY = flex[flex.Row,4] + "mm";     // 開始Ｙ位置
					RenderX2 = flex[flex.Row,5] + "mm";    // 終了Ｘ位置
					RenderY2 = flex[flex.Row,6] + "mm";    // 終了Ｙ位置

					// 表示ウィンドウを退避
					PointF pt4 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

					//
					// 入力ダイヤログ
					//
					RenderWidth = Math.Abs(RenderX2.Value-RenderX.Value) + "mm";     // テキスト描画矩形
					RenderHeight = Math.Abs(RenderY2.Value-RenderY.Value) + "mm";    // テキスト描画矩形

					richDialog form14 = new richDialog();

					Point wp14 = new Point();
					wp14.X = this.Location.X + 389;
					wp14.Y = this.Location.Y + 7;
					form14.LP = wp14;

					form14.imm = ImeMode.On;
					form14.richStyle = 1;

					form14.question = Convert.ToString(flex[flex.Row,7]);   // 設問内容を表示

					if(form14.ShowDialog(this) == DialogResult.OK) {
						if(form14.rtfMacroText.Trim() == "") {
							execFlag = false;
							flex.Row += 1;
							return;	// データ入力なし
						}
					} else {
						execFlag = false;
						return;	// キャンセル
					}

					// Same two-layer construction as in 縦一行. Only the second RenTextMacro argument
					// differs, 6 instead of 5.
					string shoge14 = form14.rtfMacroText.Trim(); 
					int ni14 = shoge14.Length ;

					char[,] zen14 = new char[1,ni14];

					int i14 = 0;

					while (i14 < ni14)
					{
						zen14[0,i14] = Convert.ToChar("　");
						i14 ++ ;
					}


					// 全角大文字のシーケンシャルデータを作成する

					i14 = 0;

					while (i14 < ni14)
					{
						zen14[0,i14] = Convert.ToChar(hanToZen(shoge14).Substring(i14, 1));
						i14 ++ ;
					}


					// 半角大文字のシーケンシャルデータを作成する

					//--------------- 日本語レンダリングファイル出力部--------
					int i_Rich14;
					int iRich141;

					ofRich1 = new char[shoge14.Length * 2];
					ofRich2 = new char[shoge14.Length ];

					for(i_Rich14 = 0; i_Rich14 < shoge14.Length ; i_Rich14 ++ ) {
						ofRich1[2 * i_Rich14  ] = zen14[0,i_Rich14];
						ofRich1[2 * i_Rich14 +1] = '\r' ;


						// ○□を除去のため全角空白に変更

						for (iRich141 = 0; iRich141 < Zen1R.Length; iRich141++ ) {
							if(zen14[0,i_Rich14] == Zen1R[iRich141]) {
								ofRich1[2 * i_Rich14  ] = '　';
							}
						}
					}

					for(i_Rich14 = 0; i_Rich14 < shoge14.Length ; i_Rich14 ++ ) {
						ofRich2[i_Rich14] = '　';

						// ○□を除去のため半角空白に変更

						for (iRich141 = 0; iRich141 < Zen1R.Length; iRich141++ ) {
							if(zen14[0,i_Rich14] == Zen1R[iRich141]) {
								ofRich2[i_Rich14] = Zen2R[iRich141];
							}
						}
					}

					RenTextMacro(new string(ofRich1),6,1);	// ドキュメントボディにレンダラオブジェクトを追加　横1列

					RenTextMacro(new string(ofRich2),6,3);	// ドキュメントボディにレンダラオブジェクトを追加　横1列

					//--------------- 日本語レンダリングファイル出力部--------

					c1PrintDocument1.Generate();

					// 表示ウィンドウをリフレッシュ
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pt4;

					// 全スクリーンを再描画文字列の実行
					flex.Focus();

					// 最終部-----------------------------------------------------
					flex.Row += 1;    // 明細項目の移動

					flex.Col = 3;
					
					C1alignment = 0;
					break;	// 表示処理終了

			//
			// 区分＝文字列右         開始Ｘ位置　レンダリング幅サイズ
			//			終了Ｙ位置      終了Ｙ位置
			//			マクロ          を使用する
			//			"リッチテキスト文字フォント,スタイル[,文字サイズ]"
			//          "文字色(RGB色指定)"
				case "文字列右":

					// 必須項目チエック

					if(Convert.ToString(flex[flex.Row,8]) == "") {
						execFlag = false;
						return;
					}
					gridToFont(Convert.ToString(flex[flex.Row,8]));	// 文字フォント関連を取得

					if(Convert.ToString(flex[flex.Row,10]) == "") {
						execFlag = false;
						return;
					}
					gridToChar(Convert.ToString(flex[flex.Row,10]));	// 文字色取得

					if(Convert.ToString(flex[flex.Row,3]).Trim() == "") {
						execFlag = false;
						return;
					}

					// マクロ内容を取得
					RenderX = flex[flex.Row,3] + "mm";     // 開始Ｘ位置
					RenderY = flex[flex.Row,4] + "mm";     // 開始Ｙ位置
					RenderX2 = flex[flex.Row,5] + "mm";    // 終了Ｘ位置
					RenderY2 = flex[flex.Row,6] + "mm";    // 終了Ｙ位置

					// 表示ウィンドウを退避
					PointF pt5 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

					//
					// 入力ダイヤログ
					//
					RenderWidth = Math.Abs(RenderX2.Value-RenderX.Value) + "mm";     // テキスト描画矩形
					RenderHeight = Math.Abs(RenderY2.Value-RenderY.Value) + "mm";    // テキスト描画矩形

					richDialog form4 = new richDialog();

					Point wp4 = new Point();
					wp4.X = this.Location.X + 389;
					wp4.Y = this.Location.Y + 7;
					form4.LP = wp4;

					form4.question = Convert.ToString(flex[flex.Row,7]);   // 設問内容を表示

					form4.richStyle = 0;

					// Only this case sets the form's own richTextBox1 to ImeMode.NoControl before
					// the dialog, and it leaves the dialog's imm unset.
					richTextBox1.ImeMode = ImeMode.NoControl;

					if(form4.ShowDialog(this) == DialogResult.OK) {
						if(form4.rtfMacroText.Trim() == "") {
							execFlag = false;
							flex.Row += 1;
							return;	// データ入力なし
						}
					} else {
						execFlag = false;
						return;	// キャンセル
					}

					execStr = form4.rtfMacroText;

					// The second argument 2 is the only difference from the other horizontal
					// calls.
					RenTextMacro(form4.rtfMacroText,2,0);	// ドキュメントボディにレンダラオブジェクトを追加

					c1PrintDocument1.Generate();

					// 表示ウィンドウをリフレッシュ
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pt5;

					// 全スクリーンを再描画文字列の実行
					flex.Focus();

					// 最終部-----------------------------------------------------
					flex.Row += 1;    // 明細項目の移動

					flex.Col = 3;
					break;	// 表示処理終了

			//
			// 区分＝均等文字左          開始Ｘ位置　レンダリング幅サイズ
			//			                開始Ｙ位置
			//			終了Ｙ位置      終了Ｙ位置
			//			補間ﾃｷｽﾄ        を使用する
			//			"リッチテキスト文字フォント,スタイル,文字サイズ"
			//          "文字色(RGB色指定)"

				case "均等文字左":

					// 必須項目チエック

					if(Convert.ToString(flex[flex.Row,8]) == "") {
						execFlag = false;
						return;
					}

					gridToFont(Convert.ToString(flex[flex.Row,8]));	// 文字フォント関連を取得

					if(Convert.ToString(flex[flex.Row,10]) == "") {
						execFlag = false;
						return;
					}

					gridToChar(Convert.ToString(flex[flex.Row,10]));	// 文字色取得

					if(Convert.ToString(flex[flex.Row,3]).Trim() == "") {
						execFlag = false;
						return;
					}
			
					// マクロ内容を取得
					if(Convert.ToString(flex[flex.Row,2]).Trim() == "") {
						execFlag = false;
						return;
					}

					string str_EvenMacro = Convert.ToString(flex[flex.Row,2]).Trim(); 

					//均等割付補間ﾞﾃｷｽト

					char[] delimiter = new char[]{Convert.ToChar("'")}; 
					// 引数を空の配列にすると空白文字が
					// 区切り文字になる。
					
					string [] words = str_EvenMacro.Split(delimiter); 

					// Column 2 is split on apostrophes, e.g. "x'*'10": part 1 is the fill
					// character and part 2 the width. With fewer than three parts the row is not run.
					if(words.Length < 3 || words[2] == "" || words[1] == "") {
						execFlag = false;
						return;
					}

					// The fill part must be exactly one character, because Convert.ToChar on a
					// string below throws unless its length is 1.
					M1fillChar = words[1];
					// Convert.ToByte limits the width to 0–255 and throws for text that is not a
					// whole number in that range. A width of 0 gives an empty string after the
					// Substring below.
					M1numEvenText = Convert.ToByte(words[2]);

					// 入力ダイヤログ
					richDialog form5 = new richDialog();
					form5.question = Convert.ToString(flex[flex.Row,7]);   // 設問内容を表示

					form5.richStyle = 1;

					Point wp5 = new Point();
					wp5.X = this.Location.X + 389;
					wp5.Y = this.Location.Y + 7;
					form5.LP = wp5;

					// The IME is switched off when the fill is a space, '*', '-' or '_', and on
					// for any other fill character.
					if(M1fillChar == " " || M1fillChar == "*" || M1fillChar == "-" || M1fillChar == "_"){
						form5.imm = ImeMode.Off;
					} else {
						form5.imm = ImeMode.On;
					}
					
					if(form5.ShowDialog(this) == DialogResult.OK) {
						if(form5.rtfMacroText.Trim() == "") {
							execFlag = false;
							flex.Row += 1;
							return;	// データ入力なし
						}
					} else {
						execFlag = false;
						return;	// キャンセル
					}

					string M1input = form5.rtfMacroText.Trim() ; 

					// RichText記憶域に不可シロ文字â 空白文字に変更する
					//
					// この余白シロIDで後続マクロときに RichText記憶域の　
					// ○□を空白文字に置き換える処理を行います。
					//

					M1input = M1input.PadRight(M1numEvenText,Convert.ToChar(M1fillChar));

					// PadRight and then Substring make the text exactly M1numEvenText long. With
					// "abc", fill '*' and width 5 it becomes "abc**"; a seven-character input
					// keeps only its first five characters.
					M1input = M1input.Substring(0,M1numEvenText);

					// マクロ内容を取得
					execStr = form5.rtfMacroText;

					// Here the geometry is read only after the dialog, unlike in the text cases.
					// execStr keeps the untrimmed dialog text, while the padded M1input is what
					// gets drawn.
					RenderX = flex[flex.Row,3] + "mm";     // 開始Ｘ位置
					RenderY = flex[flex.Row,4] + "mm";     // 開始Ｙ位置
					RenderX2 = flex[flex.Row,5] + "mm";    // 終了Ｘ位置
					RenderY2 = flex[flex.Row,6] + "mm";    // 終了Ｙ位置

					//
					// 入力ダイヤログ
					//
					RenderWidth = Math.Abs(RenderX2.Value-RenderX.Value) + "mm";     // テキスト描画矩形
					RenderHeight = Math.Abs(RenderY2.Value-RenderY.Value) + "mm";    // テキスト描画矩形

					// RenEvenTextMacro gets the padded text. The scroll position is saved after
					// this call but still before Generate.
					RenEvenTextMacro(M1input);

					// 表示ウィンドウを退避
					PointF pt6 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

					c1PrintDocument1.Generate();

					// 表示ウィンドウをリフレッシュ
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pt6;

					// 全スクリーンを再描画文字列の実行
					flex.Focus();

					// 最終部-----------------------------------------------------
					flex.Row += 1;    // 明細項目の移動

					flex.Col = 3;
					break;	// 表示処理終了

			//
			// 区分＝均等文字右          開始Ｘ位置　レンダリング幅サイズ
			//			                開始Ｙ位置
			//			終了Ｙ位置      終了Ｙ位置
			//			パラメータ      を使用する
			//			"リッチテキスト文字フォント,スタイル,文字サイズ"
			//          "文字色(RGB色指定)"


				case "均等文字右":

					// 必須項目チエック

					if(Convert.ToString(flex[flex.Row,8]) == "") {
						execFlag = false;
						return;
					}
					gridToFont(Convert.ToString(flex[flex.Row,8]));	// 文字フォント関連を取得


					if(Convert.ToString(flex[flex.Row,10]) == "") {
						execFlag = false;
						return;
					}
					gridToChar(Convert.ToString(flex[flex.Row,10]));	// 文字色取得

					if(Convert.ToString(flex[flex.Row,3]).Trim() == "") {
						execFlag = false;
						return;
					}

					// マクロ内容を取得
					if(Convert.ToString(flex[flex.Row,2]).Trim() == "") {
						execFlag = false;
						return;
					}

					// str_EvenMacro, delimiter and words are declared in the 均等文字左 section. Switch
					// sections share one scope, so here they are only reassigned, and removing
					// those declarations would stop this section compiling.
					str_EvenMacro = Convert.ToString(flex[flex.Row,2]).Trim(); 

					//均等割付補間ﾞﾃｷｽト

					delimiter = new char[]{Convert.ToChar("'")}; 
					// 引数を空の配列にすると空白文字が
					// 区切り文字になる。
					
					words = str_EvenMacro.Split(delimiter); 

					if(words.Length < 3 || words[2] == "" || words[1] == "") {
						execFlag = false;
						return;
					}

					M1fillChar = words[1];

					M1numEvenText = Convert.ToByte(words[2]);

					// 入力ダイヤログ
					richDialog form6 = new richDialog();
					
					form6.question = Convert.ToString(flex[flex.Row,7]);   // 設問内容を表示

					form6.richStyle = 1;

					Point wp6 = new Point();
					wp6.X = this.Location.X + 389;
					wp6.Y = this.Location.Y + 7;
					form6.LP = wp6;

					if(M1fillChar == " " || M1fillChar == "*" || M1fillChar == "-" || M1fillChar == "_"){
						form6.imm = ImeMode.Off;
					} else {
						form6.imm = ImeMode.On;
					}

					if(form6.ShowDialog(this) == DialogResult.OK) {
						if(form6.rtfMacroText.Trim() == "") {
							execFlag = false;
							flex.Row += 1;
							return;	// データ入力なし
						} 
					} else {
						execFlag = false;
						return;	// キャンセル
					}

					string M2input = form6.rtfMacroText.Trim() ;

					// RichText記憶域に不可シロ文字â 空白文字に変更する
					//
					// この余白シロIDで後続マクロときに RichText記憶域の　
					// ○□を空白文字に置き換える処理を行います。
					//

					M2input = M2input.PadLeft(M1numEvenText, Convert.ToChar(M1fillChar));

					// PadLeft puts the fill in front, so "abc" with fill '*' and width 5 becomes
					// "**abc". Substring(0, n) keeps the first n characters, so an input longer
					// than the width loses its end, not its start.
					M2input= M2input.Substring(0,M1numEvenText);

					// マクロ内容を取得
					execStr = form6.rtfMacroText;

					RenderX = flex[flex.Row,3] + "mm";     // 開始Ｘ位置
					RenderY = flex[flex.Row,4] + "mm";     // 開始Ｙ位置
					RenderX2 = flex[flex.Row,5] + "mm";    // 終了Ｘ位置
					RenderY2 = flex[flex.Row,6] + "mm";    // 終了Ｙ位置

					//
					// 入力ダイヤログ
					//
					RenderWidth = Math.Abs(RenderX2.Value-RenderX.Value) + "mm";     // テキスト描画矩形
					RenderHeight = Math.Abs(RenderY2.Value-RenderY.Value) + "mm";    // テキスト描画矩形

					RenEvenTextMacro(M2input);

					// 表示ウィンドウを退避
					PointF pt7 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

					c1PrintDocument1.Generate();

					// 表示ウィンドウをリフレッシュ
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pt7;

					// 全スクリーンを再描画文字列の実行
					flex.Focus();

					// 最終部-----------------------------------------------------
					flex.Row += 1;    // 明細項目の移動

					flex.Col = 3;
					break;	// 表示処理終了

			//
			// 区分＝レンダラ記述         開始Ｘ位置
			//			                開始Ｙ位置
			//			終了Ｙ位置      終了Ｙ位置
			//			パラメータ      を使用する
			//			           "リッチテキスト文字フォント"
			//          "文字色(RGB色指定)"

				case "リッチテキスト":
					// 必須項目チエック
					if(Convert.ToString(flex[flex.Row,3]).Trim() == "") {
						execFlag = false;
						return;
					}

					// Only start X is required here. No font, colour or parameter column is read,
					// and RenRichText receives the dialog text as it is.
					RenderX = flex[flex.Row,3] + "mm";     // 開始Ｘ位置
					RenderY = flex[flex.Row,4] + "mm";     // 開始Ｙ位置
					RenderX2 = flex[flex.Row,5] + "mm";    // 終了Ｘ位置
					RenderY2 = flex[flex.Row,6] + "mm";    // 終了Ｙ位置

					//
					// 入力ダイヤログ
					//
					RenderWidth = Math.Abs(RenderX2.Value-RenderX.Value) + "mm";     // テキスト描画矩形
					RenderHeight = Math.Abs(RenderY2.Value-RenderY.Value) + "mm";    // テキスト描画矩形

					richDialog form7 = new richDialog();

					Point wp7 = new Point();
					wp7.X = this.Location.X + 389;
					wp7.Y = this.Location.Y + 7;
					form7.LP = wp7;
                     
					// C1Japanese decides whether the dialog starts with the IME on or off.
					if(C1Japanese)form7.imm = ImeMode.On;
					else form7.imm = ImeMode.Off;

					form7.question = Convert.ToString(flex[flex.Row,7]);   // 設問内容を表示

					form7.richStyle = 2;

					if(form7.ShowDialog(this) == DialogResult.OK) {
						if(form7.rtfMacroText.Trim() == "") {
							execFlag = false;
							flex.Row += 1;
							return;	// データ入力なし
						}
					} else {
						execFlag = false;
						return;	// キャンセル
					}

					execStr = form7.rtfMacroText;

					RenRichText(form7.rtfMacroText);

					// 表示ウィンドウを退避
					PointF pt8 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

					c1PrintDocument1.Generate();

					// 表示ウィンドウをリフレッシュ
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pt8;

					// 全スクリーンを再描画文字列の実行
					flex.Focus();

					// 最終部-----------------------------------------------------
					flex.Row += 1;    // 明細項目の移動

					flex.Col = 3;
					break;	// 表示処理終了

			//
			// 区分＝クリップ画像          開始Ｘ位置
			//			                開始Ｙ位置
			//			終了Ｙ位置      終了Ｙ位置
			//			画像フィルタ範囲 イメージ成形

				case "クリップ画像":
					// ClipBoard に画像が存在するか確認
					
					if(Clipboard.ContainsImage() == false) {
						// A missing image shows a message and advances past the row, unlike blank
						// fields, which leave the row selected.
						MessageBox.Show("ClipBoard にイメージデータが存在しません。"); 
                        execFlag = false;
						flex.Row += 1;    // 明細項目の移動
						return;
					}

					// 必須項目チエック
					if(Convert.ToString(flex[flex.Row,3]).Trim() == "") {
						execFlag = false;
						return;
					}

					RenderX = flex[flex.Row,3] + "mm";     // 開始Ｘ位置
					RenderY = flex[flex.Row,4] + "mm";     // 開始Ｙ位置
					RenderX2 = flex[flex.Row,5] + "mm";    // 終了Ｘ位置
					RenderY2 = flex[flex.Row,6] + "mm";    // 終了Ｙ位置

					RenderWidth = Math.Abs(RenderX2.Value-RenderX.Value) + "mm";     // テキスト描画矩形
					RenderHeight = Math.Abs(RenderY2.Value-RenderY.Value) + "mm";    // テキスト描画矩形
					

					// マクロ内容を取得
					var ri = new C1.C1Preview.RenderImage();

					// The clipboard image is cast to Bitmap and passed through OutImage before it
					// is placed. ri gets the row's start point and the absolute width and height
					// computed above.
					Bitmap bmp =(Bitmap ) Clipboard.GetImage();

					ri.Image = OutImage(bmp);

					ri.X = RenderX;
					ri.Y = RenderY;
					ri.Height = RenderHeight;
					ri.Width = RenderWidth;

					c1PrintDocument1.Body.Children.Add(ri);

					// The image, check mark, line and rectangle cases each call RenderNumAdd with
					// their own label right after adding their renderer to the body.
					renderType = "画像フィルタ範囲";

					RenderNumAdd(renderType);

					// 表示ウィンドウを退避
					PointF pt9 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

					c1PrintDocument1.Generate();

					// 表示ウィンドウをリフレッシュ
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pt9;

					// 全スクリーンを再描画文字列の実行
					flex.Focus();

					// 最終部-----------------------------------------------------
					flex.Row += 1;    // 明細項目の移動

					flex.Col = 3;
					break;	// 表示処理終了
							
				case "チェックＭｋ":

					DialogResult dr12;

					// No advances past the row; Yes goes on to draw the mark.
					dr12 = MessageBox.Show(Convert.ToString(flex[flex.Row,7]), "チェックマーク" , MessageBoxButtons.YesNo);

					if(dr12 == DialogResult.No) {
						execFlag = false;
						flex.Row += 1;
						return;
					}

					// Check marks use a fixed 10 mm square from the start point, and columns 5 and
					// 6 are ignored. For example, start (30, 40) gives end (40, 50).
					RenderX = flex[flex.Row,3] + "mm";     // 開始Ｘ位置
					RenderY = flex[flex.Row,4] + "mm";     // 開始Ｙ位置
					RenderX2 = (RenderX.Value + 10) + "mm";    // 終了Ｘ位置
					RenderY2 = (RenderY.Value + 10) + "mm";    // 終了Ｙ位置

					RenderWidth = "10mm";    // テキスト描画矩形
					RenderHeight = "10mm";    // テキスト描画矩形

					var ri1 = new C1.C1Preview.RenderText();

					// チェック形式を抜き出す---非エラー処理

					try {
						// The first character of column 2 is looked up in "xレo*○" and shifted by
						// one, so the marks map to 1–5. An empty column 2 makes Substring throw, and
						// the catch returns with the row unchanged.
						M1checkmark = "xレo*○".IndexOf(Convert.ToString(flex[flex.Row,2]).Substring(0,1)) + 1;
					} catch {
						execFlag = false;
						return;
					}

					// フォント記号を取得
					//'Wingdings 2，14,34,34

					// マクロ内容を取得
					string checkStr = Convert.ToString(flex[flex.Row,2]);

					char[] delimiter2 = new char[]{','};

					// Column 2 is also split on commas, and field 1 is the point size, e.g.
					// "x,14". A character not in the list (0) or no size leaves the row unchanged.
					string [] words2 = checkStr.Split(delimiter2); 
					if(M1checkmark == 0 || words2.Length < 2) {
						execFlag = false;
						return;
					}

					// フォント記号種類確定

					float M1perpoint = Convert.ToSingle(words2[1]);

					// words2[1] must parse as a number for Convert.ToSingle above. Marks 1 and 2
					// set a bold Wingdings 2 Font object on the style. Marks 3 to 5 set only the
					// size and bold flag, so the font family is not set here.
					switch(M1checkmark) {
						case 1:

						var font1 = new System.Drawing.Font("Wingdings 2", M1perpoint, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1))) ;
						ri1.Style.Font = font1;

						ri1.Text = "O";	 // ○
							break;

						case 2:

							var font2 = new System.Drawing.Font("Wingdings 2", M1perpoint, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1))) ;
							ri1.Style.Font = font2;

							ri1.Text = "P";	 // レ
							break;

						case 3:

							var font3 = new System.Drawing.Font("MS ゴシック", M1perpoint, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1))) ;

							ri1.Style.FontSize =M1perpoint;
							ri1.Style.FontBold = true ;
							ri1.Text = "o";	 // ｏ
							break;

						case 4:

							var font4 = new System.Drawing.Font("MS ゴシック", M1perpoint, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1))) ;

							ri1.Style.FontSize =M1perpoint;
							ri1.Style.FontBold = true ;

							ri1.Text = "*";	 // ＊
							break;
							
						case 5:

							var font5 = new System.Drawing.Font("MS ゴシック", M1perpoint, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1))) ;

							ri1.Style.FontSize =M1perpoint;
							ri1.Style.FontBold = true ;

							ri1.Text = "O";	 // Ｏ
							break;
					}

					// The renderer takes the 10 mm square fixed above, whatever point size was
					// chosen.
					ri1.X = RenderX;
					ri1.Y = RenderY;
					ri1.Width = RenderWidth;
					ri1.Height = RenderHeight;

					c1PrintDocument1.Body.Children.Add(ri1);

					// The label is picked from the same mark number as the font switch, so the two
					// switches must stay in step when marks are added.
					switch(M1checkmark) {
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
							renderType = "チェック　　　O";
							break;
					}

					RenderNumAdd(renderType);

					// 表示ウィンドウを退避
					PointF pt12 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

					c1PrintDocument1.Generate();

					// 表示ウィンドウをリフレッシュ
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pt12;

					// 全スクリーンを再描画文字列の実行
					flex.Focus();

					// 最終部-----------------------------------------------------

					flex.Row += 1;    // 明細項目の移動

					flex.Col = 3;
					break;	// 表示処理終了

			//
			// 区分＝直線					直線描画のみをする
			//			開始Ｘ位置
			//			開始Ｙ位置
			//			終了Ｘ位置
			//			終了Ｙ位置

				case "直線":
					
					// マクロ内容を取得
					if(Convert.ToString(flex[flex.Row,9]) == "") {
						execFlag = false;
						return;
					}

					// Column 9 is handed to gridToLine before the LineDef below reads M1lfWidth,
					// M1lfColor and M1lfDashStyle, so this order must be kept.
					gridToLine(Convert.ToString(flex[flex.Row,9]));

					if(Convert.ToString(flex[flex.Row,3]).Trim() == "") { // 開始Ｘ位置
						execFlag = false;
						return;
					}

					RenderX = flex[flex.Row,3] + "mm";     // 開始Ｘ位置
					RenderY = flex[flex.Row,4] + "mm";     // 開始Ｙ位置
					RenderX2 = flex[flex.Row,5] + "mm";    // 終了Ｘ位置
					RenderY2 = flex[flex.Row,6] + "mm";    // 終了Ｙ位置

					RenderWidth = Math.Abs(RenderX2.Value-RenderX.Value) + "mm";     // テキスト描画矩形
					RenderHeight = Math.Abs(RenderY2.Value-RenderY.Value) + "mm";    // テキスト描画矩形

					DialogResult dr10;

					// The confirmation comes after the geometry is read but before anything is
					// added; No advances without drawing.
					dr10 = MessageBox.Show(Convert.ToString(flex[flex.Row,7]), "直線" , MessageBoxButtons.YesNo);

					if(dr10 == DialogResult.No) {
						execFlag = false;
						flex.Row += 1;
						return;
					}

					////////////////////////////////////////////

					var ldef = new C1.C1Preview.LineDef( M1lfWidth , M1lfColor , M1lfDashStyle);

					// RenderLine takes both end points directly, so the line may slope.
					// RenderWidth and RenderHeight play no part here.
					var rl = new C1.C1Preview.RenderLine(RenderX, RenderY, RenderX2, RenderY2, ldef);

					c1PrintDocument1.Body.Children.Add(rl);

					renderType = "直線　　　　　　";

					RenderNumAdd(renderType);

					// 表示ウィンドウを退避
					PointF pt10 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

					c1PrintDocument1.Generate();

					// 表示ウィンドウをリフレッシュ
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pt10;

					// 全スクリーンを再描画文字列の実行
					flex.Focus();

					// 最終部-----------------------------------------------------

					flex.Row += 1;    // 明細項目の移動

					flex.Col = 3;
					break;	// 表示処理終了

			//
			// 区分＝矩形					ＢＯＸ描画をする
			//			開始Ｘ位置
			//			開始Ｙ位置
			//			終了Ｘ位置
			//			終了Ｙ位置
			//          パラメータ			線の太さ、線色、線種

				case "矩形":
					
					// マクロ内容を取得
					if(Convert.ToString(flex[flex.Row,9]) == "") {
						execFlag = false;
						return;
					}

					// As for 直線, column 9 goes through gridToLine first, because the LineDef and
					// the M1Radius test below read the line fields after it.
					gridToLine(Convert.ToString(flex[flex.Row,9]));

					if(Convert.ToString(flex[flex.Row,3]).Trim() == "") { // 開始Ｘ位置
						execFlag = false;
						return;
					}

					RenderX = flex[flex.Row,3] + "mm";     // 開始Ｘ位置
					RenderY = flex[flex.Row,4] + "mm";     // 開始Ｙ位置
					RenderX2 = flex[flex.Row,5] + "mm";    // 終了Ｘ位置
					RenderY2 = flex[flex.Row,6] + "mm";    // 終了Ｙ位置

					RenderWidth = Math.Abs(RenderX2.Value-RenderX.Value) + "mm";     // テキスト描画矩形
					RenderHeight = Math.Abs(RenderY2.Value-RenderY.Value) + "mm";    // テキスト描画矩形

					DialogResult dr11;

					dr11 = MessageBox.Show(Convert.ToString(flex[flex.Row,7]), "矩形" , MessageBoxButtons.YesNo);

					if(dr11 == DialogResult.No) {
						execFlag = false;
						flex.Row += 1;
						return;
					}

					////////////////////////////////////////////

					var ldef6 = new C1.C1Preview.LineDef( M1lfWidth , M1lfColor , M1lfDashStyle);

					// M1Radius must equal "0mm" exactly for square corners. Any other value, such
					// as "3mm", gives a RenderRoundRectangle with that value as both ellipse width
					// and height.
					if(M1Radius == "0mm") {
						var rs = new C1.C1Preview.RenderRectangle();

						rs.X = RenderX;
						rs.Y = RenderY;
						rs.Width = RenderWidth;
						rs.Height = RenderHeight;
						rs.Style.ShapeLine = ldef6;

						// A transparent fill leaves only the outline, so content under the box
						// stays visible.
						rs.Style.ShapeFillColor = System.Drawing.Color.Transparent; // 塗潰しは無し
					
						c1PrintDocument1.Body.Children.Add(rs);

						renderType = "矩形　　　　　　";

						RenderNumAdd(renderType);

					} else {
						var rs = new C1.C1Preview.RenderRoundRectangle();

						rs.X = RenderX;
						rs.Y = RenderY;
						rs.Width = RenderWidth;
						rs.Height = RenderHeight;
						rs.Style.ShapeLine = ldef6;
						rs.Style.ShapeFillColor = System.Drawing.Color.Transparent; // 塗潰しは無し

						rs.RoundRectangle.EllipseHeight = M1Radius;
						rs.RoundRectangle.EllipseWidth = M1Radius;

						c1PrintDocument1.Body.Children.Add(rs);

						renderType = "角丸矩形　　　　";

						RenderNumAdd(renderType);
					}


					// 表示ウィンドウを退避
					PointF pt11 = c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition;

					c1PrintDocument1.Generate();

					// 表示ウィンドウをリフレッシュ
					c1PrintPreviewControl1.PreviewPane.PreviewScrollPosition = pt11;

					// 全スクリーンを再描画文字列の実行
					flex.Focus();

					// 最終部-----------------------------------------------------

					flex.Row += 1;    // 明細項目の移動

					flex.Col = 3;
					break;	// 表示処理終了

			//
			// 区分＝ExcelImage	
			//			開始Ｘ位置
			//			開始Ｙ位置
			//			終了Ｘ位置
			//			終了Ｙ位置
			//          パラメータ			 Excel シート and Range
				case "ExcelImage":

					break;

			//
			// 区分＝Excelセル値出力	
			//			開始Ｘ位置					NULLを使用する
			//			開始Ｙ位置					NULLを使用する
			//			終了Ｘ位置					NULLを使用する
			//			終了Ｙ位置					NULLを使用する
			//          32KB の半角123文字以内は編集エリア			 Excel シート and Range文字列の
				case "Excelレンジ":

					break;

			//
				default:
					break;

			} // end of case

			// Every case that breaks out of the switch ends here, including ExcelImage, Excelレンジ
			// and unknown kinds. execFlag is cleared and focus moves to button33, after the
			// drawing cases have already focused the grid.
			this.execFlag = false;
			button33.Focus();

		}// end of method
	}// end of class.
	#endregion
}// end of namespace
