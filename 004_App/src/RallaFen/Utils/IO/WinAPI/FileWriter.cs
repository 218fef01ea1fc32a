using System;

using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace RallaFen.Utils.IO.WinAPI
{
    /// <summary>
    /// Opens an existing file for reading and writing through a raw kernel32 handle; the file is never
    /// created.
    /// </summary>
    public class FileWriter
    {
        const uint GENERIC_READ = 0x80000000;
        const uint GENERIC_WRITE = 0x40000000;
        const uint OPEN_EXISTING = 3;
        IntPtr handle = IntPtr.Zero;

        // Use interop to call the CreateFile function.
        // For more information about CreateFile,
        // see the unmanaged MSDN reference library.
        [DllImport("kernel32", SetLastError = true)]
        static extern IntPtr CreateFile(string FileName,uint DesiredAccess,uint ShareMode,uint SecurityAttributes,uint CreationDisposition,uint FlagsAndAttributes,int hTemplateFile);
        [DllImport("kernel32", SetLastError = true)]
        static extern unsafe bool ReadFile(IntPtr hFile, void* pBuffer, int NumberOfBytesToRead, int* pNumberOfBytesRead, int Overlapped);
        [DllImport("kernel32", SetLastError = true)]
        static extern unsafe bool CloseHandle(IntPtr hObject);

        public bool Open(string FileName)
        {
            // Open the file.
            handle = CreateFile(FileName, GENERIC_READ | GENERIC_WRITE, 0, 0, OPEN_EXISTING, 0, 0);

            // -1 is INVALID_HANDLE_VALUE. Share mode 0 blocks other opens until Close.
            if (handle != IntPtr.Zero && handle != new IntPtr(-1))
                return true;
            else
                return false;
        }
        public unsafe int Read(byte[] buffer, int index, int count)
        {
            int n = 0;
            // The buffer is pinned; index plus count must stay inside it.
            fixed (byte* p = buffer)
            {
                if (!ReadFile(handle, p + index, count, &n, 0))
                    return 0;
            }
            return n;
        }
        /// <summary>
        /// Close once per successful Open; the handle field is not cleared.
        /// </summary>
        public bool Close()
        {
            return CloseHandle(handle);
        }
    }

}
