/*
 * Holds one connection to a scale through a native library and stores its handle, open flag,
 * connection string and last reply text. Connect and Disconnect manage the handle. ExecuteCommand
 * sends a wide-character command and keeps the reply buffer for callers to parse.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace App
{
    class ScaleNativeSession
    {
        internal bool IsOpen;
        /// <summary>
        /// A positive value is treated as a valid handle, and zero or less means opening failed.
        /// </summary>
        internal int SessionHandle;
        /// <summary>
        /// Each ExecuteCommand call replaces this, so it holds only the latest command's reply.
        /// </summary>
        internal StringBuilder ResponseBuffer;
        internal string ConnectionString = "";
        [DllImport("scal_cli.dll", EntryPoint = "scale_open")]
        internal static extern int ScaleOpen(string connectionString, string options);
        [DllImport("scal_cli.dll", EntryPoint = "scale_close")]
        internal static extern int ScaleClose(Int32 handle);
        [DllImport("scal_cli.dll", EntryPoint = "scale_write")]
        internal static extern int ScaleWrite(Int32 handle, string command, Int32 length);
        [DllImport("scal_cli.dll", EntryPoint = "scale_read")]
        internal static extern int ScaleRead(Int32 handle, [MarshalAs(UnmanagedType.LPStr)] StringBuilder buffer, UInt32 bufferSize);
        [DllImport("scal_cli.dll", EntryPoint = "scale_command")]
        internal static extern int ScaleCommand(Int32 handle, string command, UInt32 length, [MarshalAs(UnmanagedType.LPStr)] StringBuilder buffer, UInt32 bufferSize, ref UInt32 bytesRead);
        /// <summary>
        /// The command and the reply are marshalled as UTF-16. The length passed is the command's
        /// character count, and the buffer size is the StringBuilder's capacity.
        /// </summary>
        [DllImport("scal_cli.dll", EntryPoint = "scale_command_unicode", CallingConvention = CallingConvention.StdCall)]
        private static extern int ScaleCommandUnicode(Int32 handle, [MarshalAs(UnmanagedType.LPWStr)] string command, UInt32 length, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder buffer, UInt32 bufferSize, ref UInt32 bytesRead);
        [DllImport("scal_cli.dll", EntryPoint = "scale_force_exit")]
        internal static extern int ScaleForceExit(string connectionString);
        /// <summary>
        /// Force-exits any earlier session for this string before opening. If no positive handle
        /// comes back, it force-exits again and tries once more, and it returns whether a positive
        /// handle was obtained.
        /// </summary>
        internal bool Connect(string connectionString)
        {
            this.ConnectionString = connectionString;
            ScaleForceExit(connectionString);
            SessionHandle = ScaleOpen(connectionString, "");
            if (SessionHandle > 0)
            {
                this.IsOpen = true;
            }
            else
            {
                int exitResult = ScaleForceExit(connectionString);
                SessionHandle = ScaleOpen(connectionString, "");
                if (SessionHandle > 0)
                {
                    // This path marks the session open before returning true.
                    this.IsOpen = true;
                    return true;
                }
                this.IsOpen = false;
            }
            return this.IsOpen;
        }
        internal bool Disconnect()
        {
            // Returns true without any native call when the session is not open. Otherwise it
            // closes by handle, or force-exits by connection string when there is no positive
            // handle. It then returns the open flag, which is false after a positive native result
            // and true when the close reported no success.
            if (this.IsOpen == false) return true;
            int result = 0;
            if (SessionHandle > 0)
            {
                result = ScaleClose(SessionHandle);
            }
            else
            {
                result = ScaleForceExit(ConnectionString);
            }
            if (result > 0)
            {
                this.IsOpen = false;
            }
            return this.IsOpen;
        }
        public int SendCommandUnicode(int handle, string command, StringBuilder response)
        {
            UInt32 bytesRead = 0;
            return ScaleCommandUnicode(handle, command, (UInt32)command.Length, response, (UInt32)response.Capacity, ref bytesRead);
        }
        internal int ExecuteCommand(string commandText)
        {
            try
            {
                string command = commandText;
                // The buffer's capacity is passed as the reply size limit.
                StringBuilder response = new StringBuilder(1024);
                UInt32 bytesRead = 0;
                // A negative handle is only logged, and the native call is still made with it.
                if (SessionHandle < 0)
                {
                    Console.WriteLine(StringTable.Resolve(126846));
                }
                int result = ScaleCommandUnicode(SessionHandle, command, (UInt32)command.Length, response, (UInt32)response.Capacity, ref bytesRead);
                this.ResponseBuffer = response;
                return result;
            }
            catch (Exception e)
            {
                // Any exception, including a failure to load the native library, goes to the error
                // reporter, and 0 is returned if control comes back.
                ErrorReporter.LogExceptionAndExit(e);
                return 0;
            }
        }
    }
}
