/*
 * Builds temp-folder paths by joining DateHelper.FormatNow(), a resolved separator,
 * GenerateRandomLetters(10), another resolved entry and the file name with that entry removed.
 * Also deletes a file only if it exists.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace App
{
    class TempFileHelper
    {
        internal static String GetTempFilePath(String fileName)
        {
            fileName = fileName.Replace(StringTable.Resolve(46529), "");

            return Path.Combine(Path.GetTempPath(), DateHelper.FormatNow() + StringTable.Resolve(14780) + StringHelper.GenerateRandomLetters(10) + StringTable.Resolve(46529) + fileName);
        }

        internal static void DeleteFileIfExists(String filePath)
        {
            if (System.IO.File.Exists(filePath))
                System.IO.File.Delete(filePath);
        }
    }
}
