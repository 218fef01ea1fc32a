/*
 * Static helpers over the shared database: fill a combo box with media-type codes, list the
 * media-type codes set up for a brand, and create the local cache tables. Each method runs on its
 * own and needs no call order.
 */
using System;
using System.Linq;

using AForge.Imaging.Filters;
using RallaFen.DAO.MVC;
using RallaFen.Data.Models.Spectro.SpectralData;
using System.Data;
using System.Windows.Forms;

namespace App
{
    internal static class ListLoader
    {
        internal static void FillComboBox(ref ComboBox comboBox)
        {
            // Clearing first keeps entries from an earlier fill from piling up before the table is
            // bound.
            comboBox.Items.Clear();

            string sql = "select * from MediaType";
            DataTable dt = DatabaseHelper.ExecuteQuery(sql);
            ListBinder.BindComboBox(dt, ref comboBox, "MediaTypeCD", "MediaTypeCD");
        }

        internal static string[] GetValues(string brandName, string fgCode)
        {
            // Single quotes in the brand name are doubled so it stays one SQL literal, and a null
            // brand becomes an empty string.
            string sql = "select * from FgDataSetup where BrandName='" + (brandName ?? "").Replace("'", "''") + StringTable.Resolve(38050);
            DataTable dtFGDataset = DatabaseHelper.ExecuteQuery(sql);
            // The array is sized to the row count and filled in row order, so no matches give an
            // empty array rather than null.
            string[] astrMediaTypeCDs = new string[dtFGDataset.Rows.Count];
            int n = 0;
            foreach (DataRow dr in dtFGDataset.Rows)
            {
                astrMediaTypeCDs[n] = dr["MediaTypeCD"].ToString();
                n = n + 1;
            }
            return astrMediaTypeCDs;
        }

        internal static void LoadCache()
        {
            LocalDatabase.CreateTables();
        }
    }
}
