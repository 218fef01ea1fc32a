/*
 * Configures the detail form's grid for printer records and switches the form between that grid
 * and an alternative panel. InitializeGrid inserts the "IMAGE" and "NUM" columns, and PopulateGrid
 * then looks them up by name, so InitializeGrid has to run on the grid before PopulateGrid.
 * PopulateGrid binds the table and can append search notes to matching rows' "Description" cells.
 * It then hides every column and re-enables a fixed set, adding condition or color and toner
 * columns depending on its flags. HighlightRows tints rows by the value of one column, and
 * ShouldShowExtraColumn decides whether the color block appears.
 */
using System;
using System.Windows.Forms;

namespace App {
  internal static class DataGridHelper {
    /// <summary>
    /// Holds the grid last passed to InitializeGrid, which later calls to that method overwrite.
    /// </summary>
    private static System.Windows.Forms.DataGridView mainGrid;
    internal const string ColorDisplayControlName = "DigitalColorDisplay";
    internal const string AlternativeDescriptionColumn = "alternative_description";

    internal static bool IsLoaded = false;

    /// <summary>
    /// The grid and PanelRoot are toggled as a pair, so exactly one of them is visible after either
    /// Show method runs.
    /// </summary>
    internal static void ShowGrid() {
      WindowManager.detailForm.DetailGrid.Visible = true;
      WindowManager.detailForm.PanelRoot.Visible = false;
      WindowManager.detailForm.DetailGrid.SendToBack();
      bool bb = WindowManager.detailForm.Focus();
    }

    internal static void ShowAlternativeView() {
      WindowManager.detailForm.DetailGrid.Visible = false;
      WindowManager.detailForm.PanelRoot.Visible = true;
      WindowManager.detailForm.PanelRoot.SendToBack();
      bool bb = WindowManager.detailForm.Focus();
    }

    /// <summary>Загрузить DataSource в DataGridView</summary>
    /// <param name="table">ref - То, что загружается</param>
    /// <param name="grid">ref - Куда загружается</param>
    internal static void BindTable(ref System.Data.DataTable table, ref System.Windows.Forms.DataGridView grid) {
      if (table != null) {
        grid.DataSource = table;
      }
    }

    /// <summary>Добавить в DataGridView столбцы изображения и условий</summary>
    /// <param name="grid">ref "DataGridView"</param>
    internal static void InitializeGrid(ref System.Windows.Forms.DataGridView grid) {

      // Both columns are inserted at fixed indexes, so the image column ends up first and the
      // condition column second, ahead of any data-bound columns.
      mainGrid = grid;

      //Добавление столбцов
      var imageColumn = new System.Windows.Forms.DataGridViewImageColumn();
      imageColumn.Name = "IMAGE";
      imageColumn.HeaderText = "";
      imageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      mainGrid.Columns.Insert(0, imageColumn);
      imageColumn.Width = 130;
      // Setting NullValue to null makes rows without an image show an empty cell instead of the
      // image column's default placeholder picture.
      mainGrid.Columns[0].DefaultCellStyle.NullValue = null;

      var conditionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      conditionColumn.CellTemplate = new System.Windows.Forms.DataGridViewTextBoxCell();
      conditionColumn.Name = "NUM";
      // Binding through DataPropertyName lets this column pick up a "NUM" field from the bound
      // table when one exists.
      conditionColumn.DataPropertyName = "NUM";
      conditionColumn.HeaderText = "Условия:";
      mainGrid.Columns.Insert(1, conditionColumn);
      conditionColumn.Width = 70;
    }

