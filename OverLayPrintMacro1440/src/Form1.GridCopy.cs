/*
 * Event handlers that move the form's current macro settings into the selected row of the flex
 * grid, clear the grid, and show the selected cell's details. The selected row is the shared
 * cursor: copying fills it and then moves down one row.
 */
using System;
using System.Management;
using System.Windows.Forms;
using C1.C1Excel;
using C1.Win.C1Preview;
using Microsoft.Win32;
namespace OverLayPrintMacro1440 {
	public partial class Form1 : System.Windows.Forms.Form {
        void btnCopyToGrid(object sender, System.EventArgs e)
		{
			//マクロデータをグリッドにコピー
			DialogResult result = MessageBox.Show( Convert.ToString(flex.Row) + " 行目に座標、フォント等のデータを移します。", "確認", MessageBoxButtons.OKCancel);
			if ( result == DialogResult.Cancel) return;
			flex[flex.Row,3] = Convert.ToDecimal(RenderX.Value); flex[flex.Row,4] = Convert.ToDecimal(RenderY.Value);
			flex[flex.Row,5] = Convert.ToDecimal(RenderX2.Value);flex[flex.Row,6] = Convert.ToDecimal(RenderY2.Value);
			if (Convert.ToString(flex[flex.Row,1]) == "均等文字左" || Convert.ToString(flex[flex.Row,1]) == "均等文字右" ) {
			    // Stores the fill character in quotes followed by the count, so fill * with count
			    // 3 gives '*'3.
			    flex[flex.Row,2] = "'" + C1fillChar + "'" + Convert.ToString(C1numEvenText);
			} else if (Convert.ToString(flex[flex.Row,1]) == "チェックＭｋ") {
			    // C1checkmark picks one of five marks, counting from 1, so 2 gives レ. The point
			    // size follows after a comma.
			    flex[flex.Row,2] = ("xレo*○").Substring(C1checkmark-1,1) + "," + Convert.ToString(C1CheckPt);
			} else {
			    flex[flex.Row,2] = "";
			}
			flex[flex.Row,8] = fontToGrid(); flex[flex.Row,9] = lineToGrid();
			flex[flex.Row,10] = charToGrid();
			// Moving down one row lets repeated copies fill consecutive rows.
			flex.Row += 1;
		}
        void btnGridClear(object sender, System.EventArgs e)
		{
			//マクロデータをグリッドから消去
			DialogResult result = MessageBox.Show("マクロ消去しますか？", "マクロデータ消去", MessageBoxButtons.YesNo);
			if ( result == DialogResult.No ) return;
			// Clearing content also erases row 0's captions, so the next lines write them again.
			flex.Clear(C1.Win.C1FlexGrid.ClearFlags.Content);
			flex[0,1] = "タイプ"; flex[0,2] = "均等字数"; flex[0,3] = "左上X"; flex[0,4] = "左上Y"; flex[0,5] = "右下X"; flex[0,6] = "右下Y";
			flex[0,7] = "質問"; flex[0,8] = "フォント"; flex[0,9] = "線スタイル"; flex[0,10] = "行間字間字幅"; flex[0,11] = "内容";
		}

		void flex_RowColChange(object sender, System.EventArgs e)
		{
			// Only columns 7 to 10 update textBox3. Other columns leave its earlier text.
			switch ( flex.Col ) {
				case 7: textBox3.Text = Convert.ToString(flex[flex.Row,7]); break;
				case 8: textBox3.Text = gridFontToText3(Convert.ToString(flex[flex.Row,8])); break;
				case 9: textBox3.Text = gridLineToText3(Convert.ToString(flex[flex.Row,9])); break;
				case 10: textBox3.Text = gridCharToText3(Convert.ToString(flex[flex.Row,10])); break;
			}
			if ( flex.Row > 0 ) textBox4.Text = Convert.ToString(flex.Row) + " 行"; else textBox4.Text = "";
		}
	}
}
