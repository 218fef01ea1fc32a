using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App;
using RallaFen.Model.UserManagement;
using Xunit;

public class AAboutHelpTests : IDisposable
{
    public AAboutHelpTests()
    {
        AHarness.Reset();
    }

    public void Dispose()
    {
        AHarness.Reset();
    }

    // Job 24: the about window, created as IntroForm's about button creates it, opens What's new,
    // and the database update after a Yes only.
    [Fact]
    public void AboutOpensWhatsNewAndTheDatabaseUpdate()
    {
        AboutForm about = new AboutForm();
        about.Show();
        Assert.Equal(new[] { "WhatsNew" }, AHarness.WithDialogs(about.WhatsNewButton.PerformClick));
        Assert.Equal(new[] { "MessageBoxForm", "DatabaseUpdate" }, AHarness.WithDialogs(about.DatabaseUpdateButton.PerformClick));
        Assert.Equal(new[] { "MessageBoxForm" }, AHarness.WithDialogs(about.DatabaseUpdateButton.PerformClick, "No"));
        about.Close();
    }

    // Job 24: the update check runs on its own thread, shows its answer (here its failure: the
    // update address is hidden) and gives the button back.
    [Fact]
    public void UpdateCheckAnswersAndGivesTheButtonBack()
    {
        AboutForm about = new AboutForm();
        about.Show();
        Button check = about.Controls.OfType<Button>().Single(b => b != about.WhatsNewButton && b != about.DatabaseUpdateButton);
        List<string> seen = AHarness.WithDialogs(() =>
        {
            check.PerformClick();
            Assert.False(check.Enabled);
            AHarness.WaitUntil(() => check.Enabled);
        });
        Assert.True(check.Enabled);
        Assert.Equal(new[] { "MessageBoxForm" }, seen);
        about.Close();
    }

    // Job 24: the database update starts only from an existing file.
    [Fact]
    public void DatabaseUpdateNeedsAnExistingFile()
    {
        DatabaseUpdate update = new DatabaseUpdate();
        update.Show();
        update.Controls["fileTextBox"].Text = Path.Combine(AHarness.NewDir("update"), "missing.db");
        ((Button)update.Controls["updateButton"]).PerformClick();
        Assert.Equal("Choose an existing database file.", update.Controls["statusLabel"].Text);
        update.Close();
    }

    // Job 25: the help window, opened as IntroForm's help button opens it, lists for a super user
    // the materials and chapters kept in the database; a chapter with an HTML link offers it, and
    // the closed window is forgotten.
    [Fact]
    public void HelpListsTheManualsAndOffersTheirPages()
    {
        AHarness.OpenDatabases(AHarness.NewDir("help"));
        foreach (string sql in new[]
        {
            "CREATE TABLE RALLETEC_Material (ID INTEGER, Material TEXT, 起始目录 TEXT)",
            "INSERT INTO RALLETEC_Material VALUES (1, 'Basecoat', 'Basecoat')",
            "CREATE TABLE RALLETEC_Chapter (ID INTEGER, Material TEXT, 起始目录 TEXT, FlowUMI TEXT, FlowUCL TEXT)",
            "INSERT INTO RALLETEC_Chapter VALUES (1, 'Basecoat', '1.Mixing', 'Pg/mixing.html', '')"
        })
        {
            new SQLiteCommand(sql, Program.PrintFlags.Connection).ExecuteNonQuery();
        }
        LoginForm2.CurrentUser = new User { Phone = "super", IsLoaded = true };
        WindowManager.ShowPreviewForm();
        ManualForm help = WindowManager.previewForm;
        CustomLabel material = help.Controls.Find("panelTree", true)[0].Controls.OfType<CustomLabel>().Single();
        Assert.Equal("Basecoat", material.Text);
        CustomLabel chapter = material.Container.Controls.OfType<CustomLabel>().Single();
        Assert.Equal("Mixing", chapter.Text);
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chapter, new object[] { EventArgs.Empty });
        Assert.True(help.Controls.Find("buttonHtml", true)[0].Visible);
        Assert.False(help.Controls.Find("buttonExcel", true)[0].Visible);
        help.Close();
        Assert.Null(WindowManager.previewForm);
    }
}
