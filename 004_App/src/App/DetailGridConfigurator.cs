/*
 * Sets up a detail DataGridView to fill its width without generated columns, runs the two
 * GridHelper routines, then shows four named columns (six with the flag) with fixed weights,
 * positions and headers localized through Localizer from StringTable keys.
 */
using System.Windows.Forms;

namespace App
{
    internal class DetailGridConfigurator
    {
        /// <summary> 不具备光谱成分的配方</summary>
        internal static void ConfigureColumns(ref DataGridView grid, bool showExtraColumns = true)
        {
            //部分项不必装配
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.AutoGenerateColumns = false;
            GridHelper.HideEveryColumn(ref grid);
            GridHelper.MakeColumnsReadOnly(ref grid);

            // Columns are found by their resolved names, so the grid must already hold them; the
            // weights 15, 15, 10 and 10 share the width among these columns, e.g. the first gets
            // 15/50 = 30% without the extras.
            grid.Columns[StringTable.Resolve(2140)].Visible = true;
            grid.Columns[StringTable.Resolve(2140)].FillWeight = 15;
            grid.Columns[StringTable.Resolve(2140)].DisplayIndex = 1;
            grid.Columns[StringTable.Resolve(2140)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(2140), false);
            grid.Columns[StringTable.Resolve(3894)].Visible = true;
            grid.Columns[StringTable.Resolve(3894)].FillWeight = 15;
            grid.Columns[StringTable.Resolve(3894)].DisplayIndex = 2;
            grid.Columns[StringTable.Resolve(3894)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(3894), false);
            grid.Columns[StringTable.Resolve(29980)].Visible = true;
            grid.Columns[StringTable.Resolve(29980)].FillWeight = 10;
            grid.Columns[StringTable.Resolve(29980)].DisplayIndex = 3;
            // The header is looked up from a different StringTable entry than the column name,
            // unlike the two columns above.
            grid.Columns[StringTable.Resolve(29980)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(154141), false);
            grid.Columns[StringTable.Resolve(29962)].Visible = true;
            grid.Columns[StringTable.Resolve(29962)].FillWeight = 10;
            grid.Columns[StringTable.Resolve(29962)].DisplayIndex = 4;
            grid.Columns[StringTable.Resolve(29962)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(29962), false);
            // With the flag on, the total weight grows to 70, so the first column drops to 15/70 ≈
            // 21% and each added column gets 10/70 ≈ 14%.
            if (showExtraColumns)
            {
                grid.Columns[StringTable.Resolve(29947)].Visible = true;
                grid.Columns[StringTable.Resolve(29947)].FillWeight = 10;
                grid.Columns[StringTable.Resolve(29947)].DisplayIndex = 5;
                grid.Columns[StringTable.Resolve(29947)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(2905), false);
                grid.Columns[StringTable.Resolve(29938)].Visible = true;
                grid.Columns[StringTable.Resolve(29938)].FillWeight = 10;
                grid.Columns[StringTable.Resolve(29938)].DisplayIndex = 6;
                grid.Columns[StringTable.Resolve(29938)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(30939), false);
            }
            grid.ColumnHeadersHeight = 40;
        }
    }
}
