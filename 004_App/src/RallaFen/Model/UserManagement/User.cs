/*
 * Models a user record kept in SQLite. It maps between a DataRow and its fields, looks users up by
 * name, checks logins, inserts and updates user rows, and tracks per-user permissions through an
 * AccessRepository. Static helpers run named SQL keys through SqliteDatabase2. Instance methods
 * treat Id2 as the current user's key, and HasPermission, ChangePassword and the permission calls
 * read it. Forms registered through RegisterForm go into one static list shared by all instances,
 * so RefreshFormTitles can rebuild each title from its original text.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using App;

namespace RallaFen.Model.UserManagement
{
    public class  User:DAO.MVC.SqliteBaseModel
    {
        private DataTable permissionDataTable = new DataTable();
        /// <summary>
        /// Each instance has its own repository, and every call into it passes this user's Id2 or
        /// an explicit id.
        /// </summary>
        private AccessRepository permission=new AccessRepository();
        /// <summary>
        /// TryLogin sets IsLoaded on success, and RegisterForm reads it to decide whether to append
        /// the user banner.
        /// </summary>
        internal bool IsEnabled, IsVerified, IsLoaded;
        /// <summary>
        /// Only the string constructor sets this; it stays null when no row matches the id.
        /// </summary>
        internal DataRow LoadedRow = null;
        internal string LoginName = "";
        internal string Password = "";
        internal string FullName = "";
        internal string Email = "";
        internal string Phone = "";
        public User()
        {
            
            // Sets the base model's Key2 to "ID"; the string constructor leaves Key2 unset.
            Key2 = "ID";
        }
        internal User(SqliteDatabase m)
            : base(m)
        {
            Key2 = "ID";
        }
        internal User(string id)
        {
            // Parses the id, copies permission records and queries the row, but does not copy the
            // row's columns into the fields.
            LoadedRow = LoadById3(id);
        }
        public string USERNAME { get { return LoginName; } }
        public int UserId { get { return Id2; } }
        /// <summary>
        /// Stores each form with its title at registration time; entries are never removed, and
        /// RefreshFormTitles skips disposed ones.
        /// </summary>
        static List<KeyValuePair<Form, string>> FormTiel = new List<KeyValuePair<Form, string>>();
        /// <summary>
        /// Returns false for a null row, otherwise copies the columns into the fields and returns
        /// true. FullName reads "user_id", Phone reads "user_type", and the two flags read
        /// "login_from_location" and "login_from_database"; GetColumnValues writes the same pairs
        /// back.
        /// </summary>
        internal override bool CanSave(DataRow r)
        {
            if (r == null)
            {
                return false;
            }
            this.Id2 = ToInt(r["id"]);
            LoginName =ToText(r["username"]);
            Password = ToText(r["password"]);
            FullName = ToText(r["user_id"]);
            Email = ToText(r["email"]);
            Phone = ToText(r["user_type"]);
            IsEnabled = IsTrueValue(r["login_from_location"]);
            IsVerified = IsTrueValue(r["login_from_database"]);

            return true;
        }

        /// <summary>
        /// The keys must match the columns CanSave reads so that a row survives a round trip
        /// unchanged.
        /// </summary>
        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object>
            {
                { "id", Id2 }, 
			    { "username"    , LoginName }, 
			    { "password"    , Password }, 
                { "user_id"    ,FullName }, 
			    { "email"    , Email }, 
                { "user_type"    , Phone }, 
                { "login_from_location"	, IsEnabled	}, 
			    { "login_from_database"	, IsVerified	}
            };
            
        }
        internal int GetId()
        {
            return Id2;
        }
        internal static DataTable GetAllUsers()
        {
            return SqliteDatabase2.QueryTable("UserListGetAll",null);
        }
        /// <summary>
        /// Returns the first matching row's id, or -1 when no row matches; int.Parse throws if the
        /// stored id is not numeric.
        /// </summary>
        internal static int FindIdByName(string username)
        {
            string sql = "UserByUserName";
            Dictionary<string, string> sqlArgs = new Dictionary<string, string>();
            sqlArgs.Add("username", username);
            DataTable dt = SqliteDatabase2.QueryTable(sql, sqlArgs);
            if (dt.Rows.Count > 0)
            {
                return int.Parse(dt.Rows[0]["id"].ToString());
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// A numeric id is appended to the query key, not passed as an argument: id "7" gives
        /// "UserByUserName3and7". An empty or non-numeric id falls back to the plain name lookup.
        /// </summary>
        internal static bool Exists(string username, string id = "")
        {
            string sql = "UserByUserName";
            int otherId;
            if (id != "" && int.TryParse(id, out otherId))
            {
                sql = "UserByUserName3and" + otherId.ToString();
            }
            Dictionary<string, string> sqlArgs = new Dictionary<string, string>();
            sqlArgs.Add("username", username);
            DataTable dt = SqliteDatabase2.QueryTable(sql, sqlArgs);
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        internal static bool TryLogin(string username, string password, out User userResult)
        {
            // The result is created before either branch, so the out parameter is always assigned,
            // even when false is returned.
            userResult = new User(Program.SecondaryFlags);
            if (AppState.IsViewerUser())
            {
                LicenseActivator obj = new LicenseActivator();
                if (obj.Activate(username, password))
                {
                    userResult.LoginName = username;
                    userResult.Password = password;
                    // Loading by name can replace Password with the stored value, so the
                    // comparison below detects a stored password that differs from the one just
                    // accepted.
                    bool b = userResult.LoadWhere("username", username);
                    userResult.IsLoaded = true;
                    if (userResult.Password != password)
                    {
                        // ChangePassword writes the entered password to the database and to
                        // this.Password.
                        userResult.ChangePassword(password);
                    }
                    if (userResult.Password == "")
                    {
                        if (password != "")
                        {
                            userResult.Password = password;
                        }
                    }

                    
                }
                else
                {


                    // A failed activation ends the process after the message, so the viewer branch
                    // only ever returns true.
                    DialogResult result = MessageBox.Show("Invalid user name or password", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Environment.Exit(0);
                }
                return true;
            }
            else
            {
                // Non-viewer logins need a row matching both name and password. IsVerified is read
                // from "login_from_database" before LoadById reloads the user by its id.
                string sql = "UserByUserNameAndPassword";
                Dictionary<string, string> sqlArgs = new Dictionary<string, string>();
                sqlArgs.Add("username", username);
                sqlArgs.Add("password", password);
                DataTable dt = SqliteDatabase2.ExecuteQuery(sql, sqlArgs);
                if (dt.Rows.Count > 0)
                {
                    userResult.Id2 = int.Parse(dt.Rows[0]["id"].ToString());
                    userResult.IsLoaded = true;
                    userResult.IsVerified =  SqliteDatabase.IsTrueValue(dt.Rows[0]["login_from_database"].ToString());
                    bool b = userResult.LoadById(userResult.Id2);
                    return true;
                }
                return false;
                
            }
        }

        /// <summary>
        /// Uses Id2, so the answer is meaningful only after the user has been loaded or inserted.
        /// </summary>
        internal bool HasPermission(OptionKind a)
        {
            return permission.IsAllowed(Id2, a);
        }
        internal DataTable GetUserList()
        {
            DataTable dt = new DataTable();
            dt = SqliteDatabase2.ExecuteQuery("PermissionInformation");
            return dt;
        }
        internal void SetStatus(string userID)
        {
            Dictionary<string, string> sqlArgs = new Dictionary<string, string>();
            sqlArgs.Add("id", userID);



            // The id "0" shows a translated error and runs neither command. Any other id runs the
            // permission command and then the user command, both with the same id argument.
            if (userID == "0")
            {
                DialogResult result = MessageBox.Show(Localizer.LookupTranslation("Saving log information in database is UnSucessfull", false), Localizer.LookupTranslation("Save Faild", false));
                return;
            }
            else
            {
                SqliteDatabase2.ExecuteCommand("PermissionLogInformation", sqlArgs);
                SqliteDatabase2.ExecuteCommand("UserLogInformation", sqlArgs);
            }
        }
        internal DataRow LoadById3(string id)
        {
            // Id2 is set and permissions are copied before the query, so both happen even when no
            // row is found and null is returned.
            Id2 = int.Parse(id);
            permission.CopyRecords(Id2);
            Dictionary<string, string> sqlArgs = new Dictionary<string, string>();
            sqlArgs.Add("id", Id2.ToString());
            DataTable dt = SqliteDatabase2.ExecuteQuery("UserById", sqlArgs);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            else
            { return null; }
        }
        internal DataTable GetPermissions(string username)
        {
            return permission.LoadTable(username);
        }
        internal int Insert(string username, string password, string fullName, string phone, string email,
            bool isEnabled, bool isVerified)
        {
            string sql = "UserSaveNew";
            Dictionary<string, string> sqlArgs = new Dictionary<string, string>();
            sqlArgs.Add("username", username);
            sqlArgs.Add("password", password);
            sqlArgs.Add("user_id", fullName);
            sqlArgs.Add("user_type", phone);
            sqlArgs.Add("email", email);
            // A true flag is sent as "0" and a false one as "6", the same encoding that
            // SyncPermissions uses.
            if (isEnabled)
            {
                sqlArgs.Add("login_from_location", "0");
            }
            else
            {
                sqlArgs.Add("login_from_location", "6");
            }
            if (isVerified)
            {
                sqlArgs.Add("login_from_database",  "0");
            }
            else
            {
                sqlArgs.Add("login_from_database", "6");
            }
            // The scalar result becomes the new Id2 and throws if it is not an integer.
            // Permissions are then copied for that new id.
            Id2 = int.Parse(SqliteDatabase2.ExecuteScalar2(sql, sqlArgs));
            permission.CopyRecords(Id2);
            return Id2;
        }
        internal void ChangePassword(string password)
        {
            // The user id is part of the query key, so Id2 5 gives "UserLoginInformation5". The
            // local Password changes only after the statement has run.
            string sql = "UserLoginInformation" + Id2.ToString();
            Dictionary<string, string> sqlArgs = new Dictionary<string, string>();
            sqlArgs.Add("password", password);
            DataAccess.ExecuteNonQuery2(sql, sqlArgs);
            this.Password = password;
        }
        internal void SyncPermissions(string id,string username, string password, string fullName, string phone,
            string email, bool isEnabled, bool isVerified, DataTable dtPermission)
        {
            string sql = "UserInfoUpdateWithId";
            Dictionary<string, string> sqlArgs = new Dictionary<string, string>();
            sqlArgs.Add("username", username);
            sqlArgs.Add("password", password);
            sqlArgs.Add("user_id", fullName);
            sqlArgs.Add("user_type", phone);
            sqlArgs.Add("email", email);
            if (isEnabled)
            {
                sqlArgs.Add("login_from_location", "0");
            }
            else
            {
                sqlArgs.Add("login_from_location", "6");
            }
            if (isVerified)
            {
                sqlArgs.Add("login_from_database", "0");
            }
            else
            {
                sqlArgs.Add("login_from_database", "6");
            }
            sqlArgs.Add("id", id);
            // The user row is updated first. Each permission row then sets one flag from its
            // "login_from_location" column, and the (bool) cast throws on DBNull or on any
            // non-boolean value.
            SqliteDatabase2.ExecuteCommand(sql, sqlArgs);
            foreach (DataRow row in dtPermission.Rows)
            {
                permission.SetFlag(id, row["permission_id"].ToString(), (bool)row["login_from_location"]);
            }
            
        }
       
        internal void RegisterForm(Form formChild)
        {
            // The title is saved before anything is appended, so RefreshFormTitles can rebuild it
            // without stacking banners.
            FormTiel.Add(new KeyValuePair<Form, string>(formChild, formChild.Text));
            if (IsLoaded)
            {
                // The banner is added only when a user has been loaded through TryLogin.
                formChild.Text += "   --------  Emailed Send from  : " + Localizer.TranslateWithFallback("ADMIN_EMAIL", true) + "to User :" + FullName + " (" + LoginName + ")  ------------- ";
            }
        }

        /// <summary>
        /// Rewrites every live registered form from its saved title with the current FullName and
        /// LoginName. Unlike RegisterForm, it does not check IsLoaded.
        /// </summary>
        internal void RefreshFormTitles()
        {
            foreach (KeyValuePair<Form,string> kv in FormTiel)
            {
                Form formChild = kv.Key;
                string originalText = kv.Value;
                if (formChild!=null)
                {
                    // Disposed forms stay in the list, so this check keeps their Text from being
                    // set.
                    if (!formChild.IsDisposed)
                    {
                        
                        formChild.Text =  originalText +"   --------  Emailed Send from  : " + Localizer.TranslateWithFallback("ADMIN_EMAIL", true) + "to User :" + FullName + " (" + LoginName + ")  ------------- ";
                        

                    }

                }
            }
        }
    }
}
