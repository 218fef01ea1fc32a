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
        readonly string folder = ConfigurationManager.Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public CanisterAndBaseTests()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "CommonParamDictionary.config"), "TintPath=" + Path.Combine(folder, "Tint"));
        }

        [Fact]
        public void ACanisterEditedOnTheNewDispenserIsSavedAndReadBack()
        {
            var wizard = new CreateDriverController();
            wizard.CreateDispenser();
            try
            {
                CanisterConfigController canisters = CanisterConfigController.Instance;
                CanistersConfig shown = canisters.GetCansConfigData(canisters.SysConfigManage.CanisterConfig.CanisterConfigs[0]);
                shown.Values[4].CanisterInfo.Density = 1.25;
                Assert.True(CanisterDatabaseManager.Instance.UpdateCanistersData(shown));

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
        public void AutomaticGroupingOrdersTheCanistersColorantsByTheTintingStrengthLetterOfTheSchemePrefix()
        {
            CanisterDatabaseManager.Instance.UpdateCanistersData(new CanistersConfig { Values = new List<CanisterConfig> {
                new CanisterConfig { CanAdd = 1, Code = "P0YB1", Material = "Yellow" }, new CanisterConfig { CanAdd = 2, Code = "P0RB2", Material = "Red" },
                new CanisterConfig { CanAdd = 3, Code = "P0RB1", Material = "Red" } } });
            var util = new PasteUtil();
            List<PasteModel> assigned = util.CurrentPastes;

            Assert.Equal(new[] { "P0RB1", "P0RB2", "P0YB1" }, util.OrderByTintingStrength(assigned).Select(p => p.COLORANT_CODE));
            Assert.Equal(new[] { 'Y', 'R' }, assigned.Select(p => p.COLORANT_CODE[util.TintingStrengthIndex]).Distinct());
            Assert.Equal("Red", util.FilterCurrentPaste("P0RB2").COLORANT_NAME);
            Assert.Null(util.FilterCurrentPaste("P0"));

            File.AppendAllText(Path.Combine(folder, "CommonParamDictionary.config"), "\nColorantCodePrefixBScheme=P0XB.");
            Assert.Equal(new[] { "P0RB1", "P0YB1", "P0RB2" }, util.OrderByTintingStrength(assigned).Select(p => p.COLORANT_CODE));
        }

        [Fact]
        public void APrintedBaseIsSavedAndALeftPageGivesItBackByItsCoatingName()
        {
            BasePrintConfigController bases = BasePrintConfigController.Instance;
            Func<IEnumerable<string>> printed = () => XDocument.Load(Path.Combine(folder, "BasePrint.xml")).Descendants("PrintBases").Elements().Select(e => e.Value);
            bases.KeepConfig();
            var added = new BasePrintInfo { CoatingName = "W" + Guid.NewGuid().ToString("N") };
            bases.SelBasesSetCollection.Add(added);
            bases.MoveBaseSet(added);
            bases.SaveConfig();
            Assert.Contains(added.CoatingName, printed());

            bases.KeepConfig();
            bases.AddBaseSet(added);
            bases.SaveConfig();
            Assert.True(bases.RevertConfigFromBuffer());
            Assert.Contains(bases.BaseSetCollection, b => b.CoatingName == added.CoatingName);
            Assert.DoesNotContain(bases.SelBasesSetCollection, b => b.CoatingName == added.CoatingName);
            Assert.Contains(added.CoatingName, printed());
        }
    }
}
