/*
 * Shows a status popup on a background thread and reads and writes rows of the YC_COLOR table
 * through SqliteDatabase2. WaitDialogHost starts the popup in its constructor, and HideForm and
 * CloseForm later act on that form. RecordModel copies a row's columns into its string fields in
 * CanSave and maps them back to columns in GetColumnValues. The constructor that takes an id loads
 * one row through FindRecord, which also sets session and displayName. The insert, update and
 * delete methods each build a dictionary of parameters keyed by column name and pass it with SQL
 * to SqliteDatabase2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using RallaFen.DAO.MVC;
namespace App {
    class WaitDialogHost {
        StatusPopup form;
        Thread thread;
        string message = "";
        /// <summary>
        /// Starts the popup on its own thread, blocks the caller for 500 ms, then waits 500 ms
        /// more while the popup keeps running, so each construction holds the caller for about one
        /// second.
        /// </summary>
        internal WaitDialogHost(string message) { this.message = message; thread = new Thread(new ThreadStart(RunDialog)); thread.Start(); Thread.Sleep(500); Thread.Sleep(500); }
        /// <summary>
        /// Runs on the worker thread, so the form belongs to that thread. ShowDialog keeps the
        /// thread busy until the form closes, which is why the other members check InvokeRequired.
        /// </summary>
        void RunDialog() { form = new StatusPopup(); form.SetMessage(message); DialogResult result = form.ShowDialog(); }
        /// <summary>
        /// Called from another thread, Invoke runs HideOnUiThread on the popup thread and waits for
        /// it to finish. form is only set once RunDialog has run, so calling this earlier throws.
        /// </summary>
        internal void HideForm() { if (form.InvokeRequired) { MethodInvoker invoker = new MethodInvoker(HideOnUiThread); form.Invoke(invoker); return; } form.Visible = false; }
        /// <summary>
        /// Closes the form and clears form only when called on the thread that owns it. From any
        /// other thread, neither step runs and the form stays open.
        /// </summary>
        internal void CloseForm() { if (!form.InvokeRequired) { form.Visible = false; form.Close(); form = null; } if (form != null) { if (!form.IsDisposed) { Console.Write(""); } } }
        void HideOnUiThread() { form.Visible = false; }
        void CloseOnUiThread() { form.Visible = false; form.Close(); form = null; }
    }
/// <summary>
/// Key2 names the table that the base model works on.
/// </summary>
class RecordModel : SqliteBaseModel { internal ScaleJob session; internal DataRow currentRow;
    internal string Name = "";
    internal string Description = "", Notes = "", Category = "";
    internal string Status = "", Owner = "", Created = "", Updated = "", Version = "", Source = "", Target = "", Extra = "";
    internal string currentId = "", displayName = "";
    internal RecordModel(DataAccessBase dataAccess) : base(dataAccess) { Key2 = "YC_COLOR"; }
    /// <summary>
    /// An empty id leaves currentRow null and runs no query.
    /// </summary>
    internal RecordModel(string id = "") { Key2 = "YC_COLOR"; this.currentId = id; if (id != "") { currentRow = FindRecord(id); } }
    /// <summary>
    /// A null row returns true and leaves every field unchanged. Otherwise COMPANY_CODE becomes Id2
    /// through ToInt, and the other twelve columns are copied as text.
    /// </summary>
    internal override bool CanSave(DataRow row) { if (row == null) { return true; } Id2 = ToInt(row["COMPANY_CODE"]); Name = ToText(row["COLOR_CODE"]); Description = ToText(row["TARGET_B"]); Notes = ToText(row["ORIGINAL_B"]); Category = ToText(row["YELLOW_DATE"]); Status = ToText(row["ORIGINAL_X"]); Owner = ToText(row["MIX_RATE"]); Created = ToText(row["PRODUCT_DT"]); Updated = ToText(row["ORIGINAL_Y"]); Version = ToText(row["ORIGINAL_Z"]); Source = ToText(row["TARGET_L"]); Target = ToText(row["TARGET_X"]); Extra = ToText(row["LOT_SQ"]); return true; }
    /// <summary>
    /// Uses the same thirteen column-to-field pairs as CanSave, so a change to one method must be
    /// made in the other as well.
    /// </summary>
    internal override Dictionary<string, object> GetColumnValues() { return new Dictionary<string, object> { {"COMPANY_CODE",Id2 },{"COLOR_CODE",Name },{"TARGET_B",Description },{"ORIGINAL_B",Notes },{"YELLOW_DATE",Category },{"ORIGINAL_X",Status },{"MIX_RATE",Owner },{"PRODUCT_DT",Created },{"ORIGINAL_Y",Updated },{"ORIGINAL_Z",Version },{"TARGET_L",Source },{"TARGET_X",Target },{"LOT_SQ",Extra } }; }
    internal DataTable GetTable() { return SqliteDatabase2.ExecuteQuery("SELECT * FROM YC_COLOR"); }
    internal DataRow FindRecord(string id) { string sql = "SELECT * FROM YC_COLOR WHERE COMPANY_CODE = @COMPANY_CODE "; Dictionary<string, string> parameters = new Dictionary<string, string>();
        // Only the first matching row is used. When no row matches, the method returns null and
        // leaves session and displayName as they were.
        parameters.Add("COMPANY_CODE", id); DataTable table = SqliteDatabase2.ExecuteQuery(sql, parameters); if (table.Rows.Count > 0) { session = new ScaleJob(Program.SecondaryFlags, table.Rows[0]["COMPANY_CODE"].ToString(), ""); displayName = table.Rows[0]["COLOR_CODE"].ToString(); return table.Rows[0]; } return null; }
    /// <summary>
    /// Inserts a row that leaves out COMPANY_CODE, then stores whatever ExecuteScalar2 returns in
    /// currentId and returns it.
    /// </summary>
    internal string LookupId(string name, string category, string description, string notes, string updated, string version, string target, string source, string extra, string status, string owner, string created) {
        string sql = "INSERT INTO YC_COLOR ( COLOR_CODE, YELLOW_DATE, TARGET_B, ORIGINAL_B, ORIGINAL_Y, ORIGINAL_Z, TARGET_L, TARGET_X, LOT_SQ, ORIGINAL_X, MIX_RATE, PRODUCT_DT)" +
            "VALUES (  @COLOR_CODE, @YELLOW_DATE, @TARGET_B, @ORIGINAL_B, @ORIGINAL_Y, @ORIGINAL_Z, @TARGET_L, @TARGET_X, @LOT_SQ ,@ORIGINAL_X ,@MIX_RATE, @PRODUCT_DT )";
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("COLOR_CODE", name);
        parameters.Add("YELLOW_DATE", category);
        parameters.Add("TARGET_B", description);
        parameters.Add("ORIGINAL_B", notes);
        parameters.Add("ORIGINAL_Y", updated);
        parameters.Add("ORIGINAL_Z", version);
        // TARGET_X takes target and TARGET_L takes source, matching how CanSave fills Target and
        // Source.
        parameters.Add("TARGET_X", target);
        parameters.Add("TARGET_L", source);
        parameters.Add("LOT_SQ", extra);
        parameters.Add("ORIGINAL_X", status);
        parameters.Add("MIX_RATE", owner);
        parameters.Add("PRODUCT_DT", created);
        string id = SqliteDatabase2.ExecuteScalar2(sql, parameters); currentId = id; return id;
    }
    /// <summary>
    /// COLOR_CODE is only used in the WHERE clause, so it is never changed here. A row is updated
    /// only when both name and id match it.
    /// </summary>
    internal void UpdateRecord(string id, string name, string category, string description, string notes, string updated, string version, string target, string source, string extra, string status, string owner, string created) {
        string sql = "UPDATE YC_COLOR SET YELLOW_DATE = @YELLOW_DATE, TARGET_B = @TARGET_B, ORIGINAL_B = @ORIGINAL_B, ORIGINAL_Y = @ORIGINAL_Y, ORIGINAL_Z = @ORIGINAL_Z ,TARGET_L = @TARGET_L, TARGET_X = @TARGET_X, LOT_SQ = @LOT_SQ, ORIGINAL_X = @ORIGINAL_X, MIX_RATE = @MIX_RATE, PRODUCT_DT = @PRODUCT_DT " +
            " WHERE COLOR_CODE = @COLOR_CODE AND COMPANY_CODE = @COMPANY_CODE";
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("COLOR_CODE", name);
        parameters.Add("YELLOW_DATE", category);
        parameters.Add("TARGET_B", description);
        parameters.Add("ORIGINAL_B", notes);
        parameters.Add("ORIGINAL_Y", updated);
        parameters.Add("ORIGINAL_Z", version);
        parameters.Add("TARGET_X", target);
        parameters.Add("TARGET_L", source);
        parameters.Add("LOT_SQ", extra);
        parameters.Add("ORIGINAL_X", status);
        parameters.Add("MIX_RATE", owner);
        parameters.Add("PRODUCT_DT", created);
        parameters.Add("COMPANY_CODE", id);
        SqliteDatabase2.ExecuteScalar2(sql, parameters);
    }
    /// <summary>
    /// The ScaleJob data for the id is removed before the YC_COLOR row itself.
    /// </summary>
    internal void DeleteRecord(string id) { ScaleJob.DeleteById(id);
        string sql = "DELETE FROM YC_COLOR WHERE COMPANY_CODE = @COMPANY_CODE";
        Dictionary<string, string> parameters = new Dictionary<string, string>(); parameters.Add("COMPANY_CODE", id);
        SqliteDatabase2.ExecuteCommand(sql, parameters);
    }
    /// <summary>
    /// Returns true when QueryTable gives back at least one row for the statement run with this id.
    /// </summary>
    internal static bool Exists(string id) { Dictionary<string, string> parameters = new Dictionary<string, string>(); parameters.Add("COMPANY_CODE", id); return (SqliteDatabase2.QueryTable("DELETE FROM YC_COLORUPDATE WHERE COMPANY_CODE = " + "@COMPANY_CODE", parameters).Rows.Count > 0); }
}
}
