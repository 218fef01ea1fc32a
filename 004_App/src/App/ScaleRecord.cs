/*
 * Maps a database row to a scale type and writes a new type name back to the local database,
 * keeping the in-memory value in step. Records compare equal by their type names.
 */
using System.Collections.Generic;
using System.Data;

namespace App
{
    class ScaleRecord
    {
        internal ScaleType ScaleTypeValue;
        internal const string ScaleTypeColumn = "scale_type";
        internal static ScaleRecord FromDataRow(DataRow row)
        {
            ScaleRecord record = new ScaleRecord();
            // A row without the looked-up column falls back to ScaleType.Default instead of
            // failing.
            if (row.Table.Columns.Contains(StringTable.Resolve(113066)))
            {
                record.ScaleTypeValue = ScaleType.FromName(row[StringTable.Resolve(113066)].ToString());
            }
            else
            {
                record.ScaleTypeValue = ScaleType.Default;
            }
            return record;
        }
        internal string GetTypeName()
        {
            return ScaleTypeValue.ToString();
        }
        internal void SaveScaleType(string scaleTypeName)
        {
            string query = StringTable.Resolve(126416);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(StringTable.Resolve(77305), scaleTypeName);            
            // The field changes only after the command call returns. Because the name goes through
            // FromName, an unknown name is kept in memory as Default.
            LocalDatabase.ExecuteCommand(query, parameters, true);
            this.ScaleTypeValue = ScaleType.FromName(scaleTypeName);
        }
        /// <summary>
        /// Compares by type name only; a null record equals only another null.
        /// </summary>
        public static bool operator ==(ScaleRecord left, ScaleRecord right)
        {
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false;
            return left.GetTypeName() == right.GetTypeName();
        }
        public static bool operator !=(ScaleRecord left, ScaleRecord right)
        {
            return !(left == right);
        }
    }
}
