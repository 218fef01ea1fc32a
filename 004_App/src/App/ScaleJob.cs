/*
 * Maps rows of the Insurancedata table to and from ScaleJob objects and runs the SQL that reads,
 * inserts and deletes those rows. Each object carries two keys: Id2 is the row's own Id, and Id is
 * its coilregid, which links the row to a RecordModel. CanSave copies a DataRow into the fields
 * and GetColumnValues writes them back under the same column names. LoadAll reads every row and
 * attaches a RecordModel to each job, and ToListItems needs that attached record to build its
 * combo-box text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using RallaFen.DAO.MVC;
using RallaFen.Model.ScaleJobs;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace App
{
    internal class ScaleJob : SqliteBaseModel
    {
        /// <summary>
        /// Holds the RecordModel loaded from this job's coilregid; only LoadAll fills it, and
        /// ToListItems reads its Name.
        /// </summary>
        public RecordModel detail;

        //对应的数据
        internal DataRow row;

        /// <summary>
        /// Holds the coilregid column; it stays -1 until a constructor or CanSave sets it.
        /// </summary>
        internal int Id = -1;
        internal string Name = "";
        internal string Code = "";

        internal string label = "";
        internal string Description = "";
        internal string Notes = "";
        /// <summary>
        /// Holds the weightkg column as an int; GetInsurance also uses this value as the key for
        /// loading an Insurance.
        /// </summary>
        internal int Rank = -1;
        internal string Comment = "";

        /// <summary>
        /// Caches the last result of LoadTable.
        /// </summary>
        private DataTable table = new DataTable();        

        public ScaleJob()
        {
            // Every constructor sets Key2 to the same table name that all the SQL in this class
            // uses.
            Key2 = "Insurancedata";
        }

        internal ScaleJob(DataAccessBase dataAccess) : base(dataAccess)
        {
            Key2 = "Insurancedata";
        }

        /// <summary>
        /// Both ids are parsed with int.Parse, so any text that is not numeric throws a
        /// FormatException.
        /// </summary>
        internal ScaleJob(DataAccessBase dataAccess, string id, string recordId = "") : base(dataAccess)
        {
            Key2 = "Insurancedata";
            this.Id = int.Parse(id);

            // An empty recordId leaves Id2 unset and loads no row; any other value loads that row
            // by its Id.
            if (recordId != "")
            {
                Id2 = int.Parse(recordId);
                LoadById(Id2);
            }
        }


        /// <summary>
        /// Returns false for a null row and leaves the fields unchanged; otherwise it fills every
        /// field from the named columns and returns true.
        /// </summary>
        internal override bool CanSave(System.Data.DataRow dataRow)
        {
            if (dataRow == null)
            {
                return false;
            }
            this.Id2 = ToInt(dataRow["Id"]);
            this.Id = ToInt(dataRow["coilregid"]);
            // The columns do not match the field names: batchnumber goes to Name, colorName to
            // Code, colorNumber to label, and so on.
            this.Name = ToText(dataRow["batchnumber"]);
            this.Code = ToText(dataRow["colorName"]);

            this.label = ToText(dataRow["colorNumber"]);
            this.Description = ToText(dataRow["colormanuf"]);
            this.Notes = ToText(dataRow["deliverydate"]);
            this.Rank = ToInt(dataRow["weightkg"]);
            this.Comment = ToText(dataRow["manufactureddate"]);
            return true;
        }


        /// <summary>
        /// This is the reverse of the CanSave mapping, with the same column names, and Rank is sent
        /// as a string.
        /// </summary>
        internal override System.Collections.Generic.Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object>
            {
                {"Id",Id2 },
                { "coilregid",Id },
                  { "batchnumber",Name },
                { "colorName", Code },

                   { "colorNumber",label },
                { "colormanuf", Description },
                  { "deliverydate",Notes },
                { "weightkg", Rank.ToString() },
                 { "manufactureddate", Comment }


            };
        }

        public int Position
        {
            get { return Id2; }
        }

        public string Label
        {
            get { return label; }
        }



        /// <summary>
        /// Needs an Insurancedata row whose Id equals Id2, because the result of FindByPosition is
        /// used without a null check.
        /// </summary>
        internal string GetFullPath()
        {


            //保险
            RecordModel record = FindByPosition(this.DataAccess, this.Id2.ToString());

            System.Data.DataRow recordRow = record.FindRecord(record.currentId);

            // For example, displayName "R1", Name "B7" and Code "Red" give "R1_B7_Red".
            return JoinPath(record.displayName,
                this.Name,
                this.Code);
        }

        internal static string JoinPath(string displayName, string name, string code)
        {
            return displayName + "_" + name + "_" + code;
        }


        /// <summary>
        /// Finds the row whose Id is recordId, builds a RecordModel from that row's coilregid,
        /// loads it through dataAccess and returns it, or returns null when no row matches.
        /// </summary>
        internal static RecordModel FindByPosition(DataAccessBase dataAccess, string recordId)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("Id", recordId);

            System.Data.DataTable result = SqliteDatabase2.ExecuteQuery("select * from Insurancedata where Id=:Id", parameters);

            if (result.Rows.Count > 0)
            {
                RecordModel record = new RecordModel(result.Rows[0]["coilregid"].ToString());
                if (record != null)
                {
                    record.DataAccess = dataAccess;

                    bool loaded = record.LoadById(record.currentId);
                    return record;
                }
            }
            return null;
        }


        internal System.Data.DataTable LoadTable()
        {

            // Returns every row that belongs to this job's coilregid, which can be several rows.
            string sql = "select * from Insurancedata where coilregid=:coilregid";

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("coilregid", Id.ToString());

            table = SqliteDatabase2.ExecuteQuery(sql, parameters);

            return table;
        }


        /// <summary>
        /// 根据烤瓷钢卷号删除数据
        /// </summary>
        internal static void DeleteById(string id)
        {
            //删除保险数据对象
            string sql = "delete from Insurancedata where coilregid=:coilregid";


            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("coilregid", id);

            SqliteDatabase2.ExecuteCommand(sql, parameters);


        }

        /// <summary>
        /// Deletes at most the single row whose primary Id is recordId.
        /// </summary>
        internal static void DeleteByPosition(string recordId)
        {
            string sql = "delete from Insurancedata where Id=:Id";

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("Id", recordId);

            SqliteDatabase2.ExecuteCommand(sql, parameters);

        }


        /// <summary>
        /// Builds one ScaleJob per row, then loads a RecordModel for each one by its coilregid (Id)
        /// and stores it in detail.
        /// </summary>
        internal static System.Collections.Generic.List<ScaleJob> LoadAll(DataAccessBase dataAccess)
        {
            ScaleJob model = new ScaleJob(dataAccess);
            var jobs = model.FetchList<ScaleJob>("select * from Insurancedata");

            foreach (ScaleJob job in jobs)
            {
                //历史的钢卷信息
                RecordModel record = new RecordModel(dataAccess);
                bool loaded = record.LoadById(job.Id);
                job.detail = record;

            }
            return jobs;
        }

        /// <summary>
        /// Runs the insert immediately and returns the string from ExecuteScalar2; no Id is passed,
        /// so the row gets whatever Id the table assigns.
        /// </summary>
        internal string BuildInsertSql(string id,
            string label,
            string name,
            string code,
            string description,
            string notes,
            string rank,
            string comment)
        {

            //保险
            string sql = "insert into Insurancedata(coilregid,colorName,colorNumber,batchnumber,colormanuf,deliverydate,weightkg,manufactureddate) values(:coilregid,:colorName,:colorNumber,:batchnumber,:colormanuf,:deliverydate,:weightkg,:manufactureddate)";

            Dictionary<string, string> parameters = new Dictionary<string, string>();

            // The parameters follow the CanSave mapping: label goes to colorNumber, name to
            // batchnumber and code to colorName.
            parameters.Add("coilregid", id);
            parameters.Add("colorNumber", label);
            parameters.Add("batchnumber", name);
            parameters.Add("colorName", code);
            parameters.Add("colormanuf", description);
            parameters.Add("deliverydate", notes);
            parameters.Add("weightkg", rank);
            parameters.Add("manufactureddate", comment);



            string result = SqliteDatabase2.ExecuteScalar2(sql, parameters);

            return result;
        }

        internal void UpdateRecord(string recordId,
            string id,
            string label,
            string name,
            string code,
            string description,
            string notes,
            string rank,
            string comment)
        {

            // Despite the method name, this runs an INSERT with an explicit Id rather than an
            // UPDATE statement.
            string sql = "insert into Insurancedata(Id,coilregid,colorNumber,batchnumber,colorName,colormanuf,deliverydate,weightkg,manufactureddate) " +
            "values(:Id,:coilregid,:colorNumber,:batchnumber,:colorName,:colormanuf,:deliverydate,:weightkg,:manufactureddate)";


            Dictionary<string, string> parameters = new Dictionary<string, string>();

            parameters.Add("coilregid", id);
            parameters.Add("colorNumber", label);
            parameters.Add("batchnumber", name);
            parameters.Add("colorName", code);
            parameters.Add("Id", recordId);
            parameters.Add("colormanuf", description);
            parameters.Add("deliverydate", notes);
            parameters.Add("weightkg", rank);
            parameters.Add("manufactureddate", comment);


            SqliteDatabase2.ExecuteCommand(sql, parameters);


        }

        /// <summary>
        /// The first entry is always a blank item with null Data, so the list is never empty. Every
        /// job must already have detail set, as LoadAll does.
        /// </summary>
        internal static System.Collections.Generic.List<ComboItem> ToListItems(System.Collections.Generic.List<ScaleJob> items)
        {
            List<ComboItem> result = new List<ComboItem>();

            ComboItem emptyItem = new ComboItem();
            emptyItem.Text = "";
            emptyItem.Data = null;
            result.Add(emptyItem);

            foreach (ScaleJob job in items)
            {
                ComboItem item = new ComboItem();
                // The text joins the record name, the batch number and the colour number, for
                // example "R1_B7_C12".
                item.Text = job.detail.Name + "_" + job.Name + "_" + job.label;
                item.Data = job;
                result.Add(item);
            }


            return result;
        }

        /// <summary>
        /// Returns true when any row has this Id.
        /// </summary>
        internal static bool ExistsByPosition(string recordId)
        {
            string sql = "select * from Insurancedata where Id=:Id";

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("Id", recordId);

            //已存在
            if (SqliteDatabase2.ExecuteQuery(sql, parameters).Rows.Count > 0)
                return true;

            return false;
        }


        /// <summary>
        /// Loads an Insurance whose key is the weightkg value in Rank, and returns null when
        /// LoadById fails, which includes the default Rank of -1 if no row with that key exists.
        /// </summary>
        internal RallaFen.Model.ScaleJobs.Insurance GetInsurance()
        {
            Insurance insurance = new Insurance(DataAccess);
            if (insurance.LoadById(Rank))
            {
                return insurance;
            }
            return null;
        }
    }
}
