// Stands in for the dispenser driver's communication layer (SollaTra.ColorExpert.Communication), a device:
// a command that the dispenser does not answer fails with a CommException that carries the driver's result code.
using System;

namespace SollaTra.ColorExpert.Communication
{
    public class CommException : Exception
    {
        public CommException(int resultcode, string message) : base(message)
        {
            this.resultcode = resultcode;
        }

        public int resultcode { get; private set; }
    }
}
