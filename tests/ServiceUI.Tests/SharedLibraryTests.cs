using System;
using System.IO;
using SollaTra.Common.Language;
using SollaTra.Common.Log;
using Xunit;

namespace ServiceUI.Tests
{
    public class LanguageTests
    {
        static string Folder(params string[] files)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            for (int i = 0; i < files.Length; i += 2)
                File.WriteAllText(Path.Combine(dir, files[i] + ".lang"), files[i + 1]);
            return dir;
        }

        [Fact]
        public void TextsComeFromTheLanguageFileAndFallBackToTheKey()
        {
            LanguageTranslate.Current = new LanguageTranslate(Folder("de-DE", "# Splash\nConnecting = Verbinde\nFailed=Fehlgeschlagen\n"), "de-DE");
            Assert.Equal("Verbinde...Fehlgeschlagen", LanguageUtil.GetValue("Connecting") + "..." + LangTranslation.Translation("Failed"));
            Assert.Equal("InitializingApp", LanguageUtil.GetValue("InitializingApp"));
            Assert.Equal("DragDropExceptionMessage", LanguageService.GetString(Window_key.MixingCabinetsSetting_WindowAssignBarrel, "DragDropExceptionMessage"));
        }

        [Fact]
        public void DefaultsAndTheSecondLanguage()
        {
            var language = new LanguageTranslate(Folder("de-DE", "Close=Schließen\n", "en-US", "Close=Close\n"), "de-DE");
            Assert.Equal("Schließen (Close)", language.Bilingual["Close"]);
            Assert.Equal("Schließen", language.TranslateInformation("Close", "default", false));
            Assert.Equal("default", language.TranslateInformation("Open", "default", false));
        }
    }

    public class LogTests
    {
        [Fact]
        public void EntriesAreAppendedToTheDatedFileOfTheirLog()
        {
            Log.Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Log.PrintProcessLog("SysInitStart");
            Log.PrintProcessLog("SysInitEnd");
            Log.PrintSysLog("ServiceConnectSuccessfully", TraceErrorLevel.Debug);
            SollaTra.Common.Utility.Log.LogManager.WriteDevLog("port COM3", new IOException("closed"));

            string day = DateTime.Now.ToString("yyyy-MM-dd") + ".log";
            string[] process = File.ReadAllLines(Path.Combine(Log.Folder, "Process", day));
            Assert.Equal(2, process.Length);
            Assert.EndsWith(" SysInitStart", process[0]);
            Assert.EndsWith(" SysInitEnd", process[1]);
            Assert.Contains("[Debug] ServiceConnectSuccessfully", File.ReadAllText(Path.Combine(Log.Folder, "System", day)));
            Assert.Contains("System.IO.IOException: closed", File.ReadAllText(Path.Combine(Log.Folder, "Device", day)));
        }
    }
}
