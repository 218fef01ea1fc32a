// Stands in for the dispenser driver's communication layer (SollaTra.ColorExpert.Communication), a device: the
// exception that a command fails with when the dispenser does not answer, with the driver's result code. No command
// reaches a dispenser here, so nothing throws it; the scheme window catches it around its commands.
using System;

namespace SollaTra.ColorExpert.Communication
{
    public class CommException : Exception
    {
        public int resultcode { get; }
    }
}
