using System;
using System.IO;
using System.Linq;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Log;
using SollaTra.Common.Utility;
using Xunit;

namespace ServiceUI.Tests
{
    /// <summary>
    /// The pages that ask the dispenser: no dispenser is connected here, so each job goes as far as the driver's failure.
    /// The commands sent are read from the device log, which each test keeps in a folder of its own.
    /// </summary>
    [Collection("ConfigurationFolder")]
    public class HomeAndDebugTests : IDisposable
    {
        readonly string logs = Log.Folder;

        public HomeAndDebugTests()
        {
            ConfigurationManager.Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Log.Folder = Path.Combine(ConfigurationManager.Folder, "Log");
        }

        public void Dispose()
        {
            Log.Folder = logs;
        }

        static string DeviceLog => string.Concat(Directory.GetFiles(Path.Combine(Log.Folder, "Device")).Select(File.ReadAllText));

        [Fact]
        public void TheLevelsAreAskedOfTheSessionsDispenserAndTheGridGetsNoCanistersWhileItDoesNotAnswer()
        {
            var listed = new DispenserInfo { DispenserCode = "L" + Guid.NewGuid().ToString("N") };
            ConfigHelper.DriverAllDispenserInfos.Insert(0, listed);
            try
            {
                // As the home page loads: the levels of the session's dispenser, shown from the answer's list.
                ResultEventArgs levels = null;
                var home = new HomeController();
                home.CanisterSetChanged += (s, e) => levels = e;
                home.GetCanisterBasicSet(SessionCode.GetSessionCode());
                Assert.False(levels.Success);
                Assert.Empty(levels.ResultListSet);
                Assert.Contains(listed.DispenserCode + " ReadCanisterLevels: ", DeviceLog);
            }
            finally
            {
                ConfigHelper.DriverAllDispenserInfos.Remove(listed);
            }
        }

        [Fact]
        public void TheDebugPageShowsTheFirstMixersCanistersAndItsActionsGoToThatMixer()
        {
            string tint = Path.Combine(ConfigurationManager.Folder, "Tint");
            Directory.CreateDirectory(tint);
            File.WriteAllText(Path.Combine(ConfigurationManager.Folder, "CommonParamDictionary.config"), "TintPath=" + tint);
            MixerDbManage mixers = GlobalParam.Instance.MixerDbManage;
            mixers.LoadOnlyMixerConfig(tint);
            VMixerConfig mixer = mixers.MixerConfig;
            mixer.Code = "M" + Guid.NewGuid().ToString("N");
            mixer.CanisterInfo.Add(new CanisterConfig { Code = "7" });
            mixers.SaveOnlyMixerConfig(tint);

            // As the page loads: the mixers read again, a controller with its command, the first mixer chosen.
            mixers.LoadOnlyMixerConfig(CommonMethod.TintPath);
            var debug = new DriverDebugController();
            debug.InitCommand = new InitializeCommand(debug);
            int shown = 0;
            ResultEventArgs done = null, init = null;
            debug.CanisterSetChanged += (s, e) => shown++;
            debug.DriverJobDone += (s, e) => done = e;
            debug.DriverInitConnected += (s, e) => init = e;
            debug.DispenserCode = mixers.MixerConfig.Code;
            Assert.Equal(1, shown);
            Assert.Equal(new[] { mixer.Code }, debug.DispenserInfo.MixCodes);
            Assert.Equal(new[] { "7" }, debug.DispenserInfo.Colorants.Select(c => c.Code));
            Assert.True(debug.InitCommand.CanExecute(null));

            debug.ExecAction(CommandType.AgitationStart);
            Assert.Equal(CommandType.AgitationStart, done.DriverAction);
            Assert.False(done.ExResult.Success);
            debug.InitCommand.Execute(null);
            Assert.Equal(CommandType.InitializeRotary, init.DriverAction);
            Assert.False(debug.DispenserInfo.IsNormal);
            Assert.Contains(mixer.Code + " AgitationStart: ", DeviceLog);
        }

        [Fact]
        public void TheDebugWizardTriesTheDefaultSerialLinkOnCom1AndStopsWhereTheDispenserDoesNotAnswer()
        {
            // As the link page loads and its Test button runs: the saved link (none yet), the port, the model.
            var link = new DebugConnController();
            bool answered = false;
            link.DispenserChanged += (s, e) => answered = true;
            link.Initialize(true);
            Assert.Equal((int)LINK_TYPE.LINK_SERIAL, link.DispenserConnInfo.LINKTYPE);
            Assert.Equal((int)ErrorCode.NOT_CONNECTED, link.DriverSerialPortInit());
            Assert.Equal((int)ErrorCode.NOT_CONNECTED, link.GetDispenserModel());
            Assert.False(answered);
            Assert.Contains("COM1 GetModel: ", DeviceLog);
        }
    }
}
