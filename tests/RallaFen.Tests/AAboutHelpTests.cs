using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App;
using RallaFen.Model.UserManagement;
using Xunit;

namespace RallaFen.Tests
{
    public class AAboutHelpTests : IDisposable
    {
        public AAboutHelpTests()
        {
            Harness.Reset();
        }

        public void Dispose()
        {
            Harness.Reset();
        }

        // Job 24: the about window, created as IntroForm's about button creates it, opens What's new,
        // and the database update after a Yes only.
        [Fact]
        public void AboutOpensWhatsNewAndTheDatabaseUpdate()
        {
            AboutForm about = new AboutForm();
            about.Show();
            Assert.Equal(new[] { "WhatsNew" }, Harness.Answer(about.WhatsNewButton.PerformClick, typeof(Form), "Yes"));
            Assert.Equal(new[] { "MessageBoxForm", "DatabaseUpdate" }, Harness.Answer(about.DatabaseUpdateButton.PerformClick, typeof(Form), "Yes"));
            Assert.Equal(new[] { "MessageBoxForm" }, Harness.Answer(about.DatabaseUpdateButton.PerformClick, typeof(Form), "No"));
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
            List<string> seen = Harness.Answer(() =>
            {
                check.PerformClick();
                Assert.False(check.Enabled);
                Harness.WaitUntil(() => check.Enabled);
            }, typeof(Form), "Yes");
            Assert.True(check.Enabled);
            Assert.Equal(new[] { "MessageBoxForm" }, seen);
            about.Close();
        }

        // Job 25: the help window, opened as IntroForm's help button opens it, lists for a super user
        // the materials and chapters kept in the database; a chapter with an HTML link offers it, and
        // the closed window is forgotten.
        [Fact]
        public void HelpListsTheManualsAndOffersTheirPages()
        {
            Harness.OpenDatabases();
            Harness.Execute(Program.PrintFlags.Connection,
                "CREATE TABLE RALLETEC_Material (ID INTEGER, Material TEXT, 起始目录 TEXT)",
                "INSERT INTO RALLETEC_Material VALUES (1, 'Basecoat', 'Basecoat')",
                "CREATE TABLE RALLETEC_Chapter (ID INTEGER, Material TEXT, 起始目录 TEXT, FlowUMI TEXT, FlowUCL TEXT)",
                "INSERT INTO RALLETEC_Chapter VALUES (1, 'Basecoat', '1.Mixing', 'Pg/mixing.html', '')");
            LoginForm2.CurrentUser = new User { Phone = "super", IsLoaded = true };
            WindowManager.ShowPreviewForm();
            ManualForm help = WindowManager.previewForm;
            CustomLabel material = help.Controls.Find("panelTree", true)[0].Controls.OfType<CustomLabel>().Single();
            Assert.Equal("Basecoat", material.Text);
            CustomLabel chapter = material.Container.Controls.OfType<CustomLabel>().Single();
            Assert.Equal("Mixing", chapter.Text);
            Harness.Call(chapter, "OnClick", EventArgs.Empty);
            Assert.True(help.Controls.Find("buttonHtml", true)[0].Visible);
            Assert.False(help.Controls.Find("buttonExcel", true)[0].Visible);
            help.Close();
            Assert.Null(WindowManager.previewForm);
        }
    }
}
