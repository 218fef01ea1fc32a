/*
 * Writes text to a file, replacing its earlier contents, and returns 1 when no exception occurs.
 */
using System;
using System.IO;

namespace App
{
    class FileWriter
    {
        internal int WriteFile(String filePath, String content)
        {
            File.Create(filePath).Close();
            StreamWriter writer = new StreamWriter(filePath);
            writer.Write(content);
            writer.Close();

            return 1;
        }
    }
}
