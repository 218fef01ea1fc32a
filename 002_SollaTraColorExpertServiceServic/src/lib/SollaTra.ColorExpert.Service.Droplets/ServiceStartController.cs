// Stands in for starting the droplet board, a device (the pump controller card and the board process that drives it),
// which this program's own service starts. Init checks the configurations it is given, as the start does: a missing
// one ends the start with its code; with all of them the service is up (commands to the dispenser then answer
// "not connected" through the driver's stand-in).
using System;
using System.Collections.Generic;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.Droplets
{
    public class ServiceStartController : IDisposable
    {
        private readonly List<KeyValuePair<ServiceResultCode, object>> configs;

        /// <summary>The two unnamed configurations (the splash passes null) are not needed to start.</summary>
        public ServiceStartController(object serviceconfig, PumpConfigSet pumpconfig, Dictionary<string, string> cntbasicconfig,
            Dictionary<string, string> collimatorconfig, Dictionary<string, string> cameraconfig, object unused1, object unused2,
            Dictionary<string, string> connectorconfig)
        {
            configs = new List<KeyValuePair<ServiceResultCode, object>>
            {
                new KeyValuePair<ServiceResultCode, object>(ServiceResultCode.ServiceConfigIsNull, serviceconfig),
                new KeyValuePair<ServiceResultCode, object>(ServiceResultCode.PumpConfigIsNull, pumpconfig),
                new KeyValuePair<ServiceResultCode, object>(ServiceResultCode.CntBasicConfigIsNull, cntbasicconfig),
                new KeyValuePair<ServiceResultCode, object>(ServiceResultCode.CollimatorConfigIsNull, collimatorconfig),
                new KeyValuePair<ServiceResultCode, object>(ServiceResultCode.CameraConfigIsNull, cameraconfig)
            };
        }

        /// <summary>Progress of the start; one without an error means the service is up.</summary>
        public event EventHandler<ResultEventArgs> InitProgress;
        /// <summary>The end of the start; its Error names the ServiceResultCode that stopped it.</summary>
        public event EventHandler<ResultEventArgs> ServiceInited;

        /// <summary>False, with ServiceInited naming the first missing configuration; else true, with InitProgress reporting the service up.</summary>
        public bool Init()
        {
            foreach (var config in configs)
            {
                if (config.Value == null)
                {
                    ServiceInited?.Invoke(this, new ResultEventArgs { Success = false, Error = config.Key.ToString() });
                    return false;
                }
            }
            InitProgress?.Invoke(this, new ResultEventArgs { Success = true });
            return true;
        }

        /// <summary>No board process is held; a disposed controller raises nothing more.</summary>
        public void Dispose()
        {
            InitProgress = null;
            ServiceInited = null;
        }
    }
}
