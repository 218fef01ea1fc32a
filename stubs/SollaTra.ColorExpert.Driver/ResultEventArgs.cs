// Stands in for the dispenser driver's result events, a device. 002 uses two unlike types under this name, and
// each file finds its own through its usings: the service windows and the driver controllers read
// SollaTra.Common.Utility.ResultEventArgs (Error is a text); the connection wizard (DebugWizardConn), which alone
// imports SollaTra.Service.Manage, reads SollaTra.Service.Manage.ResultEventArgs (Error carries a driver ErrorCode).
using System;
using System.Collections.Generic;
using SollaTra.ColorExpert.Driver.Model;

namespace SollaTra.Common.Utility
{
    public class ResultEventArgs : EventArgs
    {
        /// <summary>
        /// A flag (true: done) for connect and job events, a driver result code (an int) for message events: the
        /// calibration page reads it both ways.
        /// </summary>
        public dynamic Result { get; set; }
        public bool Success
        {
            get { object result = Result; return result is bool && (bool)result; }
            set { Result = value; }
        }
        public object ReturnValue { get; set; }
        public string Message { get; set; }
        public string Msg { get { return Message; } set { Message = value; } }
        public string LanguageKey { get; set; }
        public string ActionName { get; set; }
        public string Error { get; set; }
        public object Data { get; set; }
        public List<object> ResultListSet { get; set; } = new List<object>();
        public CommandType DriverAction { get; set; }
        public DriverResult ExResult { get; set; }
    }
}

namespace SollaTra.Service.Manage
{
    /// <summary>A driver error: Result is an ErrorCode value.</summary>
    public class ErrorResult
    {
        public int Result { get; set; }
        public string Description { get; set; }
    }

    public class ResultEventArgs : EventArgs
    {
        public ErrorResult Error { get; set; }
    }
}
