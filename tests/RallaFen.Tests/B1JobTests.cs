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
    /// The formula search window (jobs 3 to 7) over empty SQLite files in place of the program's
    /// databases. Every hidden string is "" here, so the look settings that the program's start
    /// loads stay empty (the settings file's name is hidden) and the window's own constructor stops
    /// at the first of them it reads; the tests take the form from WindowManager, where the
    /// constructor registered it before building its controls. The low-stock warning (job 22) comes
    /// from the formula tree, which only a loaded formula fills: no formula loads here, so it has no
    /// test.
    /// </summary>
    public class B1JobTests : IDisposable
    {
        // Modal windows are answered by the test (Reply) or closed.
        readonly Harness.Dialogs dialogs;

        public B1JobTests()
        {
            Harness.OpenDatabases();
            dialogs = new Harness.Dialogs(typeof(Form));
            // As Program.Main does: each of the two settings files is reported missing.
            ResourceCache.Initialize();
            Assert.Equal(2, dialogs.Seen.Count);
            dialogs.Seen.Clear();
        }

        public void Dispose()
        {
            dialogs.Dispose();
            LicenseManager.Tier = null;
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            WindowManager.detailForm = null;
        }

        /// <summary>
        /// Opens the window as IntroForm and MeasureForm do and checks where its constructor stops,
        /// before it builds its status view (Auth).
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
            form.Show();
            return form;
        }

        /// <summary>
        /// For the jobs that end the program: opens the window in a child process (RunChild) as
        /// DetailForm does, prints "shown", then runs the statements on it (form); returns what the
        /// child printed.
        /// </summary>
        static string DetailFormInChild(string statements)
        {
            return Harness.RunChild(Harness.NewDir(), Harness.ChildDatabases("PrimaryFlags", "Connection") + "App.ResourceCache.Initialize();" +
                "try { App.WindowManager.OpenDetailForm(false, false); } catch (System.Collections.Generic.KeyNotFoundException) { }" +
                "var form = App.WindowManager.detailForm; form.Show(); Console.WriteLine(\"shown\");" + statements);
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
            Assert.EndsWith("shown\nbox:", DetailFormInChild(
                "var rows = new System.Data.DataTable(); rows.Columns.Add(\"layout_id\"); rows.Columns.Add(\"Layout_Name\"); rows.Columns.Add(\"user_type\");" +
                "rows.Rows.Add(\"8\", \"b\", \"\"); form.DetailGrid.DataSource = rows; form.SelectRow(0);"));
        }

        // Job 4: a quantity typed in the quantity box scales the amounts of the loaded formula; no
        // formula loads here (selecting one ends the program), so the amount grids stay empty.
        [Fact]
        public void TypedQuantityScalesNothingWhileNoFormulaIsLoaded()
        {
            MainForm5 form = DetailForm();

            form.SearchTextBox.Text = "2";

            Assert.Equal(0, form.GridResults.Rows.Count);
            Assert.False(Harness.Get<Label>(form, "labelRevert").Visible);
        }

        // Job 5: the amount per model (the settings button) reads its models with given SQL from the
        // table Spectral, which the database lacks: the database message, then exit code 0.
        [Fact]
        public void AmountPerModelEndsTheProgramAtItsGivenQuery()
        {
            Assert.EndsWith("shown\nbox:", DetailFormInChild(
                "typeof(App.MainForm5).GetMethod(\"OpenColumnSettings\", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)" +
                ".Invoke(form, new object[] { null, null });"));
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

            Assert.Equal("box:", Harness.RunChild(Harness.NewDir(), Harness.ChildDatabases("PrimaryFlags") +
                "new App.PageRecord5(App.Program.PrimaryFlags).ExportToText(new App.PageRecord4(App.Program.PrimaryFlags), new DataGridView());"));
        }
    }
}
