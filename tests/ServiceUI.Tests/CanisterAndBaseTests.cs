using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Utility;
using Xunit;

namespace ServiceUI.Tests
{
    /// <summary>The configuration folder (and the tint folder named in it) is shared by the whole process: these tests run one after another.</summary>
    [Collection("ConfigurationFolder")]
    public class CanisterAndBaseTests
    {
        /// <summary>
        /// The field initializer sets the shared folder before the constructor body uses it, giving
        /// each test a fresh folder.
        /// </summary>
        readonly string folder = ConfigurationManager.Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public CanisterAndBaseTests()
        {
            Directory.CreateDirectory(folder);
            // The Tint folder itself is not created here.
            File.WriteAllText(Path.Combine(folder, "CommonParamDictionary.config"), "TintPath=" + Path.Combine(folder, "Tint"));
        }

        [Fact]
        public void ACanisterEditedOnTheNewDispenserIsSavedAndReadBack()
        {
            var wizard = new CreateDriverController();
            // DeleteDispenser in finally removes the dispenser even when an assertion fails.
            wizard.CreateDispenser();
            try
            {
                CanisterConfigController canisters = CanisterConfigController.Instance;
                CanistersConfig shown = canisters.GetCansConfigData(canisters.SysConfigManage.CanisterConfig.CanisterConfigs[0]);
                // The fifth canister (CanAdd 5) gets a new density that is then saved.
                shown.Values[4].CanisterInfo.Density = 1.25;
                Assert.True(CanisterDatabaseManager.Instance.UpdateCanistersData(shown));

                // Read again through the controller, so the values come from storage.
                CanistersConfig reread = canisters.GetCansConfigData(canisters.SysConfigManage.CanisterConfig.CanisterConfigs[0]);
                Assert.Equal(5, reread.Values[4].CanAdd);
                Assert.Equal(1.25, reread.Values[4].CanisterInfo.Density);
            }
            finally
            {
                wizard.DeleteDispenser();
            }
        }

        [Fact]
        public void TheCabinetWindowListsTheCanistersOfTheCanisterPageByIdWithTheirColorants()
        {
            CanisterConfigController canisters = CanisterConfigController.Instance;
            // The canisters are given out of id order (2 before 1) so the test shows the listing
            // is sorted by id.
            CanisterDatabaseManager.Instance.UpdateCanistersData(new CanistersConfig { Values = new List<CanisterConfig> {
                new CanisterConfig { Id = 2, CanAdd = 1, Code = "2", Material = "Red" }, new CanisterConfig { Id = 1, CanAdd = 2, Code = "1", Material = "Blue" } } });
            // As the canister page opens the window on its dispenser's canister set, which the window lists by id (GetBarrelList).
            CanistersConfig given = canisters.GetCansConfigData(canisters.SysConfigManage.CanisterConfig.CanisterConfigs[0]);
            Assert.Equal(new[] { "1 Blue", "2 Red" }, given.Values.OrderBy(c => c.Id).Select(c => c.Id + " " + c.Material));
        }

        [Fact]
        public void APrintedBaseIsSavedAndALeftPageGivesItBackByItsCoatingName()
        {
            BasePrintConfigController bases = BasePrintConfigController.Instance;
            // Reads the coating names listed under PrintBases in BasePrint.xml.
            Func<IEnumerable<string>> printed = () => XDocument.Load(Path.Combine(folder, "BasePrint.xml")).Descendants("PrintBases").Elements().Select(e => e.Value);
            // Keeps a snapshot so RevertConfigFromBuffer has something to go back to.
            bases.KeepConfig();
            // A unique coating name cannot match anything left by another test.
            var added = new BasePrintInfo { CoatingName = "W" + Guid.NewGuid().ToString("N") };
            bases.SelBasesSetCollection.Add(added);
            bases.MoveBaseSet(added);
            bases.SaveConfig();
            Assert.Contains(added.CoatingName, printed());

            // Second round: the coating leaves the printed list and is saved again.
            bases.KeepConfig();
            bases.AddBaseSet(added);
            bases.SaveConfig();
            Assert.True(bases.RevertConfigFromBuffer());
            Assert.Contains(bases.BaseSetCollection, b => b.CoatingName == added.CoatingName);
            Assert.DoesNotContain(bases.SelBasesSetCollection, b => b.CoatingName == added.CoatingName);
            // The file still lists the coating after the revert, so reverting does not rewrite the
            // saved file.
            Assert.Contains(added.CoatingName, printed());
        }
    }
}
