/*
 * Fills the Sections cache from a text results file. The file is read whole in 128-byte chunks,
 * decoded as ASCII and split into lines, which are scanned in order. SplitPair cuts each key/value
 * line apart, and a matching header line starts an inner loop that collects the following lines as
 * float entries into one cached sample.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using RallaFen.Utils.IO.WinAPI;

namespace App
{
    internal class DataFileLoader
    {
        internal ResultCache Sections = new ResultCache();
        internal short Version = 1;

        /// <summary>
        /// Читает файл результатов и заполняет таблицы разделов.
        /// </summary>
        internal void Load(string path)
        {
            // A missing file returns quietly and leaves Sections untouched.
            if (!File.Exists(path))
                return;

            FileReader reader = new FileReader();
            reader.Open(path);
            List<byte> bytes = new List<byte>();
            ASCIIEncoding encoding = new ASCIIEncoding();
            int read;
            // Only the bytes actually read are appended, so the text carries no trailing zero
            // bytes. The empty-line check below stops parsing at the first empty line.
            do
            {
                byte[] buffer = new byte[128];
                read = reader.Read(buffer, 0, buffer.Length);
                for (int k = 0; k < read; k++)
                    bytes.Add(buffer[k]);
            } while (read > 0);
            reader.Close();

            string[] lines = encoding.GetString(bytes.ToArray()).Split(new string[] { StringTable.Resolve(10539) }, StringSplitOptions.None);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                if (line == "")
                    break;
                // A line starting with this marker ends parsing for the rest of the file.
                if (line.IndexOf(StringTable.Resolve(122991)) == 0)
                    return;
                if (line.IndexOf(StringTable.Resolve(19113)) <= -1)
                    continue;

                string[] pair = SplitPair(line);
                if (line.StartsWith(StringTable.Resolve(126351)) && line.EndsWith(StringTable.Resolve(204234)))
                    continue;

                if (line.StartsWith(StringTable.Resolve(47055)) && pair[0] == StringTable.Resolve(204237))
                {
                    Sample3 sample = Sections[pair[1]];
                    // The inner loop consumes lines itself. It stops either with i on the closing
                    // line, which the outer loop's increment then skips, or at the end of the
                    // file.
                    i++;
                    while (i < lines.Length && lines[i] != StringTable.Resolve(47792))
                    {
                        string[] entry = SplitPair(lines[i]);
                        // Text that fails to parse is stored as NaN rather than the 0 that
                        // TryParse leaves, so a bad entry stays distinct from a real zero.
                        float value = float.NaN;
                        if (!float.TryParse(entry[1], out value))
                            value = float.NaN;
                        sample.Table.Values.Add(entry[0], value);
                        i++;
                    }
                    Sections[pair[1]] = sample;
                }
            }
        }

        /// <summary>
        /// Splits on '=' and trims single marker characters. The key loses one leading marker, and
        /// the value loses one trailing closing marker and then the same looked-up marker at either
        /// end. Only the first two pieces are trimmed and read.
        /// </summary>
        private string[] SplitPair(string line)
        {
            string[] parts = line.Split(new char[] { '=' });
            if (parts[0].StartsWith(StringTable.Resolve(126351)) || parts[0].StartsWith(StringTable.Resolve(47055)))
                parts[0] = parts[0].Remove(0, 1);
            if (parts[1].EndsWith(StringTable.Resolve(204234)) || parts[1].EndsWith(StringTable.Resolve(47792)))
                parts[1] = parts[1].Remove(parts[1].Length - 1, 1);
            if (parts[1].StartsWith(StringTable.Resolve(95308)))
                parts[1] = parts[1].Remove(0, 1);
            if (parts[1].EndsWith(StringTable.Resolve(95308)))
                parts[1] = parts[1].Remove(parts[1].Length - 1, 1);
            return parts;
        }
    }
}
