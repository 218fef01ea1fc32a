using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ColorExpertService.CommClient;
using ColorExpertService.Parameters;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Utility;
using Xunit;

namespace ServiceUI.Tests
{
    [Collection("ConfigurationFolder")]
    public class DeviceAndPumpTypeTests
    {
        [Fact]
        public void TheDeviceConfigurationWrittenOnLeavingThePageIsTheOneTheDriverIsConnectedWith()
        {
            ConfigurationManager.Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // Two devices; the second is checked and carries a G60 pump at position 3.
            netConfigureConvert.cfgDevice = new ObservableCollection<DriverParams>
            {
                new DriverParams { DriverPath = "B1" },
                new DriverParams { DriverPath = "B2", IsChecked = true, PumpPosParam = { new PumpParam { PosNum = "3", PumpModel = "G60" } } }
            };
            netConfigureConvert.ConfigureDeviceIndex = 1;
            netConfigureConvert.ReWriteXmlFile();
            // Static state is reset, so InitDriver has to take the device from the file just
            // written.
            netConfigureConvert.cfgDevice = null;
            netConfigureConvert.ConfigureDeviceIndex = 0;

            var parameters = new DriverParamsController();
            Assert.False(parameters.InitDriver(netConfigureConvert.cfgDevice, false));
            Assert.Equal("B2", parameters.DispenserParams[parameters.SelDeviceIndex].DriverPath);
            // The position "3" from the file becomes the integer key 3.
            Assert.Equal("G60", Container.pumpconfigdict[3].defaultnewname);
        }

        [Fact]
        public void APumpTypeAndSchemeSavedByThePageAreWhatTheSchemeWindowReads()
        {
            ConfigurationManager.Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var wizard = new CreateDriverController();
            string code = wizard.CreateDispenser().DispenserCode;
            try
            {
                // The instance is dropped; only setting DefaultDispensers matters, which makes the
                // new dispenser the default.
                new DriverManageController { DefaultDispensers = code };
                var pumptypes = new PumpTypeConfigController();
                Assert.True(pumptypes.InitPumpTypeParam());
                DispenserPumpTypes types = pumptypes.DispenserParams.Single(d => d.DispenserCode == code);
                // Nothing in the program creates a pump type: this one is made by hand.
                var pumptype = new PumpTypeConfig { pumptype = 2, validinamounts = "S,L", PumpModels = { new PumpModel { Model = "S" } } };
                types.PumpTypeConfigs.Add(pumptype);
                pumptypes.SelPumpModel = pumptype.PumpModels[0];
                var scheme = new CorrectionScheme("Fine");
                Container.autocalibrator.addSchemePoint(pumptype, scheme, new CalibratorPoint("S", 1.5, 1, 0, 0, 0, "N"));
                Container.autocalibrator.saveScheme(pumptype, scheme);
                pumptypes.AddCorrectionScheme(scheme);
                // Writes the pump types to the dispenser's path, where getPumpType reads them.
                DriverPathHelper.WriteIndex(types.Path, types);

                PumpTypeConfig read = DCPCache.GetDriverConfig.getPumpType();
                Assert.Equal("S,L", read.validinamounts);
                // 1.5 is the amount given to the CalibratorPoint above.
                Assert.Equal(1.5, read.PumpModels[0].CorrectionScheme.Single(s => s.SchemeName == "Fine").points.Single().amount);
            }
            finally
            {
                wizard.DeleteDispenser();
            }
        }
    }
}
