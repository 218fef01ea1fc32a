/*
 * Rewrites a generated C# source file, picked by the controller's type name, so that one #region
 * block holds lines built from a database table's rows. The file is read whole, and its old block
 * is cut out. The table is queried, and a fresh block is inserted below a second region marker.
 * The block comes from four passes over the same rows, with fixed lines in between, and the file
 * is then overwritten. Each pass skips rows whose comment is empty, so all four passes cover the
 * same rows in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App
{
    class ModelMapGenerator
    {
        internal void RegenerateMappings(object controller, string tableName, SqliteDatabase database)
        {
            string typeName = controller.GetType().FullName.Replace("Controller", "Api");
            // GetDirectoryName is applied three times, so this climbs three levels above the
            // working directory: C:\a\b\c\d gives C:\a. The full type name keeps its namespace
            // dots, so App.UserController becomes the file App.UserApi.cs.
            string fileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.IO.Path.GetDirectoryName(System.IO.Path.GetDirectoryName(System.IO.Directory.GetCurrentDirectory()))), typeName) + ".cs";

            //讀取檔案
            List<string> lines = System.IO.File.ReadLines(fileName).ToList();

            //搜索#region :初始化定義
            for (int i = 0; i < lines.Count; i++)
            {
                // An exact match after trimming is needed here, while the later search only needs
                // the marker text to appear somewhere in a line.
                if (lines[i].Trim() == "#region :初始化定義")
                {
                    lines.RemoveAt(i);
                    // The block runs from the marker to the first trimmed #endregion, so a nested
                    // region would end the removal early. If no #endregion follows, the index runs
                    // past the list end and throws ArgumentOutOfRangeException.
                    while (lines[i].Trim() != "#endregion")
                    {
                        lines.RemoveAt(i);
                    }

                    lines.RemoveAt(i);
                    i = -1;
                    // Only the first block found is removed.
                    break;
                }
            }

            //取出表中各欄位
            string sql = "select * from \"" + (tableName ?? "").Replace("\"", "\"\"") + "\"" + " where tablename='wmsdbo'";
            // The result must have columnname and comment columns, since every pass below reads
            // rows by those names.
            System.Data.DataTable columns = database.Query(sql, null);


            //在指定區段加入新資訊-----------------------------------------------------------

            //搜索  #region :前端欄位設定
            int i1 = 0;
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i].Contains("#region :前端欄位設定"))
                {
                    i1 = i;
                    break;
                }
            }
            // The block starts two lines below the marker. If the marker is missing, i1 stays 0
            // and the block goes at index 2, which needs the file to have at least two lines.
            i1 += 2;

            lines.Insert(i1, "#region :初始化定義");
            i1++;

            // First pass: one field declaration per row, named by the lowercased comment.
            foreach (var r in columns.Rows)
            {
                var line = ((System.Data.DataRow)r)["columnname"].ToString().ToLower();
                var name = ((System.Data.DataRow)r)["comment"].ToString().ToLower();
                // Rows with an empty comment get no field here, and the later loops skip them
                // too.
                if (name == "")
                    continue;
                // The type comes from substrings of columnname, tested in this order. For example,
                // nvarchar(50) has char and gives string, bigint gives int, datetime gives
                // DateTime, and anything unmatched falls back to string.
                if (line.Contains("vara") || line.Contains("char") || line.Contains("text"))
                    line = @"string " + name + ";";
                else if (line.Contains("int"))
                    line = @"int " + name + ";";
                else if (line.Contains("float"))
                    line = @"float " + name + ";";
                else if (line.Contains("date"))
                    line = @"DateTime " + name + ";";
                else
                    line = @"string " + name + ";";

                // Incrementing i1 after each insert keeps the lines in row order.
                lines.Insert(i1, line);
                i1++;
            }

            lines.Insert(i1, StringTable.Resolve(46952));
            i1++;
            lines.Insert(i1, StringTable.Resolve(47055));
            i1++;
            lines.Insert(i1, StringTable.Resolve(47058));
            i1++;

            // Second pass: the same type tests as the first pass, each with its own middle
            // template piece around the name.
            foreach (var r in columns.Rows)
            {
                var line = ((System.Data.DataRow)r)["columnname"].ToString().ToLower();
                var name = ((System.Data.DataRow)r)["comment"].ToString().ToLower();
                if (name == "")
                    continue;
                if (line.Contains("vara") || line.Contains("char") || line.Contains("text"))
                    line = StringTable.Resolve(47117) + name + StringTable.Resolve(47128) + name + StringTable.Resolve(47169);
                else if (line.Contains("int"))
                    line = StringTable.Resolve(47117) + name + StringTable.Resolve(47178) + name + StringTable.Resolve(47169);
                else if (line.Contains("float"))
                    line = StringTable.Resolve(47117) + name + StringTable.Resolve(47213) + name + StringTable.Resolve(47169);
                else if (line.Contains("date"))
                    line = StringTable.Resolve(47117) + name + StringTable.Resolve(47252) + name + StringTable.Resolve(47169);
                else
                    line = StringTable.Resolve(47117) + name + StringTable.Resolve(47289) + name + StringTable.Resolve(47169);

                lines.Insert(i1, line);
                i1++;
            }

            lines.Insert(i1, StringTable.Resolve(47330)); i1++;
            // The controller's own type name is used here, not the Api name used for the file
            // path.
            lines.Insert(i1, StringTable.Resolve(47357) + controller.GetType().FullName + StringTable.Resolve(47376)); i1++;
            lines.Insert(i1, controller.GetType().FullName + StringTable.Resolve(47395) + controller.GetType().FullName + StringTable.Resolve(47418)); i1++;

            // Third pass: the same template for every row, whatever its type.
            foreach (var r in columns.Rows)
            {
                var line = ((System.Data.DataRow)r)["columnname"].ToString().ToLower();
                var name = ((System.Data.DataRow)r)["comment"].ToString().ToLower();
                if (name == "")
                    continue;
                line = StringTable.Resolve(47425) + name + StringTable.Resolve(47438) + name + StringTable.Resolve(37693);

                lines.Insert(i1, line);
                i1++;
            }

            lines.Insert(i1, StringTable.Resolve(47451)); i1++;
            lines.Insert(i1, StringTable.Resolve(47480)); i1++;
            lines.Insert(i1, StringTable.Resolve(47055)); i1++;
            lines.Insert(i1, StringTable.Resolve(47610)); i1++;

            // Fourth pass, again with one template for all rows.
            foreach (var r in columns.Rows)
            {
                var line = ((System.Data.DataRow)r)["columnname"].ToString().ToLower();
                var name = ((System.Data.DataRow)r)["comment"].ToString().ToLower();
                if (name == "")
                    continue;
                line = StringTable.Resolve(47735) + name + StringTable.Resolve(47754) + name + StringTable.Resolve(38895);

                lines.Insert(i1, line);
                i1++;
            }

            lines.Insert(i1, StringTable.Resolve(47769));
            i1++;
            lines.Insert(i1, StringTable.Resolve(47792));
            i1++;
            lines.Insert(i1, "#endregion");
            i1++;

            // The whole file is replaced with the edited lines.
            System.IO.File.WriteAllLines(fileName, lines.ToArray());
        }

    }
}
