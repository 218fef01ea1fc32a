/*
 * Builds SQL text for a database reached through three abstract members that subclasses supply:
 * ExecuteQuery for reads, ExecuteNonQuery2 for writes and GetTableNames for the schema. SaveRecord
 * chooses between insert and update by probing for an existing row through SelectByColumn. It then
 * assembles the statement and a string-valued parameter dictionary and hands both to
 * ExecuteNonQuery2. Values travel as named parameters, while table and column names are spliced
 * into the text inside square brackets. Query, SelectByConditions, SelectByColumn, FindId and
 * GetColumnNames all read through ExecuteQuery.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace App
{
    abstract class DataAccessBase
    {
        internal bool IsEnabled = false;

        internal abstract DataTable ExecuteQuery(string sql, Dictionary<string, string> parameters = null);
        internal abstract void ExecuteNonQuery2(string sql, Dictionary<string, string> parameters = null);
        internal abstract List<string> GetTableNames();


        internal bool TableExists(string tableName)
        {
            List<string> tableNames =   GetTableNames();
            // The comparison ignores case on both sides, so "Users" matches a stored "users".
            return tableNames.ConvertAll(name => name.ToLower()).Contains(tableName.ToLower());
        }
        internal DataTable Query(string sql, Dictionary<string, string> parameters = null)
        {
            return this.ExecuteQuery(sql, parameters);
        }

        /// <summary>
        /// Decides insert or update from whether a row with the given row ID (the column the
        /// models load by) already exists.
        /// forceInsert wins over forceUpdate when both are set.
        /// </summary>
        internal void SaveRecord(string tableName, Dictionary<string, object> values, bool forceInsert = false, bool forceUpdate = false)
        {
            string sql = "";
            bool isNew = true;
            // The same key names the probed column, the column left out of inserts or SET lists,
            // and the WHERE column of an update.
            string key = StringTable.Resolve(2175);
            // A missing or empty row ID leaves isNew true, so the record is inserted.
            if (values.ContainsKey(key))
            {
                if (values[key].ToString() != "")
                {
                    sql = "select [gid] from [" + tableName + "] where [" + key + "] = " + values[key].ToString() + ";";
                    if (SelectByColumn(tableName, key, values[key].ToString()).Rows.Count > 0)
                    {
                        isNew = false;
                    }
                }
            }

            // Every value is stored as a string, so typing is left to ExecuteNonQuery2 and the
            // database.
            Dictionary<string, string> parameters = new Dictionary<string, string>();

            if (forceInsert == true)
            {
                isNew = true;
            }
            else if(forceUpdate == true)
            {
                isNew = false;
            }

            if (isNew)
            {
                sql = "insert ignore into [" + tableName + "] ";
                foreach(KeyValuePair<string, object> entry in values)
                {
                    // An empty or "-1" row ID is left out of the insert so the database can
                    // assign one; the same test is repeated for the values list so both lists stay
                    // in step.
                    if(! (entry.Key == key && (entry.Value.ToString() == "" || entry.Value.ToString() == "-1")))
                    {
                        sql += "[" + entry.Key + "],";
                    }
                }
                sql += ") values (";

                foreach (KeyValuePair<string, object> entry in values)
                {
                    if (!(entry.Key == key && (entry.Value.ToString() == "" || entry.Value.ToString() == "-1")))
                    {
                        sql += ",@" + entry.Key;
                        string value="";
                        // A null value and the literal text "null" (any case) are both sent as an
                        // empty string.
                        if (entry.Value != null)
                        {
                            value = entry.Value.ToString();
                            if (value.ToString().ToLower() == "null")
                            {
                                value = "";
                            }
                        }
                        
                        // Parameter names are the column names, so each parameter lines up with
                        // the matching @name placeholder added just above.
                        parameters.Add(entry.Key.ToString(), value);
                    }
                }
                sql += ");";
            }
            else
            {
                sql = " update '" + tableName +"' ";
                foreach (KeyValuePair<string, object> entry in values)
                {
                    // The row ID is the row key, so it is left out of the SET list and only used in
                    // the WHERE clause.
                    if (!(entry.Key == key ))
                    {
                        sql += "[" + entry.Key + "] = @" + entry.Key + " ,";

                        string value = "";
                        if (entry.Value != null)
                        {
                            value = entry.Value.ToString();
                            if (value.ToString().ToLower() == "null")
                            {
                                value = "";
                            }
                        }

                        parameters.Add(entry.Key.ToString(), value);
                    }
                   
                }

                // Requires values to contain the row ID; a forced update without it throws
                // KeyNotFoundException here.
                sql = sql + " where [" + key + "] = @glossid;";
                parameters.Add("glossid", values[key].ToString());
            }

            // The loops leave a comma beside every item, and this chain rewrites the resulting
            // pairs, for example ",)" becomes ")", and ",;" is dropped.
            sql = sql.Replace(",)", ")").Replace(",set ", " set ").Replace(",where ", " where ").Replace(",;", "").Replace(" ,," , " ");

            ExecuteNonQuery2(sql, parameters);
        }
        internal DataTable SelectByConditions(string tableName, Dictionary<string, object> conditions = null)
        {
            // Each condition is a plain equality test, and multiple conditions are joined with
            // AND.
            string sql = "SELECT * FROM [" + tableName + "] " ;
            Dictionary<string, string> parameters = new Dictionary<string, string>();

            if (conditions != null)
            {
                if (conditions.Count > 0)
                {
                    sql += " WHERE ";

                    bool isFirst = true;
                    int index = 0;
                    foreach (KeyValuePair<string, object> condition in conditions)
                    {
                        if (!isFirst)
                        {
                            sql += " AND ";
                        }
                        // Placeholders are numbered in loop order, so {a: 1, b: null} becomes "[a]
                        // = @condition0 AND [b] = @condition1" with values "1" and "".
                        sql += "[" + condition.Key + "] = @condition" + index;
                        parameters.Add("condition" + index, condition.Value?.ToString() ?? "");
                        isFirst = false;
                        index++;
                    }
                }
            }

            // With no conditions, null is passed instead of an empty dictionary.
            return this.ExecuteQuery(sql, parameters.Count > 0 ? parameters : null);
        }
        internal DataTable SelectByColumn(string tableName, string columnName, string value)
        {
            // Only the value is parameterized; the table and column names go into the text as
            // given.
            string sql = "SELECT * FROM [" + tableName + "] WHERE [" + columnName + "] = @value";
            
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("value", value);

            return this.ExecuteQuery(sql, parameters);
        }

        internal int FindId(string tableName)
        {
            string sql = "pragma table_info('" + tableName +"')";

            DataTable table = this.Query(sql);

            if (table.Rows.Count > 0)
            {
                int id = -1;
                // Only the first column's cid is read, so an existing table normally yields 0. An
                // unparseable cid also gives 0, because TryParse zeroes the out value, and a table
                // with no info rows gives -1.
                Boolean parsed = int.TryParse(table.Rows[0]["cid"].ToString(), out id);
                return id;
            }

            return -1;
        }

        internal List<string> GetColumnNames(string tableName)
        {
            List<string> columnNames = new List<string>();

            // The column list comes from the result schema of a full SELECT, so every row of the
            // table is fetched as well.
            string sql = "SELECT * FROM [" + tableName + "]";

            foreach (System.Data.DataColumn column in this.Query(sql).Columns)
            {
                columnNames.Add(column.ColumnName);
            }
            return columnNames;
        }
    }
}
