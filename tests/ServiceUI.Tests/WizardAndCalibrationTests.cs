using System;
using System.IO;
using System.Linq;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Utility;
using Xunit;

namespace ServiceUI.Tests
{
    [Collection("ConfigurationFolder")]
    public class WizardAndCalibrationTests
    {
        [Fact]
        public void TheNewDispenserTakesTheFirstFreeCodeAndCanistersAndLeavesWithAnUnfinishedWizard()
        {
            string folder = ConfigurationManager.Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "CommonParamDictionary.config"), "TintPath=" + Path.Combine(folder, "Tint"));
            // D1 and D3 are taken, so the first free code is D2, filling the gap.
            var taken = new[] { new DispenserInfo { DispenserCode = "D1" }, new DispenserInfo { DispenserCode = "D3" } };
            ConfigHelper.DriverAllDispenserInfos.AddRange(taken);
            try
            {
                var wizard = new CreateDriverController();
                Assert.Equal("D2", wizard.CreateDispenser().DispenserCode);
                Assert.Contains(ConfigHelper.DriverAllDispenserInfos, d => d.DispenserCode == "D2");
                Assert.Contains("D2", File.ReadAllText(Path.Combine(ConfigurationManager.Folder, "Dispensers.xml")));
                // The canister page opens on the new dispenser (its place among those in use) and the canisters made for it.
                int place = ConfigHelper.DriverAllDispenserInfos.Where(d => d.DispenserState != "2").Select(d => d.DispenserCode).ToList().IndexOf("D2");
                CanisterConfigController canisters = CanisterConfigController.Instance;
                // The new dispenser gets canisters with CanAdd 1 to MAXPOSCOUNT, in order.
                Assert.Equal(Enumerable.Range(1, RepairConstant.MAXPOSCOUNT), canisters.GetCansConfigData(canisters.SysConfigManage.CanisterConfig.CanisterConfigs[place]).Values.Select(c => c.CanAdd));
                Assert.NotNull(canisters.Dispensers[place].CanisterConfig.CanisterConfigs[0].CanisterInfo);

                wizard.DeleteDispenser();
                Assert.DoesNotContain(ConfigHelper.DriverAllDispenserInfos, d => d.DispenserCode == "D2");
                Assert.DoesNotContain("D2", File.ReadAllText(Path.Combine(ConfigurationManager.Folder, "Dispensers.xml")));
            }
            finally
            {
                // Removes exactly the entries this test added to the shared list.
                ConfigHelper.DriverAllDispenserInfos.RemoveAll(d => Array.IndexOf(taken, d) >= 0);
            }
        }

        [Fact]
        public void TheDefaultsTickedInTheDispenserListAreTheDispenserTheSessionWorksWith()
        {
            ConfigurationManager.Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var listed = new[] { new DispenserInfo { DispenserCode = "DA", DispenserState = "2" }, new DispenserInfo { DispenserCode = "DB" }, new DispenserInfo { DispenserCode = "DC" } };
            // Inserted at the front so these come before any dispensers already in the list.
            ConfigHelper.DriverAllDispenserInfos.InsertRange(0, listed);
            try
            {
                var drivers = new DriverManageController { MultiDispenser = true };
                // DA has state "2" and is skipped, so DB is the first dispenser the session takes.
                Assert.Equal("DB", SessionCode.GetSessionCode());
                // The first code in the list wins: "DC,DB" gives DC.
                drivers.DefaultDispensers = "DC,DB";
                Assert.Equal("DC", SessionCode.GetSessionCode());
            }
            finally
            {
                ConfigHelper.DriverAllDispenserInfos.RemoveAll(d => Array.IndexOf(listed, d) >= 0);
            }
        }
    }
}
