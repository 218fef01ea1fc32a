/*
 * Carries a set of text fields beside a DataTable and can copy one column of that table into
 * another as text.
 */
namespace App
{
    internal class RowTextTable
    {
        internal string Title;
        internal string Author;
        internal string Url;
        internal string Notes;
        internal string Summary;
        internal string Label;
        internal string Caption;
        internal string Code;
        internal string Heading;
        internal string Footer;
        internal string Tag;
        internal string Group;
        internal string Key;
        internal string Alias;
        internal string Prefix;
        internal string Suffix;
        internal string Format;
        internal string Style;
        internal string Icon;
        internal string Hint;
        internal string Text;
        internal System.Data.DataTable Rows;

        public RowTextTable()
        {
        }

        internal static string DefaultText = "";

        /// <summary>
        /// Overwrites the resolved target column in every row with the string form of columnName,
        /// changing Rows in place and returning that same instance. Rows must be set, and a DBNull
        /// source value becomes an empty string.
        /// </summary>
        internal System.Data.DataTable FillTextColumn(string columnName)
        {
            foreach (System.Data.DataRow row in Rows.Rows)
            {
                row[StringTable.Resolve(1213)] = row[columnName].ToString();
            }
            return Rows;
        }
    }
}
