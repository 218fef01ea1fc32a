using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using App;
using Xunit;

namespace RallaFen.Tests
{
    /// <summary>
    /// The formula search window (jobs 3 to 7 and the low-stock warning, job 22) over empty SQLite
    /// files in place of the program's databases. Every hidden string is "" here, so the look settings
    /// that the program's start loads stay empty (the settings file's name is hidden) and the window's
    /// own constructor stops at the first of them it reads; the tests take the form from
    /// WindowManager, where the constructor registered it before building its controls.
    /// </summary>
    public class B1JobTests : IDisposable
    {
        // Modal windows are answered by the test (Reply) or closed.
        readonly Harness.Dialogs dialogs;
        // Exceptions thrown by a window's Load handler, which WinForms reports here.
        readonly List<Exception> loadStops = new List<Exception>();

        public B1JobTests()
        {
            Harness.OpenDatabases();
            dialogs = new Harness.Dialogs(typeof(Form));
            // As Program.Main does: each of the two settings files is reported missing.
            ResourceCache.Initialize();
            Assert.Equal(2, dialogs.Seen.Count);
            dialogs.Seen.Clear();
            Application.ThreadException += OnThreadException;
        }

        void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e) => loadStops.Add(e.Exception);

        public void Dispose()
        {
            dialogs.Dispose();
            Application.ThreadException -= OnThreadException;
            LicenseManager.Tier = null;
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            WindowManager.detailForm = null;
        }

        /// <summary>
        /// Opens the window as IntroForm and MeasureForm do and checks where its constructor stops;
        /// the status view it would build later is built here.
        /// </summary>
        MainForm5 DetailForm()
        {
            var stop = Record.Exception(() => WindowManager.OpenDetailForm(false, false));
            Assert.IsType<KeyNotFoundException>(stop);
            Assert.Contains("ResourceCache.GetSettingText", stop.StackTrace);
            // The window's icon is named by a look setting too; the missing one is reported.
            Assert.Single(dialogs.Seen);
            dialogs.Seen.Clear();
            MainForm5 form = WindowManager.detailForm;
            Harness.Set(form, "Auth", new DocumentStatusView(form.HintLabel, null, Harness.Get<TextBox>(form, "DefinitionTextBox")));
            form.Show();
            return form;
        }

        // Job 3: the search runs on the formula database.
        [Fact]
        public void SearchStopsAtItsHiddenParameterNames()
        {
            MainForm5 form = DetailForm();

            var stop = Record.Exception(() => form.RunSearch());

            // The search's parameters have hidden names, which collide.
            Assert.IsType<ArgumentException>(stop);
            Assert.Contains("ReportQuery.LoadReport", stop.StackTrace);
        }

        // The filter list that raised the change keeps its own list; the others are rebuilt from the
        // formula database, the layouts showing their display text.
        [Fact]
        public void FilterChangeRebindsEveryListButTheSender()
        {
            MainForm5 form = DetailForm();
            var years = new List<string> { "", "2019" };
            form.ComboOrder.DataSource = years;
            object products = form.ComboFormat.DataSource;

            Harness.Call(form, "OnFilterTextChanged", form.ComboOrder, EventArgs.Empty);

            Assert.Same(years, form.ComboOrder.DataSource);
            Assert.NotSame(products, form.ComboFormat.DataSource);
            Assert.Equal("", form.ComboMode.GetItemText(form.ComboMode.Items[0]));

            Harness.Call(form, "OnFilterIndexChanged", form.ComboMode, EventArgs.Empty);
            Assert.NotSame(years, form.ComboOrder.DataSource);
        }

        [Fact]
        public void PanelSwitcherShowsOneSectionAtATime()
        {
            MainForm5 form = DetailForm();

            PanelSwitcher.ShowComboPanel();
            Assert.Equal(new[] { false, true, false }, new[] { form.defaultPanel.Visible, form.comboPanel.Visible, form.gridPanel.Visible });
            Assert.Equal(ComboBoxStyle.DropDown, form.FilterComboBox.DropDownStyle);

            PanelSwitcher.ShowGridPanel();
            Assert.Equal(new[] { false, false, true }, new[] { form.defaultPanel.Visible, form.comboPanel.Visible, form.gridPanel.Visible });

            form.resultsGrid.DataSource = new DataTable();
            form.FolderTree.Nodes.Add("layer");
            PanelSwitcher.ResetAllViews();
            Assert.Equal(new[] { true, false, false }, new[] { form.defaultPanel.Visible, form.comboPanel.Visible, form.gridPanel.Visible });
            Assert.Null(form.resultsGrid.DataSource);
            Assert.Empty(form.FolderTree.Nodes);
        }

