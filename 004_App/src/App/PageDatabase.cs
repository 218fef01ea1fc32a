using System.Collections.Generic;
using System.Data;

namespace App
{
    /// <summary>
    /// Reads the help pages kept in the database behind Program.PrintFlags: the material rows of
    /// RALLETEC_Material (see PageRecord) and, per material, its chapter rows.
    /// </summary>
    static class PageDatabase
    {
        internal static DataTable GetMaterialTable()
        {
            return Program.PrintFlags.Query("SELECT * FROM RALLETEC_Material ORDER BY ID;", null);
        }

        internal static DataTable GetChapterTable(string material)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("Material", material);
            return Program.PrintFlags.Query("SELECT * FROM RALLETEC_Chapter WHERE Material = @Material ORDER BY ID;", parameters);
        }
    }
}