    /// <summary>Заполнение DataGridView и настройка его столбцов</summary>
    /// <param name="grid">ref DataGridView</param>
    /// <param name="table">DataTable - Источник данных</param>
    /// <param name="showConditions">bool - Показать условия - false</param>
    internal static void PopulateGrid(ref System.Windows.Forms.DataGridView grid, System.Data.DataTable table, bool showConditions = false, string searchText = "", string filter = "") {

      // Rows are edited after binding, so the changes to the bound DataTable reach the grid's
      // rows.
      grid.DataSource = table;
      if (!string.IsNullOrEmpty(searchText)) {
        if (table.Columns.Contains(StringTable.Resolve(3499))) {
          for (int i = 0; i < table.Rows.Count; i++) {
            var row = table.Rows[i];
            string title = row[StringTable.Resolve(3499)].ToString().Trim();
            // The match is case-sensitive. Each row whose trimmed title contains the search text
            // gets a new line appended to its Description, giving the "При поиске" note, a quote
            // mark and the title.
            if (title.IndexOf(searchText) > -1) {
              var target = row;
              target["Description"] = target["Description"]?.ToString() + Environment.NewLine +
                    Localizer.LookupTranslation("При поиске ", false) + "\"" + title;
            }
            // The loop stops once 50 rows have been examined (i = 49 gives 50 % 50 == 0), so rows
            // past the fiftieth are never annotated.
            if ((i + 1) % 50 == 0) break;
          }
        }
      }

      grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      // With auto-generation off from here on, later changes to DataSource will not add columns by
      // themselves.
      grid.AutoGenerateColumns = false;

      // Every column starts hidden and read-only, so only the columns switched on below are shown,
      // and all of them are read-only except the one unlocked in the conditions block.
      GridHelper.HideEveryColumn(ref grid);
      GridHelper.MakeColumnsReadOnly(ref grid);
      grid.RowTemplate.Height = 40;

      grid.Columns["IMAGE"].Visible = true;
      grid.Columns["IMAGE"].FillWeight = 15;
      grid.Columns["IMAGE"].DisplayIndex = 0;

      grid.ColumnHeadersDefaultCellStyle.BackColor = ResourceCache.GetColor("#B3B3B3");

      grid.Columns[StringTable.Resolve(1249)].Visible = true;
      grid.Columns[StringTable.Resolve(1249)].HeaderText = Localizer.LookupTranslation("Имя принтера", false);
      grid.Columns[StringTable.Resolve(1249)].FillWeight = 10;
      grid.Columns[StringTable.Resolve(1249)].DisplayIndex = 1;

      grid.Columns["model"].Visible = true;
      grid.Columns["model"].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(22578), false);
      grid.Columns["model"].FillWeight = 7;
      grid.Columns["model"].DisplayIndex = 2;

      grid.Columns["Description"].Visible = true;
      grid.Columns["Description"].HeaderText = Localizer.LookupTranslation("Описание", false);
      grid.Columns["Description"].FillWeight = 22;
      grid.Columns["Description"].DisplayIndex = 3;

      grid.Columns["Name"].Visible = true;
      grid.Columns["Name"].HeaderText = Localizer.LookupTranslation("Пользователь", false);
      grid.Columns["Name"].FillWeight = 5;
      grid.Columns["Name"].DisplayIndex = 5;

      grid.Columns["CreateDateTime"].Visible = true;
      grid.Columns["CreateDateTime"].HeaderText = Localizer.LookupTranslation("Дата создания", false);
      grid.Columns["CreateDateTime"].FillWeight = 9;
      grid.Columns["CreateDateTime"].DisplayIndex = 7;
      // In conditions mode the creation date gets a weight of 10 instead of 9. The "NUM" column
      // inserted by InitializeGrid and an image column are shown at positions 8 and 9, and that
      // image column is the only one made editable.
      if (showConditions) {
        grid.Columns["CreateDateTime"].FillWeight = 10;
        grid.Columns["NUM"].Visible = true;
        grid.Columns["NUM"].HeaderText = Localizer.LookupTranslation("Условие", false);
        grid.Columns["NUM"].FillWeight = 10;
        grid.Columns["NUM"].DisplayIndex = 8;
        grid.Columns[StringTable.Resolve(18679)].Visible = true;
        grid.Columns[StringTable.Resolve(18679)].HeaderText = Localizer.LookupTranslation("Изображение", false);
        grid.Columns[StringTable.Resolve(18679)].FillWeight = 15;
        grid.Columns[StringTable.Resolve(18679)].DisplayIndex = 9;
        grid.Columns[StringTable.Resolve(18679)].ReadOnly = false;
      }

