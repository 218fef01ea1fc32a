// Stand-in for the spectrophotometer's managed SDK (namespace Xrite.Device_ManagedCpp.TopazManaged), a device.
// No instrument is attached here: every call answers "not connected" (0x2000, the code the program compares
// against) and fills in none of its ref arguments.
namespace Xrite.Device_ManagedCpp.TopazManaged
{
    public class Topaz
    {
        const uint NotConnected = 0x2000;

        public uint connect() { return NotConnected; }
        public uint connect(string address, ref string hostname) { return NotConnected; }
        public uint disconnect() { return NotConnected; }
        public uint getHostname(ref string hostname) { return NotConnected; }
        public uint SetTime(Time time) { return NotConnected; }
        public uint AddJob(string name, string description, int type) { return NotConnected; }
        public uint DeleteJob(string identifier) { return NotConnected; }
        public uint GetJobList(ref Job[] jobs) { return NotConnected; }

        public uint GetJobResult(string identifier, int index, ref Job job, ref Time time, ref Sample sample,
            ref Sample[] samples, ref ProfileData[] profiles)
        {
            return NotConnected;
        }
    }

    public class Job
    {
        public string identifier { get; set; }
        public string name { get; set; }
        public uint status { get; set; }
    }

    public class Time
    {
        public ushort year { get; set; }
        public byte month { get; set; }
        public byte day { get; set; }
        public byte hour { get; set; }
        public byte minute { get; set; }
        public byte second { get; set; }
    }

    public class Sample
    {
        public float[][] spectralValues { get; set; }
        public float[][] LabCh { get; set; }
    }

    public class ProfileData { }
}
