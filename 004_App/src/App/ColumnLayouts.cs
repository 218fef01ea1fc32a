/*
 * Lays out the columns of a DataGridView for two uses: a four-column view keyed on a caller-chosen
 * column, or a bare view showing only "id". Both methods hide every column first and then turn on
 * only the ones they configure, so any column not named here stays hidden.
 */
using System.Windows.Forms;

namespace App {
  internal static class ColumnLayouts {

    /// <summary>
    /// Shows the key column, "description" and the accumulated column, in that display order. When
    /// the grid fills its width, the visible weights 15 + 55 + 15 = 85 give the description about
    /// 55/85, roughly 65% of the width.
    /// </summary>
    internal static void ConfigureKeyColumns(ref System.Windows.Forms.DataGridView grid, string keyColumn) {
      GridHelper.HideEveryColumn(ref grid);

      grid.Columns[keyColumn].Visible = true;
      grid.Columns[keyColumn].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(22578), false);
      grid.Columns[keyColumn].FillWeight = 15;
      grid.Columns[keyColumn].DisplayIndex = 0;

      grid.Columns["description"].Visible = true;
      grid.Columns["description"].HeaderText = Localizer.LookupTranslation("Описание", false);
      grid.Columns["description"].FillWeight = 55;
      grid.Columns["description"].DisplayIndex = 1;

      // The target column gets a header, weight and position but stays hidden, so it takes no
      // width until something else makes it visible.
      grid.Columns[MeasurementModel.TargetColumn].Visible = false;
      grid.Columns[MeasurementModel.TargetColumn].HeaderText = Localizer.LookupTranslation("Несь Тираж", false);
      grid.Columns[MeasurementModel.TargetColumn].FillWeight = 15;
      grid.Columns[MeasurementModel.TargetColumn].DisplayIndex = 2;
      grid.Columns[MeasurementModel.TargetColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

      grid.Columns[MeasurementModel.AccumulatedColumn].Visible = true;
      grid.Columns[MeasurementModel.AccumulatedColumn].HeaderText = Localizer.LookupTranslation("Время Тираж", false);
      grid.Columns[MeasurementModel.AccumulatedColumn].FillWeight = 15;
      grid.Columns[MeasurementModel.AccumulatedColumn].DisplayIndex = 3;
      grid.Columns[MeasurementModel.AccumulatedColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

      GridHelper.FillColumnWidths(grid);
    }

    /// <summary>
    /// Leaves "id" as the only visible column.
    /// </summary>
    internal static void ResetColumns(System.Windows.Forms.DataGridView grid) {
      GridHelper.HideEveryColumn(ref grid);
      GridHelper.FillColumnWidths(grid);
      grid.Columns["id"].Visible = true;
    }
  }
}
