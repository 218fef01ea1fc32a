/*
 * Reads, deletes and saves account records through SqliteStore2. Each method looks up its command
 * text and parameter names in StringTable by number, puts the caller's values into a
 * string-to-string dictionary, and passes both to SqliteStore2. QueryByName returns a DataTable;
 * Delete and SaveAccount run without returning a result. Only the parameterless constructor calls
 * SqliteStore2.OpenConnection; the three-argument constructor only stores the identity values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace App
{
    internal class AccountGateway
    {
        /// <summary>
        /// When the parameterless constructor is used, these identity values default to empty
        /// strings, not null.
        /// </summary>
        internal String UserName = "";
        internal String Email = "";
        internal String HostName = "";
        internal AccountGateway()
        {
            Boolean IsdemoVersion = SqliteStore2.OpenConnection();
        }
        internal AccountGateway(String UserName, String Email, String HostName)
        {
            this.UserName = UserName;
            this.Email = Email;
            this.HostName = HostName;
        }
        #region Property
        /// <summary>
        /// Read-only view of HostName; the field itself can still be written from inside the
        /// assembly.
        /// </summary>
        internal String Host
        {
            get { return HostName; }
        }
        #endregion
        #region Method
        /// <summary>
        /// Binds name as the only parameter and returns the rows that SqliteStore2.QueryTable
        /// yields.
        /// </summary>
        internal DataTable QueryByName(String name)
        {
            String commandString = StringTable.Resolve(212009);
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            parameters.Add(StringTable.Resolve(103050), name);
            return SqliteStore2.QueryTable(commandString, parameters);
        }
        /// <summary>
        /// The UserName argument hides the field of the same name, so the record removed is the one
        /// the caller names, not this instance's UserName.
        /// </summary>
        internal void Delete(String UserName)
        {
            String commandString = StringTable.Resolve(212165);
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            parameters.Add(StringTable.Resolve(2175), UserName);
            SqliteStore2.ExecuteCommand(commandString, parameters);
        }
        internal void SaveAccount(String UserName, String Email, String path, String valueB, String valueC, String valueD, String valueE, Boolean firstFlag, Boolean secondFlag, Boolean thirdFlag)
        {
            String commandString = StringTable.Resolve(212226);
            Dictionary<String, String> parameters = new Dictionary<String, String>();
            parameters.Add(StringTable.Resolve(1325), path);
            // Each flag maps to one of the same two resolved strings, because the dictionary holds
            // only string values; for example, firstFlag true binds the string at 17040 and false
            // binds the one at 3018.
            if (firstFlag)
                parameters.Add(StringTable.Resolve(103092), StringTable.Resolve(17040));
            else
                parameters.Add(StringTable.Resolve(103092), StringTable.Resolve(3018));
            if (secondFlag)
                parameters.Add(StringTable.Resolve(121793), StringTable.Resolve(17040));
            else
                parameters.Add(StringTable.Resolve(121793), StringTable.Resolve(3018));
            if (thirdFlag)
                parameters.Add(StringTable.Resolve(121847), StringTable.Resolve(17040));
            else
                parameters.Add(StringTable.Resolve(121847), StringTable.Resolve(3018));
            // Email and UserName here are the method arguments, which hide the fields of the same
            // name.
            parameters.Add(StringTable.Resolve(3384), Email);
            parameters.Add(StringTable.Resolve(212574), valueB);
            parameters.Add(StringTable.Resolve(51061), valueC);
            parameters.Add(StringTable.Resolve(1249), valueD);
            parameters.Add(StringTable.Resolve(16987), valueE);
            parameters.Add(StringTable.Resolve(2175), UserName);
            SqliteStore2.ExecuteCommand(commandString, parameters);
        }
        #endregion
    }
}
