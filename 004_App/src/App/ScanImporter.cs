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
    }
}
