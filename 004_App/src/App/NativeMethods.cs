/*
 * Declares the kernel32 LoadLibrary and GetProcAddress entry points, so a native DLL can be loaded
 * at run time and an exported function's address looked up by name. This only works on Windows.
 */
using System;
using System.Runtime.InteropServices;

namespace App
{
    internal static class NativeMethods
    {
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        internal static extern IntPtr LoadLibrary(string fileName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
        internal static extern IntPtr GetProcAddress(IntPtr module, string procName);
    }
}
