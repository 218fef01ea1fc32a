using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using App;
using RallaFen.View.Spooler;
using Xunit;

namespace RallaFen.Tests
{
    /// <summary>
    /// Group B2's jobs 11-16: scale job, saving to an estimate, dispensing, the ready-to-spray mix
    /// and custom formulas, each as far as it runs here. Job 13, syncing a job, has no test: nothing
    /// in the program queues a job, so it never starts.
    /// </summary>
    public class B2JobTests
    {
        [Fact]
        public void ScaleJobWindowStopsAtTheHiddenReadingColumns()
        {
            Harness.OpenDatabases();
            DataTable formula = new DataTable();
            formula.Columns.Add("amount");
            formula.Rows.Add("61.5");
            ArgumentException stop = null;
            // As MainForm5.OpenPreview passes it.
            Harness.Answer(() => stop = Assert.Throws<ArgumentException>(() =>
                new SessionForm("15", formula, "", false, null, null, null, "", new DocumentStatusView())));
            Assert.Contains("MeasurementModel.BindGrids", stop.StackTrace);
        }

        // Job 12: saving a formula to a job and estimate opens the estimate editor (ScaleJobEditor)
        // while its switch is on, as every switch reads with the hidden strings; its designer stops at
        // a button image, a resource whose name is hidden.
        [Fact]
        public void EstimateEditorStopsAtItsHiddenButtonImage()
        {
            Harness.OpenDatabases();
            DataTable formula = new DataTable();
            formula.Columns.Add("amount");
            formula.Rows.Add("61.5");
            MissingManifestResourceException stop = null;
            // As MainForm5.EditSelectedRecord passes it.
            Harness.Answer(() => stop = Assert.Throws<MissingManifestResourceException>(() =>
                new ScaleJobEditor("", formula, PageStatus.Draft, false, "", "1", "", null, null, "", false)));
            Assert.Contains("ScaleJobEditor.InitializeComponent", stop.StackTrace);
        }

        [Fact]
        public void DispenserRefusesItsSdkRegistrationAndTheWindowCloses()
        {
            Harness.OpenDatabases();
            LicenseManager.ActivationCode = "";
            DataTable formula = new DataTable();
            formula.Columns.Add("col1");
            formula.Columns.Add("col4");
            formula.Rows.Add("RAW_CODE_1", "");
            DispenseForm form = null;
            // As MainForm5.ShowDataTable and ReportForm3.ShowSpoolerDialog open it.
            int messages = Harness.Answer(() => (form = new DispenseForm(formula)).ShowDialog()).Count;
            Assert.Equal("RAW_CODE_1_ALT", formula.Rows[0]["col4"]);
            // Two for the button images (their paths are in the missing settings file), one for the
            // refused registration.
            Assert.Equal(3, messages);
            Assert.False(form.Visible);
            Assert.False(Harness.Get<Button>(form, "btn_run").Enabled);
        }

        // Job 15: the ready-to-spray mix, opened as the intro's test-page button opens it, loads its
        // product lists when it is shown; their query's parameters have hidden names, which collide.
        [Fact]
        public void ReadyToSprayMixStopsAtItsHiddenParameterNames()
        {
            Harness.OpenDatabases();
            var stops = new List<Exception>();
            ThreadExceptionEventHandler onStop = (s, e) => stops.Add(e.Exception);
            Application.ThreadException += onStop;
            int messages = Harness.Answer(() =>
            {
                ReportForm3 form = new ReportForm3(null, null, null, false, null, new DocumentStatusView());
                form.Show();
                form.Dispose();
            }).Count;
            Application.ThreadException -= onStop;
            // One for each of its two button images, whose paths are in the missing look settings.
            Assert.Equal(2, messages);
            Assert.IsType<ArgumentException>(stops.Single());
            Assert.Contains("RecordGateway.LoadRecords", stops.Single().StackTrace);
        }

        [Fact]
        public void CustomFormulaBrowserStopsAtItsHiddenGridColumns()
        {
            Harness.OpenDatabases();
            RecordBrowserForm.OpenFormCount = 0;
            // Its designer (and its .resx) have run when the hidden column names stop the main grid.
            NullReferenceException stop = null;
            Harness.Answer(() => stop = Assert.Throws<NullReferenceException>(() => new RecordBrowserForm()));
            Assert.Contains("GridColumnLayouts.ApplyPageColumns", stop.StackTrace);
            RecordBrowserForm.OpenFormCount = 0;
            WindowManager.itemForm = null;
        }

        // The colorant list, which the custom formula browser opens, reads its table with given SQL;
        // the local database lacks that table: the database message, then exit code 0.
        [Fact]
        public void ColorantListEndsTheProgramAtItsGivenQuery()
        {
            Assert.Equal("box:", Harness.RunChild(Harness.NewDir(), Harness.ChildDatabases("Connection") + "new App.PageListForm2(null);"));
        }
    }
}
