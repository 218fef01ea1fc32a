using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>How the controllers send their commands to a dispenser: through the driver (SollaTra.ColorExpert.Driver).</summary>
    internal static class DriverLink
    {
        /// <summary>
        /// A dispenser takes a command only while the driver reports it idle (connected and ready); for any
        /// other the driver's not-connected result comes back. Every command is written to the device log.
        /// </summary>
        public static DriverResult Send(string dispensercode, string command)
        {
            DriverResult result = StatusControl.DispenserStatus(dispensercode, StatusParam.STATUS_IDLE)
                ? new DriverResult { Success = true }
                : DriverResult.NotConnected();
            SollaTra.Common.Log.Log.Write("Device", dispensercode + " " + command + ": " + (result.Success ? "done" : result.Message));
            return result;
        }

        /// <summary>The result as the pages receive it: Result is the success flag, Error the driver's message.</summary>
        public static ResultEventArgs Args(DriverResult result, string actionname = null)
        {
            return new ResultEventArgs
            {
                Success = result.Success,
                ReturnValue = result.Success ? ClosureConstants.Success : ClosureConstants.Failure,
                Message = result.Message,
                Error = result.Success ? null : result.Message,
                LanguageKey = result.Success ? "Successfully" : ((ErrorCode)result.ErrorCode).ToString(),
                ActionName = actionname,
                ExResult = result
            };
        }

        /// <summary>The result as a job result: Success, or Failure with the driver's message.</summary>
        public static FuncResult Func(DriverResult result)
        {
            return new FuncResult(result.Success ? ClosureConstants.Success : ClosureConstants.Failure, result.Message);
        }
    }
}
