using System;
using System.IO;
using SollaTra.ColorExpert.Service.Droplets;
using SollaTra.Common.Utility;
using SollaTra.Service.Manage;
using Xunit;

namespace ServiceUI.Tests
{
    /// <summary>The configuration folder is shared by the whole process: these tests run one after another.</summary>
    [Collection("ConfigurationFolder")]
    public class DropletsTests
    {
        static string NewFolder(params string[] files)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            for (int i = 0; i < files.Length; i += 2)
                File.WriteAllText(Path.Combine(dir, files[i]), files[i + 1]);
            return ConfigurationManager.Folder = dir;
        }

        [Fact]
        public void TablesAreReadAndThePumpConfigurationIsSavedAndReadBack()
        {
            string folder = NewFolder("DevicePort.json", "[{\"DeviceName\":\"Card1\",\"Port\":\"COM3\",\"PortName\":\"P1\",\"PumpName\":\"G40\",\"PumpModel\":\"\"},"
                + "{\"DeviceName\":\"Card2\",\"Port\":\"COM4\",\"PortName\":\"P1\",\"PumpName\":\"G40\"},{\"DeviceName\":\"Card1\",\"Port\":\"COM3\",\"PortName\":\"P2\",\"PumpName\":\"G60\"}]",
                "PumpGraph.json", "[{\"PumpName\":\"G60\",\"MaxSpeed\":12.5,\"PumpType\":2}]");
            Assert.Equal(new[] { "Card1", "Card2" }, DropletsTableManager.GetAllDeviceNames());
            Assert.Equal("COM3", DevicePortTableManager.GetPort("Card1"));
            Assert.Equal(new[] { "P1", "P2" }, DevicePortTableManager.GetPortListByDeviceName("Card1").ConvertAll(p => p.PortName));
            Assert.Equal(12.5, PumpGraphTableManager.GetPumpGraph("G60").MaxSpeed);
            Assert.Null(PumpGraphTableManager.GetPumpGraph("G40"));
            Assert.Null(DropletsTableManager.GetConfig());
            Assert.Null(ConfigTableManager.PumpConfigSet);

            var set = new PumpConfigSet();
            set.PumpControllerCardIo.canType = 2;
            set.PumpControllerCardIo.valveDelay = 0.5;
            set.PumpControllerCardIo.listOffsetTempMap.Add("COM3", "{}");
            ConfigTableManager.SaveConfig(set);
            Assert.Same(set, ConfigTableManager.PumpConfigSet);

            NewFolder();
            Assert.Null(ConfigTableManager.PumpConfigSet);
            ConfigurationManager.Folder = folder;
            RootPumpControllerCardTo_0 card = ConfigTableManager.PumpConfigSet.PumpControllerCardIo;
            Assert.Equal(2, card.canType);
            Assert.Equal(0.5, card.valveDelay);
            Assert.Equal("{}", card.listOffsetTempMap["COM3"]);
        }

        [Fact]
        public void TheMachineDescriptionNamesItsEquipment()
        {
            string folder = NewFolder("Machine.config", "Equipment = M16\nPositions=16\n");
            var machine = MappingDescription.getMachConfig(folder);
            Assert.Equal(EnumEquipment.M16, machine.Item1);
            Assert.Equal("16", machine.Item2["Positions"]);
            Assert.Null(MappingDescription.getMachConfig(NewFolder("Machine.config", "Equipment=X11\n")));
            Assert.Null(MappingDescription.getMachConfig(NewFolder()));
        }
    }
}
