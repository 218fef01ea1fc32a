using System.Windows.Forms;

namespace App
{
    class ScanImporter
    {
        internal SourceGateway reader;

        internal ScanImporter()
        {
            reader = new SourceGateway();
        }

        /// <summary>
        /// Returns true whenever SaveSeries accepts the source; the results of the connect,
        /// register and disconnect calls that follow are not checked.
        /// </summary>
        internal bool Import(string source)
        {
            if (reader.SaveSeries(
                    source))
            {
                bool connected = reader.Connect();
                reader.Verify();
                string snapshot = reader.ReadSnapshot();
                bool registered = reader.Register(3);
                bool disconnected = reader.Disconnect();
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the chosen connection, a serial port name, is one of the ports present on
        /// this machine.
        /// </summary>
        internal bool IsProtocolEnabled(string protocol)
        {
            return System.Array.IndexOf(new RallaFen.Utils.IO.COM.COMPorts().getCOMPorts(), protocol) > -1;
        }
    }
}
