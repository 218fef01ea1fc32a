using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using SollaTra.ColorExpert.Service.Droplets;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.ColorExpert.Service.ServiceUI;
using SollaTra.Common.Utility;
using Xunit;

namespace ServiceUI.Tests
{
    /// <summary>The start and the logon with the settings and users that ship beside the program.</summary>
    [Collection("ConfigurationFolder")]
    public class StartTests
    {
        static readonly string Shipped = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// As the splash starts the program's own service (AutoConnectionMasterService=true): the service with the
        /// configuration sets, then, once it is up, the users, groups and powers for the logon. The report that stopped it, if any.
        /// </summary>
        static ResultEventArgs StartService()
        {
            ResultEventArgs stopped = null;
            var start = new ServiceStartController(ServiceContext.ServiceConfigSet, ConfigTableManager.PumpConfigSet, ConfigTableManager.CntBasicConfigSet,
                ConfigTableManager.CollimatorConfigSet, ConfigTableManager.CameraConfigSet, null, null, ConfigTableManager.ConnectorConfigSet);
            start.InitProgress += (s, e) =>
            {
                if (string.IsNullOrEmpty(e.Error))
                {
                    ServiceContext.UserInfos = UsersDataTableManager.GetUserInfos();
                    ServiceContext.UserGroupInfos = UserGroupTableManager.SelectAll();
                    ServiceContext.UserPowerInfos = UserPowerTableManager.SelectAll();
                }
            };
            start.ServiceInited += (s, e) => stopped = e;
            start.Init();
            return stopped;
        }

        static string Md5(string text)
        {
            return string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        /// <summary>As the logon page logs a user on: his password's MD5, then his level's right, Super when he holds the superuser power.</summary>
        static void LogOn(string name, string password)
        {
            GlobalContext.LoginUser = ServiceContext.UserInfos.Single(u => u.Name == name && u.PassWord == Md5(password));
            if (UserPowerAnalysis.IsSuperuser() && IndexConstValues.UserRight > (short)LoginedUserLevel.Super)
                IndexConstValues.UserRight = (short)LoginedUserLevel.Super;
        }

        [Fact]
        public void TheStartGoesThroughOnTheShippedSettingsWithTheirUsersAndStopsAtAMissingSet()
        {
            Environment.CurrentDirectory = Shipped;
            ConfigurationManager.Folder = Path.Combine(Shipped, "Config");
            ServiceContext.UserInfos = null;
            Assert.Null(StartService());
            Assert.Equal(new[] { "admin" }, ServiceContext.UserInfos.Select(u => u.Name));

            ConfigurationManager.Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Assert.Equal(ServiceResultCode.PumpConfigIsNull.ToString(), StartService().Error);
        }

        [Fact]
        public void TheShippedUserLogsOnWithTheSuperRightAndAnAdminGetsItOnlyWithTheSuperuserPower()
        {
            Environment.CurrentDirectory = Shipped;
            ServiceContext.UserInfos = UsersDataTableManager.GetUserInfos();
            ServiceContext.UserPowerInfos = new List<UserPower> { new UserPower { Id = 9, Code = "0809" } };
            LogOn("admin", "admin");
            Assert.True(UserRightControl.Equals(true));

            var clerk = new User { Code = "2", Name = "clerk", PassWord = Md5("c"), Level = (short)LoginedUserLevel.Admin };
            ServiceContext.UserInfos.Add(clerk);
            LogOn("clerk", "c");
            Assert.False(UserRightControl.Equals(true));
            clerk.PowerInfos.Add(9);
            LogOn("clerk", "c");
            Assert.True(UserRightControl.Equals(true));
        }
    }
}
