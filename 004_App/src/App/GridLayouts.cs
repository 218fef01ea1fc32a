/*
 * Sets up a DataGridView in one of two layouts: a default one that shows seven named columns with
 * set widths and translated headers, and a prefixed one that shows two columns and rewrites one
 * column's cell text. Both methods follow the same steps: switch to fill sizing, turn off
 * automatic column generation, hide and lock columns through GridHelper, then show the wanted
 * columns by their GridNames keys. The columns must already exist before either call, and for the
 * prefixed layout the rows must too.
 */
using System.Windows.Forms;
using System.Data.SQLite;
using System.Net.Mail;

namespace App
{
    static class GridLayouts
    {
        static internal void ApplyDefaultGridLayout(ref DataGridView DGCanceling)
        {
            DGCanceling.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DGCanceling.AutoGenerateColumns = false;

            GridHelper.HideEveryColumn(ref DGCanceling);
            GridHelper.MakeColumnsReadOnly(ref DGCanceling);
            // Columns are looked up by name, and the string indexer returns null for an unknown
            // name, so a missing column throws NullReferenceException here. In Fill mode,
            // FillWeight is relative: the seven weights add up to 87, so this column gets 15/87,
            // about 17% of the width.
            DGCanceling.Columns[GridNames.PaintName].Visible = true;
            DGCanceling.Columns[GridNames.PaintName].FillWeight = 15;
            DGCanceling.Columns[GridNames.PaintName].DisplayIndex = 1;
            DGCanceling.Columns[GridNames.PaintName].HeaderText = Localizer.LookupTranslation(GridNames.PaintName, false);

            DGCanceling.Columns[GridNames.IndividualPaintName].Visible = true;
            DGCanceling.Columns[GridNames.IndividualPaintName].FillWeight = 15;
            DGCanceling.Columns[GridNames.IndividualPaintName].DisplayIndex = 2;
            DGCanceling.Columns[GridNames.IndividualPaintName].HeaderText = Localizer.LookupTranslation(GridNames.IndividualPaintName, false);

            DGCanceling.Columns[GridNames.CarGroup].Visible = true;
            DGCanceling.Columns[GridNames.CarGroup].FillWeight = 10;
            DGCanceling.Columns[GridNames.CarGroup].DisplayIndex = 3;
            DGCanceling.Columns[GridNames.CarGroup].HeaderText = Localizer.LookupTranslation(GridNames.CarGroup, false);

            DGCanceling.Columns[GridNames.PaintCode].Visible = true;
            DGCanceling.Columns[GridNames.PaintCode].FillWeight = 10;
            DGCanceling.Columns[GridNames.PaintCode].DisplayIndex = 4;
            DGCanceling.Columns[GridNames.PaintCode].HeaderText = Localizer.LookupTranslation(GridNames.PaintCode, false);

            DGCanceling.Columns[GridNames.RequestPacking].Visible = true;
            DGCanceling.Columns[GridNames.RequestPacking].FillWeight = 15;
            DGCanceling.Columns[GridNames.RequestPacking].DisplayIndex = 5;
            DGCanceling.Columns[GridNames.RequestPacking].HeaderText = Localizer.LookupTranslation(GridNames.RequestPacking, false);

            DGCanceling.Columns[GridNames.LoadJobPackingDefTitle].Visible = true;
            DGCanceling.Columns[GridNames.LoadJobPackingDefTitle].FillWeight = 10;
            DGCanceling.Columns[GridNames.LoadJobPackingDefTitle].DisplayIndex = 6;
            DGCanceling.Columns[GridNames.LoadJobPackingDefTitle].HeaderText = Localizer.LookupTranslation(GridNames.LoadJobPackingDefTitle, false);

            DGCanceling.Columns[GridNames.PackingDefName].Visible = true;
            DGCanceling.Columns[GridNames.PackingDefName].FillWeight = 12;
            DGCanceling.Columns[GridNames.PackingDefName].DisplayIndex = 6;
            DGCanceling.Columns[GridNames.PackingDefName].HeaderText = Localizer.LookupTranslation(GridNames.PackingDefName, false);

            // This fixed header height is set after the columns are shown, and it applies to this
            // layout only.
            DGCanceling.ColumnHeadersHeight = 40;
            
        }
        static internal void ApplyPrefixedGridLayout(ref DataGridView DGCanceling)
        {
            DGCanceling.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DGCanceling.AutoGenerateColumns = false;

            GridHelper.HideEveryColumn(ref DGCanceling);
            GridHelper.MakeColumnsReadOnly(ref DGCanceling);

            // Weights 80 and 20 add up to 100, so these two columns split the width 80% to 20%.
            DGCanceling.Columns[GridNames.NumberOfDeliveredPackages].Visible = true;
            DGCanceling.Columns[GridNames.NumberOfDeliveredPackages].FillWeight = 80;
            DGCanceling.Columns[GridNames.NumberOfDeliveredPackages].DisplayIndex = 1;
            DGCanceling.Columns[GridNames.NumberOfDeliveredPackages].HeaderText = "Выполнено";

            DGCanceling.Columns[GridNames.LoadJobPackingDefTitle].Visible = true;
            DGCanceling.Columns[GridNames.LoadJobPackingDefTitle].FillWeight = 20;
            DGCanceling.Columns[GridNames.LoadJobPackingDefTitle].DisplayIndex = 2;
            // The header text comes from the PackingDefName translation key, not from this
            // column's own key.
            DGCanceling.Columns[GridNames.LoadJobPackingDefTitle].HeaderText = Localizer.LookupTranslation(GridNames.PackingDefName, false);
            // This comes after the bulk read-only step, so it overrides whatever that step set for
            // this column.
            DGCanceling.Columns[GridNames.LoadJobPackingDefTitle].ReadOnly = false;

            // Only the rows already in the grid are rewritten. Each call adds the prefix again, so
            // a second call would double it.
            foreach (DataGridViewRow row in DGCanceling.Rows)
            {
                // The fixed literal and a space are put before the current value, and the joined
                // text goes to the translation lookup. For example, a value of 3 looks up the
                // literal followed by " 3". A null cell value makes ToString throw.
                row.Cells[GridNames.NumberOfDeliveredPackages].Value = Localizer.LookupTranslation("Выполнено " + row.Cells[GridNames.NumberOfDeliveredPackages].Value.ToString(), true);
            }

        }
    }
}
