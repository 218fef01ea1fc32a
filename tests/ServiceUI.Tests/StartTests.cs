using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Service.Droplets;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Language;
using SollaTra.Common.Utility;
using Xunit;

namespace ServiceUI.Tests
{
    /// <summary>The start with the settings, users and language files that ship beside the program.</summary>
    [Collection("ConfigurationFolder")]
    public class StartTests
    {
        static readonly string Shipped = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>As the splash starts the service: up with the shipped configurations, stopped by the first one missing.</summary>
        static (bool started, ResultEventArgs progress, ResultEventArgs inited) StartService()
        {
            ResultEventArgs progress = null, inited = null;
            var start = new ServiceStartController(ServiceContext.ServiceConfigSet, ConfigTableManager.PumpConfigSet, ConfigTableManager.CntBasicConfigSet,
                ConfigTableManager.CollimatorConfigSet, ConfigTableManager.CameraConfigSet, null, null, ConfigTableManager.ConnectorConfigSet);
            start.InitProgress += (s, e) => progress = e;
            start.ServiceInited += (s, e) => inited = e;
            return (start.Init(), progress, inited);
        }

        [Fact]
        public void TheServiceStartsWithTheShippedConfigurationsAndNamesTheOneMissing()
        {
            ConfigurationManager.Folder = Path.Combine(Shipped, "Config");
            var up = StartService();
            Assert.True(up.started);
            Assert.True(up.progress.Success);
            Assert.True(string.IsNullOrEmpty(up.progress.Error));
            Assert.Null(up.inited);

            ConfigurationManager.Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var down = StartService();
            Assert.False(down.started);
            Assert.Null(down.progress);
            Assert.Equal(ServiceResultCode.PumpConfigIsNull.ToString(), down.inited.Error);
        }

        [Fact]
        public void TheShippedUserLogsOnWithHisPasswordOnlyAndGetsHisRight()
        {
            Environment.CurrentDirectory = Shipped;
            Func<string, string> md5 = text => string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
            User admin = UsersDataTableManager.GetUserInfos().Single(u => u.Name == "admin");
            Assert.Equal(md5("admin"), admin.PassWord);
            Assert.NotEqual(md5("wrong"), admin.PassWord);

            GlobalContext.LoginUser = admin;
            Assert.Equal(LoginedUserLevel.Super, LoginedUserService.GetInstance().CurrentLevel);
            Assert.True(UserRightControl.Equals(true));
        }

        [Fact]
        public void TheShippedDispenserIsInUseAndHasACanisterAtEachPosition()
        {
            ConfigurationManager.Folder = Path.Combine(Shipped, "Config");
            List<DispenserInfo> dispensers;
            using (var stream = File.OpenRead(Path.Combine(ConfigurationManager.Folder, "Dispensers.xml")))
                dispensers = (List<DispenserInfo>)new XmlSerializer(typeof(List<DispenserInfo>)).Deserialize(stream);
            Assert.Equal(new[] { "D1" }, dispensers.Where(d => d.DispenserState != "2").Select(d => d.DispenserCode));
            // As the canister controller reads the tint folder (CanisterConfigController.Reload).
            GlobalParam.Instance.CanisterDbManage.LoadOnlyCanisterConfig(CommonMethod.TintPath);
            List<CanisterConfig> canisters = GlobalParam.Instance.CanisterDbManage.Configs;
            Assert.Equal(Enumerable.Range(1, RepairConstant.MAXPOSCOUNT), canisters.Select(c => c.CanAdd));
            Assert.All(canisters, c => Assert.Equal(c.CanAdd, c.CanisterInfo.PosID));
        }

        [Fact]
        public void TheChosenLanguageFileGivesTheTexts()
        {
            string folder = Path.Combine(Shipped, "DACC", "Language");
            Assert.Equal(new[] { "en-US", "zh-CN" }, Directory.GetFiles(folder, "*.lang").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n));
            try
            {
                LanguageTranslate.Current = new LanguageTranslate(folder, "en-US");
                Assert.Equal("Connecting", LanguageUtil.GetValue("Connecting"));
                LanguageTranslate.Current = new LanguageTranslate(folder, "zh-CN");
                Assert.Equal("正在连接", LanguageUtil.GetValue("Connecting"));
                Assert.Equal("用户名或密码错误。", LanguageUtil.GetValue("LogonFailed"));
            }
            finally
            {
                LanguageTranslate.Current = null;
            }
        }
    }
}
