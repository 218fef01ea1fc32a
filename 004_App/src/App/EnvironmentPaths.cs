/*
 * Returns the machine-wide application data folder that all user accounts share.
 */
using System;

namespace App
{
    class EnvironmentPaths
    {
        internal static String GetCommonAppDataFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }
    }
}