        // A selected row is loaded from the formula database, from a table of hidden name that the
        // database lacks: the database message, then exit code 0.
        [Fact]
        public void SelectingARowEndsTheProgramAtTheFormulasHiddenTable()
        {
            string output;
            int code = Harness.RunChild(Harness.NewDir(), Harness.ChildDatabases("PrimaryFlags", "Connection") + "App.ResourceCache.Initialize();" +
                "try { App.WindowManager.OpenDetailForm(false, false); } catch (System.Collections.Generic.KeyNotFoundException) { }" +
                "var rows = new System.Data.DataTable(); rows.Columns.Add(\"layout_id\"); rows.Columns.Add(\"Layout_Name\"); rows.Columns.Add(\"user_type\");" +
                "rows.Rows.Add(\"8\", \"b\", \"\"); App.WindowManager.detailForm.DetailGrid.DataSource = rows; App.WindowManager.detailForm.Show();" +
                "Console.WriteLine(\"select\"); App.WindowManager.detailForm.SelectRow(0);", out output);
            Assert.Equal(0, code);
            Assert.EndsWith("select\nbox:", output.Trim());
        }

        // Job 4: an amount typed for one component gives every other row the extra amount that brings
        // it to the same scale; the typed row itself and the other typed amounts are cleared.
        [Fact]
        public void TypedAmountRescalesTheOtherComponents()
        {
            MainForm5 form = DetailForm();
            // The amount column's hidden name is "".
            form.resultsGrid.Columns.Add("", "amount");
            form.resultsGrid.Rows.Add("8");
            form.resultsGrid.Rows.Add("4");
            foreach (DataGridView grid in new[] { form.GridHistory, form.GridResults })
            {
                grid.ColumnCount = 1;
                grid.Rows.Add("12");
                grid.Rows.Add("5");
            }

            Harness.Call(form, "OnGridCellClick", form.GridHistory, new DataGridViewCellEventArgs(0, 0));

            Assert.Equal("2", form.GridResults[0, 1].Value);
            Assert.Equal("", form.GridResults[0, 0].Value);
            Assert.Equal(new object[] { "12", "0" }, new[] { form.GridHistory[0, 0].Value, form.GridHistory[0, 1].Value });
            Assert.True(form.GridHistory.ReadOnly);
        }

        [Fact]
        public void NonNumericAmountResetsTheTypedAmounts()
        {
            MainForm5 form = DetailForm();
            form.resultsGrid.Columns.Add("", "amount");
            form.resultsGrid.Rows.Add("8");
            form.GridHistory.ColumnCount = 1;
            form.GridHistory.Rows.Add("twelve");

            Harness.Call(form, "OnGridCellClick", form.GridHistory, new DataGridViewCellEventArgs(0, 0));

            Assert.Single(dialogs.Seen);
            Assert.Equal("", form.GridHistory[0, 0].Value);
            Assert.False(form.GridHistory.ReadOnly);
        }

        // A quantity under the formula's minimum shows the warning, unless the formula allows it.
        [Fact]
        public void QuantityUnderTheMinimumShowsTheWarning()
        {
            MainForm5 form = DetailForm();
            form.resultsGrid.DataSource = new DataTable();
            Harness.Get<CostReport>(form, "gridState").ResultTable = new DataTable();
            form.Configuration = new PageRecord4(Program.PrimaryFlags) { Amount = 1 };
            var warning = Harness.Get<Label>(form, "labelRevert");
            PanelSwitcher.ShowGridPanel();

            foreach (var (quantity, allowed, shown) in new[] { ("0.5", false, true), ("2", false, false), ("0.5", true, false) })
            {
                Harness.Set(form, "allowUnderThreshold", allowed);
                form.SearchTextBox.Text = quantity;
                Harness.Call(form, "UpdateQuantityTotals");
                Assert.Equal(shown, warning.Visible);
            }
        }

