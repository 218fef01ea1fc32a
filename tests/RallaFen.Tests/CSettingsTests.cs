using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using App;
using Xunit;

namespace RallaFen.Tests
{
    /// <summary>
    /// Jobs 10, 17-21 and 23: the settings window (MainForm3) and the windows and classes it opens.
    /// </summary>
    public class CSettingsTests
    {
        /// <summary>
        /// The settings window as WindowManager.ShowLogForm creates it. With the hidden strings its
        /// constructor stops at the stock grid (the grid's query and column names are hidden); the
        /// window has registered itself and built its controls by then.
        /// </summary>
        static MainForm3 OpenSettingsWindow()
        {
            Harness.OpenDatabases();
            // The instrument model is read from the licence row; here it is left empty.
            LicenseManager.ProductKey = "";
            WindowManager.logForm = null;
            try
            {
                WindowManager.ShowLogForm();
            }
            catch (NullReferenceException)
            {
            }
            return WindowManager.logForm;
        }

        // Loading the window (jobs 10, 18-23) checks the instrument on its white tile
        // (CheckLicenseOnLoad); the empty product key selects the driver, whose library is absent,
        // so the warning shows.
        [Fact]
        public void OpeningSettingsWarnsThatTheInstrumentIsNotWhiteCalibrated()
        {
            MainForm3 form = OpenSettingsWindow();

            Assert.Single(Harness.Answer(() => Harness.Call(form, "CheckLicenseOnLoad", null, EventArgs.Empty)));
            Assert.IsType<DeviceBridge>(MeasurementController.Backend);
            form.Dispose();
        }

        // Job 10: with the driver (Normal) model the instrument's settings button opens LookupForm.
        [Fact]
        public void InstrumentSettingsOpenTheDriverWindow()
        {
            MainForm3 form = OpenSettingsWindow();

            Assert.Single(Harness.Answer(() => Harness.Call(form, "OpenSettingsDialog", null, EventArgs.Empty), typeof(LookupForm)));
            form.Dispose();
        }

        // The advanced mode (users section) is the current user's to switch with the settings right,
        // which every user holds while no login is configured: no refusal shows and the choice goes
        // to its save, which stops at the setting's hidden parameter names.
        [Fact]
        public void AdvancedModeSwitchGoesToItsSaveForAUserWithTheSettingsRight()
        {
            MainForm3 form = OpenSettingsWindow();
            CheckBox advancedMode = Harness.Get<CheckBox>(form, "advancedModeCheckBox");
            Exception stop = null;

            Assert.Empty(Harness.Answer(() => stop = Record.Exception(() => advancedMode.Checked = true)));
            Assert.IsType<ArgumentException>(stop);
            Assert.Contains("MainForm3.SetAdvancedMode", stop.StackTrace);
            Assert.Contains("StartupConfig.SaveSetting", stop.StackTrace);
            form.Dispose();
        }

        // Job 21, rates: the constructor stopped at the stock grid, before it bound the rates grid;
        // committing the rates finds no unknown code in the empty grid and stops at the import of
        // the grid's table, which it never got.
        [Fact]
        public void CommittingTheRatesStopsAtTheGridTheConstructorNeverBound()
        {
            MainForm3 form = OpenSettingsWindow();
            Exception stop = null;

            Assert.Empty(Harness.Answer(() => stop = Record.Exception(() => Harness.Call(form, "ValidateAndCommitRates", null, EventArgs.Empty))));

            Assert.IsType<NullReferenceException>(stop);
            Assert.Contains("ColorRecord.ImportFromTable", stop.StackTrace);
            Assert.True(Harness.Get<Button>(form, "commitButton").Enabled);
            form.Dispose();
        }

        [Fact]
        public void LocalDatabaseIsCopiedIntoTheChosenFolder()
        {
            string folder = Harness.NewDir();
            LocalDatabase.DatabasePath = Path.Combine(folder, "local.db");
            File.WriteAllText(LocalDatabase.DatabasePath, "local data");
            string target = Directory.CreateDirectory(Path.Combine(folder, "copy")).FullName;

            // MainForm7's folder button, after the folder dialog.
            BackupImporter.DeleteFile(target, false);

            Assert.Equal("local data", File.ReadAllText(Path.Combine(target, "local.db")));
        }

        // With the second path field shown, Next takes the backup named there for the import.
        [Fact]
        public void ImportTakesTheBackupNamedInTheSecondPathField()
        {
            MainForm7 form = null;
            Harness.Answer(() => form = new MainForm7());
            Harness.Get<TextBox>(form, "secondPathTextBox").Text = "backup.db";

            Harness.Call(form, "NextButton_Click", null, EventArgs.Empty);

            Assert.Equal("backup.db", Harness.Get<string>(form, "selectedFilePath"));
            form.Dispose();
        }

        [Fact]
        public void ClientRecordIsFoundByItsCodeWhenItsWindowOpens()
        {
            Harness.OpenDatabases();
            Harness.Execute(SqliteDatabase2.connection, "create table YC_COLOR (COMPANY_CODE integer primary key, COLOR_CODE)");
            Harness.Execute(SqliteDatabase2.connection, "insert into YC_COLOR (COLOR_CODE) values ('Client A')");

            // The settings window's folders grid lists the clients; its edit button opens MainForm4.
            Assert.Equal(1, new RecordModel("").GetTable().Rows.Count);
            MainForm4 form = new MainForm4("1");

            Assert.Equal("Client A", Harness.Get<RecordModel>(form, "model").displayName);
            form.Dispose();
        }

