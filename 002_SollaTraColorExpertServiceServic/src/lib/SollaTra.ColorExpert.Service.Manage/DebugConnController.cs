using System;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Service.Manage;

namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>How the dispenser is linked: its model (a DispenserDesc), protocol (a LinkProtocol), serial port and IP.</summary>
    public class DispenserConnInfo
    {
        public int CODE { get; set; }
        public int PROTOCOL { get; set; }
        public string PORT_FLAG { get; set; }
        public string MACHINE_IP { get; set; }

        /// <summary>The link type follows the protocol (LINK_TYPE and LinkProtocol list the same links in the same order).</summary>
        public int LINKTYPE => PROTOCOL;

        /// <summary>Back to a serial link on COM1, no IP; the model stays.</summary>
        public void Reset()
        {
            PROTOCOL = (int)LinkProtocol.Serial;
            PORT_FLAG = "COM1";
            MACHINE_IP = "";
        }
    }

    /// <summary>The link test of the debug wizard: opens the link, asks the model and initialises the driver.</summary>
    public class DebugConnController
    {
        public event EventHandler<ResultEventArgs> DispenserChanged;
        public event EventHandler<ResultEventArgs> DriverInitConnected;

        /// <summary>The link settings (DispenserConnection.xml); null before Initialize.</summary>
        public DispenserConnInfo DispenserConnInfo { get; private set; }

        public InstallWizard InstallWizard { get; set; }

        string Link => DispenserConnInfo.LINKTYPE == (int)LINK_TYPE.LINK_SERIAL ? DispenserConnInfo.PORT_FLAG : DispenserConnInfo.MACHINE_IP;

        /// <summary>Takes the saved link settings; without load, starts from the default serial link.</summary>
        public void Initialize(bool load)
        {
            DispenserConnInfo = load ? ConfigHelper.Load<DispenserConnInfo>("DispenserConnection") : new DispenserConnInfo();
            if (!load || DispenserConnInfo.PORT_FLAG == null)
                DispenserConnInfo.Reset();
        }

        /// <summary>Opens the link; the driver's error code (ErrorCode.NONE when open).</summary>
        public int DriverSerialPortInit()
        {
            return DriverLink.Send(Link, "OpenPort").ErrorCode;
        }

        public void DriverClosePort()
        {
            DriverLink.Send(Link, "ClosePort");
        }

        /// <summary>Asks the dispenser for its model; DispenserChanged reports it when it answers.</summary>
        public int GetDispenserModel()
        {
            DriverResult result = DriverLink.Send(Link, "GetModel");
            if (result.Success)
                DispenserChanged?.Invoke(this, Args(result));
            return result.ErrorCode;
        }

        /// <summary>Saves the link settings and initialises the driver on them; DriverInitConnected reports the result.</summary>
        public int DriverInit()
        {
            ConfigHelper.Save("DispenserConnection", DispenserConnInfo);
            DriverResult result = DriverLink.Send(Link, "Init");
            DriverInitConnected?.Invoke(this, Args(result));
            return result.ErrorCode;
        }

        static ResultEventArgs Args(DriverResult result)
        {
            return new ResultEventArgs { Error = new ErrorResult { Result = result.ErrorCode, Description = result.Message } };
        }
    }
}
