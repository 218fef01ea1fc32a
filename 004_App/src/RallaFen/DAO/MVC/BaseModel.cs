/*
 * Gives models shared helpers for reading loosely typed DataRow values: column lookup by
 * normalized name, and lenient conversions that return a fallback instead of throwing on bad text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net.Mail;
using System.Net.Mime;
using System.Data.OleDb;
using System.Xml.Serialization;
using System.Web;
namespace RallaFen.DAO.MVC
{
    public abstract class BaseModel
    {
        internal App.DataAccessBase DataAccess;
        internal string Name3 = "";
        internal int Id2 = -1;
        internal string Key2 = "";

        protected string[] allowedTypes = { "int", "integer", "tinyint", "smallint", "mediumint", "bigint", "unsigned big int", "int2", "int8", "numeric", "decimal", "boolean" };

        internal virtual bool CanSave(DataRow row)
        {
            // The default refuses every row, and subclasses opt in by overriding.
            return false;
        }

        internal static string NormalizeColumnName(string columnName)
        {
            // Underscores are removed before spaces become underscores, so "Unit Price" gives
            // "unit_price" but "unit_price" gives "unitprice", and the two do not match.
            return columnName.Replace("'", "").Replace("+", "").Replace("_", "").Replace("-", "").Replace(" ", "_").ToLower();    
        }
        internal int FindColumnIndex(DataTable table, string columnName)
        {
            int index = 0;
            foreach (System.Data.DataColumn column in table.Columns)
            {
                // The first column whose normalized name matches wins, and -1 means none matched.
                if (BaseModel.NormalizeColumnName(column.ColumnName) == BaseModel.NormalizeColumnName(columnName))
                {
                    return index;
                }
                index++;
            }
            return -1;
        }
        internal double ToDouble(object value)
        {
            string text = value.ToString();
            Double result = 0.0;
            // Parsing uses the current culture, and text that fails to parse yields 0.
            if (Double.TryParse(text, out result))
            {
                return result;
            }
            return 0.0;
        }
        internal string ToText(object value)
        {
            return value.ToString();
        }
        internal float ToFloat(object value)
        {
            string text = value.ToString();
            float result = 0f;
            if (float.TryParse(text, out result))
            {
                return result;
            }
            return 0f;
        }
        internal int ToInt(object value)
        {
            string text = value.ToString();
            int result = 0;
            if (int.TryParse(text, out result))
            {
                return result;
            }
            // A failed parse returns -1, the same result as parsing the text "-1".
            return -1;
        }
        internal bool IsTrueValue(object flag)
        {
            string text = flag.ToString();
            // The checks ignore case, so empty text, "NULL", "True" and "t" count as true, while
            // "1" or "yes" give false.
            if (text == "" || text.ToLower() == "null" || text.ToLower() == "true" || text.ToLower() == "t") 
            {
                return true;
            }
            return false;
        }
    }
}