        // Job 5: the amount per model reads the models of the custom formula database and stops at
        // the first model's row, whose column names are hidden.
        [Fact]
        public void AmountPerModelReadsTheModels()
        {
            MainForm5 form = DetailForm();
            Harness.Execute(Program.PrintFlags.Connection, "create table Product(ProductCD, SubstrateCategoryCD); create table Spectral(ID, Material, ProductCD);");
            form.resultsGrid.DataSource = new DataTable();

            // Without models the empty list is bound and its header, named by a hidden string, is missing.
            Harness.Call(form, "OpenColumnSettings", null, EventArgs.Empty);
            Assert.IsType<NullReferenceException>(loadStops.Single());

            Harness.Execute(Program.PrintFlags.Connection, "insert into Spectral values (1, 'Can 1 l', 'P');");
            loadStops.Clear();
            Harness.Call(form, "OpenColumnSettings", null, EventArgs.Empty);
            Assert.IsType<ArgumentException>(loadStops.Single());
            Assert.Contains("PageListForm_Load", loadStops.Single().StackTrace);
        }

        // Job 5: the compare button gathers the ticked detail rows; the tick column's name is hidden,
        // so the first row stops it before any formula is loaded.
        [Fact]
        public void CompareStopsAtTheHiddenTickColumn()
        {
            MainForm5 form = DetailForm();
            var rows = new DataTable();
            rows.Columns.Add("layout_id");
            rows.Rows.Add("7");
            form.DetailGrid.DataSource = rows;

            var stop = Record.Exception(() => Harness.Call(form, "ShowMatchingRecords", null, EventArgs.Empty));

            Assert.IsType<ArgumentException>(stop);
            Assert.Contains("MainForm5.ShowMatchingRecords", stop.StackTrace);
            Assert.Empty(dialogs.Seen);
        }

        // Job 6: the output chosen in the dialog is dispatched; the sheet's rows are read from a
        // column whose name is hidden, which stops it before the viewer opens.
        [Fact]
        public void ChosenOutputIsBuiltUntilAHiddenColumn()
        {
            MainForm5 form = DetailForm();
            var rows = new DataTable();
            rows.Columns.Add("amount");
            rows.Rows.Add("5");
            form.resultsGrid.DataSource = rows;
            form.Configuration = new PageRecord4(Program.PrimaryFlags);
            dialogs.Reply = dialog => Harness.Call(dialog, "FirstPanel_Click", null, EventArgs.Empty);

            var stop = Record.Exception(() => Harness.Call(form, "ChooseAction", null, EventArgs.Empty));

            Assert.Equal(nameof(ChoiceDialog), dialogs.Seen.Single());
            Assert.True(stop.StackTrace.Contains("PrintReport"), stop.ToString());
            Assert.IsType<ArgumentException>(stop);
        }

        // Job 7: Ctrl+Shift+Y asks where to save the export; the export then looks up the formula's
        // link in a table of hidden name, which the database lacks: the database message, then exit
        // code 0.
        [Fact]
        public void ExportAsksWhereToSaveAndEndsTheProgramAtAHiddenTable()
        {
            MainForm5 form = DetailForm();
            form.resultsGrid.Columns.Add("Y", "amount");
            form.resultsGrid.Rows.Add("12.5");
            form.CurrentRecord = new PageRecord5(Program.PrimaryFlags);
            form.Configuration = new PageRecord4(Program.PrimaryFlags);
            Harness.Call(form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Shift | Keys.Y));
            Assert.Single(dialogs.Seen);

            string output;
            int code = Harness.RunChild(Harness.NewDir(), Harness.ChildDatabases("PrimaryFlags") +
                "new App.PageRecord5(App.Program.PrimaryFlags).ExportToText(new App.PageRecord4(App.Program.PrimaryFlags), new DataGridView());", out output);
            Assert.Equal(0, code);
            Assert.Equal("box:", output.Trim());
        }

        // Job 22: selecting a layer in the formula tree warns of low stock when the stock settings
        // file is there; its name is hidden, so the data folder itself is looked for, and no warning
        // shows.
        [Fact]
        public void TreeSelectionLooksForTheHiddenStockSettingsFile()
        {
            MainForm5 form = DetailForm();
            var layer = new TreeNode("layer") { Tag = new TreeNodeTag { Record = new PageRecord4(Program.PrimaryFlags) } };
            form.FolderTree.Nodes.Add(layer);
            Program.ExportFlags.FileName = null;

            form.FolderTree.SelectedNode = layer;

            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Program.ExportFlags.FileName);
            Assert.Empty(dialogs.Seen);
        }
    }
}
