// The droplet pump controller card's configuration: its devices, their pumps and pump heads, and the imagers on
// their ports. Public fields, as the card's JSON form names them.
using System.Collections.Generic;

namespace SollaTra.ColorExpert.Service.Droplets
{
    public enum DropletsBoardAssemblyName
    {
        SollatraDropletsBoard
    }

    public enum LuaAssemblyFileName
    {
        SollatraLua64
    }

    public enum PumpModels
    {
        None
    }

    public enum ePumpKinds
    {
    }

    public enum ePumpValveCtrlMode
    {
    }

    public class ImageDevice
    {
        public byte pageNumber;
        public byte xCount;
        public byte yCount;
    }

    public class PumpHeadConfig
    {
        public double fPortion;
        public int iPort;
        public string pumpHeadModel;
        public ePumpKinds pumpKind;
    }

    public class PumpConfig
    {
        public PumpModels pumpModel;
        public int pumpType;
        public double fPumpMinSpeed;
        public double fPumpMaxSpeed;
        public double fDefaultSpeed;
        public double fPumpLineMax;
        public double fDefaultCleanUpSpeed;
        public int uiPumpH;
        public int iPumpPulseEquivalent;
        public double fRevisionVol;
        public int iPumpConfigMaxSpeed;
        public List<PumpHeadConfig> listPumpHead = new List<PumpHeadConfig>();
    }

    public class RootPumpControllerCardTo_0
    {
        public class SubPump
        {
            public PumpConfig pumpCfg;
            public List<ImageDevice> lisDeviceId = new List<ImageDevice>();
        }

        public List<SubPump> deviceList = new List<SubPump>();
        /// <summary>Each device's card in JSON, by the device's port.</summary>
        public Dictionary<string, string> listOffsetTempMap = new Dictionary<string, string>();
        public ePumpValveCtrlMode pumpValveCtrlMode;
        public int canType;
        public double valveDelay;
        public int iBaseDropletRevisionVol;
        public int iBaseMaxDroplet;
    }

    public class PumpConfigSet
    {
        public RootPumpControllerCardTo_0 PumpControllerCardIo = new RootPumpControllerCardTo_0();
    }

    public class SoftLockConfigSet
    {
        public int SoftType;
        public string SoftLockCode;

        /// <summary>Back to no lock: type 0, no code.</summary>
        public void Initializer()
        {
            SoftType = 0;
            SoftLockCode = null;
        }
    }

    /// <summary>A row of the DevicePort table: a pump on a port of a controller device.</summary>
    public class DevicePort
    {
        public string DeviceName;
        /// <summary>The device's own port.</summary>
        public string Port;
        /// <summary>The pump's port on the device.</summary>
        public string PortName;
        public string PumpName;
        public string PumpModel;
    }

    /// <summary>A row of the PumpGraph table: the speeds and volumes of a pump.</summary>
    public class PumpGraphTable
    {
        public string PumpName;
        public int PumpType;
        public double MinSpeed;
        public double MaxSpeed;
        public double DefaultSpeed;
        public double PumpLineMax;
        public double DefaultCleanUpSpeed;
        public int UiPumpH;
        public int IPumpPulseEquivalent;
        public double RevisionVol;
        public int IPumpConfigMaxSpeed;
    }

    /// <summary>A row of the PumpHead table.</summary>
    public class PumpHead
    {
        public string PumpName;
        public int PumpKind;
        public int IPort;
        public double Portion;
        public string PumpHeadModel;
    }

    /// <summary>A row of the ImagerDeviceInfo table: an imager on a pump's port.</summary>
    public class ImagerDeviceInfo
    {
        public string PortName;
        public int PageNumber;
        public int XCount;
        public int YCount;
    }

    /// <summary>The droplet board's settings.</summary>
    public class DropletsConfig
    {
        public int iPumpValveCtrlMode;
        public int iCanteenType;
        public double fValveDelay;
    }
}
