// Stands in for the dispenser driver (SollaTra.ColorExpert.Driver.Logic), a device: the commands that write
// calibration data back to the dispenser. No dispenser is connected, so each answers failure.
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Driver.Logic
{
    public static class DispenserUtils
    {
        /// <summary>Writes the calibration data of the record's channel back to the dispenser.</summary>
        public static FuncResult SetOtherData(object dispenser, string dispensertype, CalRecord record, int channelid)
        {
            return new FuncResult(ClosureConstants.Failure, DriverResult.NotConnectedMessage);
        }

        /// <summary>Clears the dispenser's calibration cache.</summary>
        public static FuncResult ClearCache(object dispenser)
        {
            return new FuncResult(ClosureConstants.Failure, DriverResult.NotConnectedMessage);
        }
    }
}
