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
        public void ASavedDispenserConfigurationIsReadBackAndFoundUnchanged()
        {
            var controller = new DriverConfigController();
            DispenserConfig config = controller.ReadDispenserConfig();
            config.DispenserCode = "COM";
            config.SpargeTime = "08:30";
            config.ToleranceSettings = new List<KeyValuePair<double, double>> { new KeyValuePair<double, double>(0.5, 2), new KeyValuePair<double, double>(0.1, 1) };
            controller.SaveDispenserConfig(config);

            var reread = new DriverConfigController();
            DispenserConfig saved = reread.ReadDispenserConfig();
            Assert.Equal("08:30", saved.SpargeTime);
            Func<string, bool> unchanged = tolerances => reread.CheckDispenserConfigsChanged(false, "COM", null, "", "", "", 0, "08:30", 0, false, false, false,
                0, 0, 0, 0, 0, 0, 0, null, false, false, false, null, 0, 0, 0, 0, 0, null, "", 0, false, null, tolerances, ";", null, null);
            Assert.True(unchanged("0.1,0.5;1,2"));
            Assert.False(unchanged("0.1;1"));
        }

        [Fact]
        public void FineTunedCalibrationDataReplaceOnlyTheirChannel()
        {
            var records = new CalRecordManageController("D1");
            records.SaveCalDatas(1, new List<CheckData> { new CheckData { CanisterId = 1, StepIndex = 0, Amount = 10 }, new CheckData { CanisterId = 2, StepIndex = 0, Amount = 20 } });
            records.SaveCalDatas(1, new List<CheckData> { new CheckData { CanisterId = 1, StepIndex = 0, Amount = 15 } });

            Assert.Equal(new[] { 15 }, records.GetCalDatas(1).Select(d => d.Amount));
            Assert.Equal(new[] { 20 }, records.GetCalDatas(2).Select(d => d.Amount));
        }
    }
}
