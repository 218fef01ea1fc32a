/*
 * Shows only the 処方名 column of a grid, with a looked-up header and fill weight, after the helper
 * hides every column and before it fills widths.
 */
using System.Windows.Forms;

namespace App
{
	/// <summary>
	/// 処方ルール編集、処方ルール作成フォーム用メソッド集
	/// </summary>
	class GridLayout
	{
        public GridLayout()
		{
			
		}

		/// <summary>
		/// グリッド初期化
		/// </summary>
		internal static void ConfigureColumns(ref DataGridView grid)
		{
			GridHelper.HideEveryColumn(ref grid);

			// The grid must already hold a 処方名 column, or this line throws.
			grid.Columns["処方名"].Visible = true;
			grid.Columns["処方名"].HeaderText = Localizer.LookupTranslation("処方名", false);
			grid.Columns["処方名"].FillWeight = 50f;
			grid.Columns["処方名"].DisplayIndex = 1;

			GridHelper.FillColumnWidths(grid);
		}
	}
}
