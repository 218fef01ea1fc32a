using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Utility;
using Xunit;

namespace ServiceUI.Tests
{
    [Collection("ConfigurationFolder")]
    public class ConfigurationPagesTests
    {
        public ConfigurationPagesTests()
        {
            ConfigurationManager.Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        }

        [Fact]
        public void ASavedDispenserConfigurationIsReadBackWithItsScalePortOnTheCalibrationScale()
        {
            // The list returned here is the controller's own. The inserted scale is seen by the
            // pages and must be removed in finally.
            List<ScaleConfig> scales = CalibratorConfigController.Instance.GetScaleConfigs();
            var scale = new ScaleConfig { PortType = DispenserCode.COM };
            // Put first so it is the first COM scale any Find meets.
            scales.Insert(0, scale);
            try
            {
                var controller = new DriverConfigController();
                DispenserConfig config = controller.ReadDispenserConfig();
                config.SpargeTime = "08:30";
                config.MaintenanceInterval = 30;
                config.ToleranceSettings = new List<KeyValuePair<double, double>> { new KeyValuePair<double, double>(0.1, 1) };
                config.ScaleConfigs.Find(s => s.PortType == DispenserCode.COM).PortName = "COM7";
                controller.SaveDispenserConfig(config);

                // A new controller reads from the files, not from the instance that saved.
                DispenserConfig saved = new DriverConfigController().ReadDispenserConfig();
                Assert.Equal("08:30", saved.SpargeTime);
                Assert.Equal(30, saved.MaintenanceInterval);
                Assert.Equal(1, saved.ToleranceSettings.Single(p => p.Key == 0.1).Value);
                Assert.Contains("<PortName>COM7</PortName>", File.ReadAllText(Path.Combine(ConfigurationManager.Folder, "Scales.xml")));
            }
            finally
            {
                scales.Remove(scale);
            }
        }

        [Fact]
        public void TheScalesPortSettingsAreSavedAndLeavingWithoutSubmitGoesBackToThoseKept()
        {
            CalibratorConfigController scales = CalibratorConfigController.Instance;
            // ID 99 marks the test scale so finally can remove it.
            var scale = new ScaleConfig { device = new ScaleDevice { ID = 99 }, PortType = DispenserCode.COM };
            scales.GetScaleConfigs().Add(scale);
            scales.ChangeScale(scale, false);
            int baudrate = scales.GetSerialSettings().BaudRate;
            // The snapshot holds the settings before the port changes, including the baud rate
            // read above.
            scales.KeepConfig();
            try
            {
                Assert.True(scales.ChangeScale("COM3", "19200", "7", "Two", "Even"));
                // An unknown parity name is refused and leaves the settings unchanged.
                Assert.False(scales.ChangeScale("COM3", "19200", "7", "Two", "Sideways"));
                scales.SaveConfig();
                Assert.Contains("<BaudRate>19200</BaudRate>", File.ReadAllText(Path.Combine(ConfigurationManager.Folder, "Scales.xml")));

                // Reverting restores the kept settings in memory, though Scales.xml still holds
                // 19200.
                Assert.True(scales.RevertConfigFromBuffer());
                Assert.Equal(baudrate, scales.GetSerialSettings().BaudRate);
                Assert.Null(scales.GetLastScaleConfig().PortName);
            }
            finally
            {
                scales.GetScaleConfigs().RemoveAll(s => s.device.ID == 99);
                // Clears the selection so the next test does not start on the removed scale.
                scales.ChangeScale(null, false);
            }
        }

        [Fact]
        public void FineTunedCalibrationDataReplaceOnlyTheirChannel()
        {
            var records = new CalRecordManageController("D1");
            records.SaveCalDatas(1, new List<CheckData> { new CheckData { CanisterId = 1, StepIndex = 0, Amount = 10 }, new CheckData { CanisterId = 2, StepIndex = 0, Amount = 20 } });
            // The second save holds only canister 1. Canister 2 must keep its amount of 20.
            records.SaveCalDatas(1, new List<CheckData> { new CheckData { CanisterId = 1, StepIndex = 0, Amount = 15 } });

            Assert.Equal(new[] { 15 }, records.GetCalDatas(1).Select(d => d.Amount));
            Assert.Equal(new[] { 20 }, records.GetCalDatas(2).Select(d => d.Amount));
        }
    }
}
