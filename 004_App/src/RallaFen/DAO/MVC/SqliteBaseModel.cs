/*
 * Base for table-backed models that load, list and write rows through an App.DataAccessBase kept
 * in DataAccess. Reads fetch a DataTable and hand each row to CanSave, either on the current
 * instance or on a new T per row that shares the same DataAccess. Writes ask the subclass for its
 * column values through GetColumnValues, pass them to SaveRecord with Key2, then refresh Id2
 * through FindId when needed. DataAccess must be set, by the constructor or by assignment, before
 * any instance method runs.
 */
using System.Collections.Generic;
using System.Data;

namespace RallaFen.DAO.MVC
{
    public abstract class SqliteBaseModel : BaseModel
    {

        /// <summary>
        /// Supplies the column-to-value map used by Save, Insert and Update.
        /// </summary>
        abstract internal Dictionary<string, object> GetColumnValues();

        internal SqliteBaseModel()
        {

        }

        internal SqliteBaseModel(App.DataAccessBase _da)
        {
            DataAccess = _da;
        }

        internal bool LoadById(int _id)
        {
            // Id2 is set before the lookup, so it holds the requested id even when no row is found
            // and false is returned.
            Id2 = _id;
            return LoadWhere(App.StringTable.Resolve(2175), _id.ToString());
        }

        internal bool LoadById(string _id)
        {
            // int.Parse throws on non-numeric text such as "12a".
            return LoadById(int.Parse(_id));
        }

        internal List<T> SelectWhere<T>(string field, string value) where T : SqliteBaseModel, new()
        {
            List<T> items = new List<T>();

            foreach (DataRow row in DataAccess.SelectByColumn(Key2, field, value).Rows)
            {
                T item = new T();
                item.DataAccess = DataAccess;
                // CanSave's result is not checked, so every returned row produces an item.
                var b = item.CanSave(row);
                items.Add(item);
            }


            return items;
        }

        internal List<T> FetchList<T>(string query = "") where T : SqliteBaseModel, new()
        {
            List<T> items = new List<T>();
                        
            DataTable table = new DataTable();
            
            // An empty query lists through SelectByConditions with no conditions instead of a raw
            // query.
            if (query != "")
            {
                table = DataAccess.Query(query, null);
            }
            else
            {
                table = DataAccess.SelectByConditions(Key2, null);
            }
 
            

            foreach (DataRow row in table.Rows)
            {
                T item = new T();
                item.DataAccess = DataAccess;
                var b = item.CanSave(row);

                items.Add(item);
            }


            return items;
        }

        /// <summary>
        /// Static variant for callers without an instance; the query, empty by default, goes
        /// straight to Query with no fallback.
        /// </summary>
        static internal List<T> FetchList<T>(App.DataAccessBase _da, string query = "", Dictionary<string, string> _params = null) where T : SqliteBaseModel, new()
        {
            List<T> items = new List<T>();

            DataTable table = new DataTable();

            foreach (DataRow row in _da.Query(query, _params).Rows)
            {
                T item = new T();
                item.DataAccess = _da;
                var b = item.CanSave(row);

                items.Add(item);
            }


            return items;
        }

        internal bool LoadWhere(string field, string value)
        {
            var table = DataAccess.SelectByColumn(Key2, field, value);

            if (table.Rows.Count > 0)
            {
                // Only the first row is used when several match.
                CanSave(table.Rows[0]);
                return true;
            }

            return false;
        }

        public bool LoadBy(string query = "", Dictionary<string, string> vars = null)
        {
            var table = DataAccess.Query(query, vars);

            if (table.Rows.Count > 0)
            {
                // Unlike LoadWhere, this returns CanSave's own result rather than true.
                return CanSave(table.Rows[0]);
            }

            return false;
        }

        internal bool LoadWhere(string[] _fields, string[] values)
        {
            Dictionary<string, object> fieldsToCheck = new Dictionary<string, object>();

            // Fields and values pair by index: extra values are ignored, too few values throw
            // IndexOutOfRangeException, and a repeated field name throws from Dictionary.Add.
            for (int i = 0; i < _fields.Length; i++)
            {
                fieldsToCheck.Add(_fields[i], values[i]);
            }

            var table = DataAccess.SelectByConditions(Key2, fieldsToCheck);

            if (table.Rows.Count > 0)
            {
                var makeWith = CanSave(table.Rows[0]);
                return true;
            }

            return false;
        }

        virtual internal void Delete()
        {
            string query = "DELETE FROM "+Key2+" WHERE ID="+Id2.ToString();
            DataAccess.ExecuteNonQuery2(query, null);
        }

        virtual internal int Save()
        {
            Dictionary<string, object> values = GetColumnValues();
            DataAccess.SaveRecord(Key2, values,false,false);
            
            // When Id2 is -1 after the write, it is replaced by FindId's result; any other Id2 is
            // returned as is.
            if (Id2 == -1)
            {
                Id2 = DataAccess.FindId(Key2);
            }

            return Id2;
        }

        internal int Insert()
        {
            Dictionary<string, object> values = GetColumnValues();
            DataAccess.SaveRecord(Key2, values, true, false);
            // Insert always reloads Id2 from FindId, overwriting any value set earlier.
            Id2 = DataAccess.FindId(Key2);

            return Id2;
        }

        internal int Update()
        {
            Dictionary<string, object> values = GetColumnValues();
            // Same flow as Save, but with the second flag set instead of neither.
            DataAccess.SaveRecord(Key2, values, false,true);
            if (Id2 == -1)
            {
                Id2 = DataAccess.FindId(Key2);
            }

            return Id2;
        }
    }
}