      // The color and consumable columns appear whenever ShouldShowExtraColumn returns false. With
      // showConditions true that is always the case, so in conditions mode they are shown together
      // with the condition columns.
      if (!ShouldShowExtraColumn(showConditions, AppState.IsNotTrialFile(), filter, false)) {
        grid.Columns["color"].Visible = true;
        grid.Columns["color"].HeaderText = Localizer.LookupTranslation("Стандартный цвет", false);
        grid.Columns["color"].FillWeight = 6;
        grid.Columns["color"].DisplayIndex = 4;
        grid.Columns[StringTable.Resolve(1258)].Visible = true;
        grid.Columns[StringTable.Resolve(1258)].HeaderText = Localizer.LookupTranslation("Расходник принтера", false);
        grid.Columns[StringTable.Resolve(1258)].FillWeight = 8;
        grid.Columns[StringTable.Resolve(1258)].DisplayIndex = 6;
        // The toner columns are optional and take consecutive display positions starting at 9. If
        // all three exist they get 9, 10 and 11, and if the first one is missing the other two get
        // 9 and 10.
        int i = 9;
        if (grid.Columns.Contains("yello_cmyk")) {
          grid.Columns["yello_cmyk"].Visible = true;
          grid.Columns["yello_cmyk"].HeaderText = Localizer.LookupTranslation("% тонера желтый", false);
          grid.Columns["yello_cmyk"].FillWeight = 10;
          grid.Columns["yello_cmyk"].DisplayIndex = i++;
        }
        if (grid.Columns.Contains("megenta_cmyk")) {
          grid.Columns["megenta_cmyk"].Visible = true;
          grid.Columns["megenta_cmyk"].HeaderText = Localizer.LookupTranslation("% тонера пурпурный", false);
          grid.Columns["megenta_cmyk"].FillWeight = 10;
          grid.Columns["megenta_cmyk"].DisplayIndex = i++;
        }
        if (grid.Columns.Contains(StringTable.Resolve(73552))) {
          grid.Columns[StringTable.Resolve(73552)].Visible = true;
          grid.Columns[StringTable.Resolve(73552)].HeaderText = Localizer.LookupTranslation("% тонера голубой", false);
          grid.Columns[StringTable.Resolve(73552)].FillWeight = 6;
          grid.Columns[StringTable.Resolve(73552)].DisplayIndex = i++;
        }
      }
    }

    internal static void HighlightRows(ref System.Windows.Forms.DataGridView grid) {
      //Закрашивание строк в блок
      if (grid.Rows.Count < 20) {
        for (int i = 0; i < grid.Rows.Count; i++) {
          // "Не задан" must match exactly, while the other two values are compared in lower case.
          // Matching rows get the background color (205, 248, 255).
          if (grid.Rows[i].Cells[StringTable.Resolve(73552)].Value.ToString() == "Не задан" ||
              (grid.Rows[i].Cells[StringTable.Resolve(73552)].Value.ToString().ToLower() == "ик защита" ||
              grid.Rows[i].Cells[StringTable.Resolve(73552)].Value.ToString().ToLower() == "-")) {
            var style = grid.Rows[i].DefaultCellStyle;
            style.BackColor = System.Drawing.Color.FromArgb(205, 248, 255);
            grid.Rows[i].DefaultCellStyle.ApplyStyle(style);
          }
        }
      }
    }

    /// <summary>
    /// Returns true only when conditions are off, the full version flag is set, the filter is blank
    /// after trimming and suppress is false. For example, (false, true, "  ", false) gives true,
    /// while (false, true, "x", false) or (true, true, "", false) gives false.
    /// </summary>
    internal static bool ShouldShowExtraColumn(bool showConditions, bool isFullVersion, string filter, bool suppress) {
      if (!showConditions & isFullVersion) {
        if (filter.Trim() == "")
          return suppress == false;
      }
      return false;
    }
  }
}
