using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using App;
using RallaFen.View.Spooler;
using Xunit;

/// <summary>
/// Group B2's jobs 11-16: scale job, saving and exporting an estimate, syncing it, dispensing,
/// the ready-to-spray mix and custom formulas, each as far as it runs here.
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

    [Fact]
    public void QueuedJobWithoutFormulasIsTakenButOpensNoWindow()
    {
        Harness.OpenDatabases();
        Program.Session.Clear();
        Program.Session.Enqueue(new Estimate());
        Harness.Answer(() => Program.Session.ShowNextJob());
        Assert.True(Program.Session.IsEmpty());
        foreach (Form form in Application.OpenForms)
        {
            Assert.IsNotType<SessionForm>(form);
        }
    }

    [Fact]
    public void EstimateIsExportedWithItsHeaderToTheDataFolder()
    {
        string folder = Harness.OpenDatabases();
        Estimate estimate = new Estimate(Program.SecondaryFlags) { Id2 = 7, JobId = 3, Name = "Door left", Color = "LY7C", Rate = 1.5 };
        Harness.Answer(() => Estimate.ExportToFile(estimate, true));
        XmlDocument document = new XmlDocument();
        document.Load(Path.Combine(folder, "estimate_7.xml"));
        Assert.Equal("7", document.DocumentElement.GetAttribute("id"));
        Assert.Equal("Door left", document.SelectSingleNode("/estimate/name").InnerText);
        Assert.Equal("3", document.SelectSingleNode("/estimate/job_id").InnerText);
        Assert.Equal(1.5.ToString(), document.SelectSingleNode("/estimate/rate").InnerText);
        Assert.Empty(document.SelectNodes("/estimate/item"));
    }

    [Fact]
    public void SyncPostWithoutTheServerAnswersTheErrorText()
    {
        Assert.Equal("error eroare", new HttpPoster().PostData("http://127.0.0.1:9/", true, "id=1"));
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

    [Fact]
    public void ColorantAmountWithoutAChosenColorantIsNotSaved()
    {
        Harness.OpenDatabases();
        // Opened without a browser behind it: a save would reach the browser and fail.
        int messages = Harness.Answer(() => new PageListForm2(null).SaveEntry("12.5")).Count;
        // One message for the colorant list query (hidden), one for the missing choice.
        Assert.Equal(2, messages);
    }
}
