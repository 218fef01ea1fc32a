/*
 * Runs GetLVcolorantsInCutOff with the criteria's Path as MenuID and returns each MarkColorant
 * value trimmed, in row order. Duplicates are kept, and no rows gives an empty list.
 */
using System.Collections.Generic;
using System.Data;

namespace App
{
    /// <summary>
    /// Получение списка сочетаний колорантов
    /// </summary>
    internal static class ProductQueries
    {
        internal static List<string> GetProductCodes(PageRecord5 SearchCriteria)
        {
            List<string> li = new List<string>();
            Dictionary<string, string> st =
                new Dictionary<string, string>() { { "MenuID", SearchCriteria.Path } };
            DataTable dt =
            Program.PrimaryFlags.Query("GetLVcolorantsInCutOff", st);
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow r in dt.Rows)
                {
                    li.Add(r["MarkColorant"].ToString().Trim());
                }
            }

            return li;
        }
    }

}
