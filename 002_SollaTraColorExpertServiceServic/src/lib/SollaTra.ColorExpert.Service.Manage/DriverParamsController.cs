using System;
using System.Collections.ObjectModel;
using System.Linq;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>Reads and writes the device parameters of the dispenser devices through the driver.</summary>
    public class DriverParamsController
    {
        public event EventHandler<ResultEventArgs> DriverInitConnected;
        public event EventHandler<ResultEventArgs> ReadDriverParamsDone;
        public event EventHandler<ResultEventArgs> WriteDriverParamsDone;

        public ObservableCollection<DriverParams> DispenserParams { get; private set; } = new ObservableCollection<DriverParams>();

        /// <summary>The index of the device chosen (checked) in DispenserParams.</summary>
        public int SelDeviceIndex { get; private set; }

        string Device => DispenserParams[SelDeviceIndex].DriverPath;

        /// <summary>Connects the driver to the chosen one of the devices; DriverInitConnected reports the result.</summary>
        public bool InitDriver(ObservableCollection<DriverParams> devices, bool reconnect)
        {
            DispenserParams = devices;
            SelDeviceIndex = Math.Max(0, DispenserParams.ToList().FindIndex(p => p.IsChecked));
            DriverResult result = DriverLink.Send(Device, reconnect ? "Reconnect" : "Connect");
            DriverInitConnected?.Invoke(this, DriverLink.Args(result, nameof(InitDriver)));
            return result.Success;
        }

        public void ReadDriverParams()
        {
            ReadDriverParamsDone?.Invoke(this, DriverLink.Args(DriverLink.Send(Device, "ReadParams"), nameof(ReadDriverParams)));
        }

        public void WriteDriverParams()
        {
            WriteDriverParamsDone?.Invoke(this, DriverLink.Args(DriverLink.Send(Device, "WriteParams"), nameof(WriteDriverParams)));
        }
    }
}
