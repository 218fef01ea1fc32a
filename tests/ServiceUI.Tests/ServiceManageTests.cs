using System;
using System.IO;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Utility;
using Xunit;

namespace ServiceUI.Tests
{
    /// <summary>The configuration folder and the logged-on user are shared by the whole process: these tests run one after another.</summary>
    [Collection("ConfigurationFolder")]
    public class ServiceManageTests
    {
        enum Visibility { Visible, Hidden, Collapsed }

        [Fact]
        public void SettingsAreSavedToTheConfigurationFolderAndReadBack()
        {
            ConfigurationManager.Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Parameter expert = ParameterManage.GetExpertParameter();
            Assert.Equal("0", expert.CalibrateAllSmallPumps);
            expert.CalibrateAllSmallPumps = "1";
            expert.DbExportPath = "exports";
            ParameterManage.SetExpertParameter(expert);
            new DriverManageController { MultiDispenser = true, ColorDispensers = "A,C" };

            Assert.Equal("1", ParameterManage.GetExpertParameter().CalibrateAllSmallPumps);
            Assert.Equal("exports", ParameterManage.GetExpertParameter().DbExportPath);
            Assert.Equal("0", ParameterManage.GetGeneralParameter().DataBackup);
            var drivers = new DriverManageController();
            Assert.True(drivers.MultiDispenser);
            Assert.Equal("A,C", drivers.ColorDispensers);
        }

        [Fact]
        public void CommandsWithoutADispenserEndInTheDriversFailure()
        {
            ResultEventArgs message = null;
            CalibrationController calibration = CalibrationController.GetInstance();
            EventHandler<ResultEventArgs> show = (s, e) => message = e;
            calibration.ShowMessage += show;
            try
            {
                Assert.Equal(DriverResult.NotConnectedMessage, calibration.CmdSuspend());
                Assert.Equal((int)ErrorCode.NOT_CONNECTED, (int)message.Result);
                Assert.Equal("Suspend", message.ActionName);
            }
            finally
            {
                calibration.ShowMessage -= show;
            }
        }

        [Fact]
        public void RightsFollowTheLevelOfTheUserLoggedOn()
        {
            GlobalContext.LoginUser = new User { Code = "op", Level = (short)LoginedUserLevel.Operator };
            Assert.Equal(LoginedUserLevel.Operator, LoginedUserService.GetInstance().CurrentLevel);
            Assert.False(UserRightControl.Equals(true));
            Assert.Equal(Visibility.Collapsed, UserRightControl.GetVisibility(Visibility.Visible));

            GlobalContext.LoginUser = new User { Code = "su", Level = (short)LoginedUserLevel.Super };
            Assert.True(UserRightControl.Equals(true));
            Assert.False(UserRightControl.Equals(false));
            Assert.Equal(Visibility.Visible, UserRightControl.GetVisibility(Visibility.Visible));
        }
    }
}
