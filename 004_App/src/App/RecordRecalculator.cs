/*
 * Fills in the Notes column of Result rows still marked 'NA' with the ColorPosition of their
 * color. It reads and writes through Program.SecondaryFlags one row at a time.
 */
using System.Linq;
using System.Data;

namespace App
{
    class RecordRecalculator
    {
        internal static void RecalculateValues()
        {
            string sql = "select * from Result where Notes='NA' and ColorCD!='NA'";
            DataTable dtResult = Program.SecondaryFlags.Query(sql, null);
            foreach (DataRow drResult in dtResult.Rows)
            {
                // ColorCD must parse as an integer, so a non-numeric value other than 'NA' throws
                // FormatException and stops the remaining updates.
                int nColorCD = int.Parse(drResult["ColorCD"].ToString());
                sql = "select * from Color where ColorCD=" + nColorCD.ToString() + StringTable.Resolve(47839);
                DataTable dtColorPosition = Program.SecondaryFlags.Query(sql, null);
                if (dtColorPosition.Rows.Count > 0)
                {
                    string strColorPosition = dtColorPosition.Rows[0]["ColorPosition"].ToString();
                    double nColorPosition = 0;
                    // If the position can't be parsed, the value stays 0 and Notes becomes "0"; a
                    // position of "12.5" is written as 12.5.
                    double.TryParse(strColorPosition, out nColorPosition);

                    string strNotes = nColorPosition.ToString();
                    // The update matches on ColorCD alone, so every Result row with that color is
                    // rewritten in one statement.
                    sql = "update Result set Notes='" + strNotes + "' where ColorCD=" + nColorCD.ToString();
                    Program.SecondaryFlags.ExecuteNonQuery2(sql, null);
                }
            }
        }
    }
}
