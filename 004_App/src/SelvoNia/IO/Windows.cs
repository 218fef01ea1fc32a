/*
 * Creates a Windows .lnk shortcut named shortcutName in a folder. It points at a target file, uses
 * the given icon and starts in the target's folder.
 */
namespace SelvoNia.IO {
    using System;
    using System.IO;

    public static class Windows
    {
        public static void CreateShortcut(string shortcutName, string shortcutPath, string targetFileLocation, string logo)
        {
            string shortcutLocation = System.IO.Path.Combine(shortcutPath, shortcutName + ".lnk");
            // Instantiates the shell COM object from its CLSID and casts it to WshShell; the
            // shortcut file is written only when Save runs below.
            IWshRuntimeLibrary.WshShell shell = (IWshRuntimeLibrary.WshShell)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8")));

            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutLocation);
            shortcut.Description = shortcutName;
            shortcut.IconLocation = logo;
            shortcut.TargetPath = targetFileLocation;
            shortcut.WorkingDirectory = System.IO.Path.GetDirectoryName(targetFileLocation);
            shortcut.Save();
        }
    }
}