        static ExportForm ColourNumberForm(int stockListId)
        {
            Harness.OpenDatabases();
            Harness.Execute(Program.Connection.Connection, "create table `" + AppState.DefaultPage + "` (COLORTYPE, MATCHNAME, `【L】`, `【a】`)");
            // The stock list the settings window has selected, as ComboBoxHelper2.LoadItems fills it.
            ColorComboBox stockLists = new ColorComboBox();
            stockLists.LoadItems(PageRecord.ToListItems(new System.Collections.Generic.List<PageRecord> { new PageRecord { Id2 = stockListId } }));
            stockLists.SelectedIndex = 1;
            return new ExportForm(null, stockLists);
        }

        static string ImportFile(string name, string text)
        {
            string file = Path.Combine(LicenseManager.BasePath, name);
            File.WriteAllText(file, text);
            return file;
        }

        [Fact]
        public void ColourNumbersImportIntoTheSelectedStockList()
        {
            ExportForm form = ColourNumberForm(7);

            Assert.True(form.LoadRecords(ImportFile("numbers.csv", "{Red,12.5,3")));

            DataRow row = Program.Connection.ExecuteQuery("select * from `" + AppState.DefaultPage + "`", null).Rows[0];
            Assert.Equal(new object[] { 7L, "Red", "12.5", "3" }, row.ItemArray);
        }

        // A file the form's export wrote ({name,L,a} on each line) reads back: each name gets its own row.
        [Fact]
        public void ColourNumbersExportedByTheFormImportBack()
        {
            ExportForm form = ColourNumberForm(7);

            bool imported = false;

            Assert.Empty(Harness.Answer(() => imported = form.LoadRecords(ImportFile("numbers.csv", "{Red,12.5,3}\n{Blue,4,2}\n"))));
            Assert.True(imported);

            DataTable rows = Program.Connection.ExecuteQuery("select * from `" + AppState.DefaultPage + "` order by MATCHNAME", null);
            Assert.Equal(new object[] { 7L, "Blue", "4", "2" }, rows.Rows[0].ItemArray);
            Assert.Equal(new object[] { 7L, "Red", "12.5", "3" }, rows.Rows[1].ItemArray);
        }

        [Fact]
        public void ColourNumberImportStopsAtALineWithoutValues()
        {
            ExportForm form = ColourNumberForm(7);
            bool separatorMissing = true, valueNotNumeric = true;

            int messages = Harness.Answer(() =>
            {
                // A .txt file is read tab-separated, so commas leave a single field.
                separatorMissing = form.LoadRecords(ImportFile("numbers.txt", "{Red,12.5,3"));
                valueNotNumeric = form.LoadRecords(ImportFile("numbers.csv", "{Red,twelve"));
            }).Count;

            Assert.False(separatorMissing);
            Assert.False(valueNotNumeric);
            Assert.Equal(2, messages);
            Assert.Empty(Program.Connection.ExecuteQuery("select * from `" + AppState.DefaultPage + "`", null).Rows);
        }

        // Job 18: a user saved from the users section's window (its add button opens UserEditForm so)
        // is first looked up by a query name sent as SQL, which SQLite rejects: the database message
        // shows and the program ends with exit code 0.
        [Fact]
        public void SavingAUserSendsAQueryNameAsSqlAndEndsTheProgram()
        {
            Assert.Equal("box:", Harness.RunChild(Harness.NewDir(),
                "App.SqliteDatabase2.connection = new System.Data.SQLite.SQLiteConnection(\"Data Source=users.db\");" +
                "App.SqliteDatabase2.connection.Open();" +
                "typeof(App.UserEditForm).GetMethod(\"SaveButton_Click\", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)" +
                ".Invoke(new App.UserEditForm(\"\"), new object[] { null, null });"));
        }

        // Job 20: saving the licence, edition, language and scale-type settings first turns an "any"
        // language into the list's first language; the constructor stopped before it filled that
        // list, so the save stops there, before anything is logged.
        [Fact]
        public void SavingTheLicenceSettingsStopsAtTheEmptyLanguageList()
        {
            MainForm3 form = OpenSettingsWindow();
            Exception stop = null;

            Assert.Empty(Harness.Answer(() => stop = Record.Exception(() => Harness.Call(form, "SaveAll", null, EventArgs.Empty))));
            Assert.IsType<ArgumentOutOfRangeException>(stop);
            Assert.Contains("MainForm3.SaveAll", stop.StackTrace);
            form.Dispose();
        }

        [Fact]
        public void InstallSectionOpensTheInstallRegisterOnUse()
        {
            MainForm3 form = OpenSettingsWindow();
            string workspace = Installer.RelativeAppPath;
            // The register lies in the data folder: common application data plus this relative path.
            Installer.RelativeAppPath = Harness.Relative(LicenseManager.BasePath);
            SqliteStore.CloseConnection();
            try
            {
                Assert.False(Installer.HasRegisteredInstalls());
                // No install is registered (the register's query is hidden): only the closing message.
                Assert.Single(Harness.Answer(() => Harness.Call(form, "CreateShortcutsButton_Click", null, EventArgs.Empty)));
                Assert.True(File.Exists(SqliteStore.DatabasePath));
            }
            finally
            {
                SqliteStore.CloseConnection();
                Installer.RelativeAppPath = workspace;
                form.Dispose();
            }
        }
    }
}
