using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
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
    public void ScaleJobWindowStopsAtTheHiddenReadingColumnsAsBothCallersOpenIt()
    {
        B2.Setup();
        DataTable formula = new DataTable();
        formula.Columns.Add("amount");
        formula.Rows.Add("61.5");
        ArgumentException fromPreview = null, fromMix = null;
        // As MainForm5.OpenPreview and ReportForm3.OnPrintRequested (named useDeletedStatus) pass it.
        B2.AnswerMessages(() => fromPreview = Assert.Throws<ArgumentException>(() =>
            new SessionForm("15", formula, "", false, null, null, null, "", new DocumentStatusView())));
        B2.AnswerMessages(() => fromMix = Assert.Throws<ArgumentException>(() =>
            new SessionForm("15", formula, "", useDeletedStatus: true, null, null, new RecordGateway(new CostReport()), "", new DocumentStatusView())));
        Assert.Contains("MeasurementModel.BindGrids", fromPreview.StackTrace);
        Assert.Contains("MeasurementModel.BindGrids", fromMix.StackTrace);
    }

    [Fact]
    public void QueuedJobWithoutFormulasIsTakenButOpensNoWindow()
    {
        B2.Setup();
        Program.Session.Clear();
        Program.Session.Enqueue(new Estimate());
        B2.AnswerMessages(() => Program.Session.ShowNextJob());
        Assert.True(Program.Session.IsEmpty());
        foreach (Form form in Application.OpenForms)
        {
            Assert.IsNotType<SessionForm>(form);
        }
    }

    [Fact]
    public void EstimateIsExportedWithItsHeaderToTheDataFolder()
    {
        string folder = B2.Setup();
        Estimate estimate = new Estimate(Program.SecondaryFlags) { Id2 = 7, JobId = 3, Name = "Door left", Color = "LY7C", Rate = 1.5 };
        B2.AnswerMessages(() => Estimate.ExportToFile(estimate, true));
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
        B2.Setup();
        LicenseManager.ActivationCode = "";
        DataTable formula = new DataTable();
        formula.Columns.Add("col1");
        formula.Columns.Add("col4");
        formula.Rows.Add("RAW_CODE_1", "");
        DispenseForm form = null;
        // As MainForm5.ShowDataTable and ReportForm3.ShowSpoolerDialog open it.
        int messages = B2.AnswerMessages(() => (form = new DispenseForm(formula)).ShowDialog());
        Assert.Equal("RAW_CODE_1_ALT", formula.Rows[0]["col4"]);
        // Two for the button images (their paths are in the missing settings file), one for the
        // refused registration.
        Assert.Equal(3, messages);
        Assert.False(form.Visible);
        Assert.False(B2.Field<Button>(form, "btn_run").Enabled);
    }

    [Fact]
    public void CustomFormulaBrowserStopsAtItsHiddenGridColumns()
    {
        B2.Setup();
        RecordBrowserForm.OpenFormCount = 0;
        // Its designer (and its .resx) have run when the hidden column names stop the main grid.
        NullReferenceException stop = null;
        B2.AnswerMessages(() => stop = Assert.Throws<NullReferenceException>(() => new RecordBrowserForm()));
        Assert.Contains("GridColumnLayouts.ApplyPageColumns", stop.StackTrace);
        RecordBrowserForm.OpenFormCount = 0;
        WindowManager.itemForm = null;
    }

    [Fact]
    public void ColorantAmountWithoutAChosenColorantIsNotSaved()
    {
        B2.Setup();
        // Opened without a browser behind it: a save would reach the browser and fail.
        int messages = B2.AnswerMessages(() => new PageListForm2(null).SaveEntry("12.5"));
        // One message for the colorant list query (hidden), one for the missing choice.
        Assert.Equal(2, messages);
    }
}

/// <summary>
/// Group B2's test setup: the program's databases on fresh SQLite files, database errors shown
/// (not ending the test run) and message boxes answered as they appear.
/// </summary>
internal static class B2
{
    // Every connection stays referenced for the whole run: a connection collected while the
    // program still holds statements of it crashes the test host (in SQLite's native finalize).
    private static readonly List<SQLiteConnection> connections = new List<SQLiteConnection>();

    /// <summary>
    /// Opens every database of the program on a new file in a new folder, which is returned and
    /// is also the data folder; a licence row without a scale type gives the default scale.
    /// </summary>
    internal static string Setup()
    {
        string folder = Path.Combine(Path.GetTempPath(), "rallafen-b2-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        foreach (string name in new[] { "Connection", "PrimaryFlags", "SecondaryFlags", "TertiaryFlags", "ExportFlags", "PrintFlags" })
        {
            SqliteDatabase db = new SqliteDatabase();
            db.Connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, name + ".db"));
            db.Connection.Open();
            connections.Add(db.Connection);
            db.IsOpen = true;
            typeof(Program).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, db);
        }
        SqliteDatabase2.connection = Program.SecondaryFlags.Connection;
        LicenseManager.BasePath = folder;
        LicenseManager.Log = ScaleRecord.FromDataRow(new DataTable().NewRow());
        return folder;
    }

    internal static void Execute(SqliteDatabase db, string sql)
    {
        using (SQLiteCommand command = new SQLiteCommand(sql, db.Connection))
        {
            command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Runs the action with database errors shown as messages, closes every message box it shows
    /// and returns how many there were.
    /// </summary>
    internal static int AnswerMessages(Action action)
    {
        int count = 0;
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += delegate
        {
            foreach (Form form in new ArrayList(Application.OpenForms))
            {
                if (form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                {
                    count++;
                    form.Close();
                }
            }
        };
        bool forceLogin = Program.ForceLogin;
        Program.ForceLogin = true;
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Stop();
            timer.Dispose();
            Program.ForceLogin = forceLogin;
        }
        return count;
    }

    internal static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }
}
