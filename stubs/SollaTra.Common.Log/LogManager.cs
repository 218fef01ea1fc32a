// Stands in for the maker's SollaTra.Common.Utility.Log: device (serial port) faults go to the "Device" log.
using System;

namespace SollaTra.Common.Utility.Log
{
    public static class LogManager
    {
        public static void WriteDevLog(string text, Exception ex)
        {
            global::SollaTra.Common.Log.Log.Write("Device", ex == null ? text : text + Environment.NewLine + ex);
        }
    }
}
