/*
 * Maps database rows to and from four record types and handles two UI-side checks: validating a
 * search request before opening a results window, and testing whether a startup setting has been
 * filled in. Each record class derives from SqliteBaseModel. Its CanSave copies a DataRow's
 * columns into typed fields, GetColumnValues turns those fields back into a column-name-to-value
 * dictionary with the same keys, and Clone makes a field-by-field copy. Column names and the Key2
 * value are all obtained through StringTable.Resolve. ReportLauncher must have TryAccept succeed
 * before ShowReport is called, because ShowReport reads the values that TryAccept stores.
 */
using RallaFen.DAO.MVC;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace App
{
        /// <summary>
        /// Holds one row of six values. Every int field starts at -1 and every string at empty, so
        /// a value read before CanSave has filled the object shows those defaults.
        /// </summary>
        internal class PageRecord3 : SqliteBaseModel
    {

        #region 成员系统变量组


        internal string Title = "";


        internal int Position = Convert.ToInt32((-1));


        internal string Description = "";


        internal int Rank = Convert.ToInt32((-1));


        internal int Weight = Convert.ToInt32((-1));
        #endregion


        #region 构造函数

        /// <summary>
        /// Both constructors set Key2 to the same resolved string; they differ only in whether a
        /// SqliteDatabase is handed to the base class.
        /// </summary>
        internal PageRecord3() : base()
        {

Key2 = StringTable.Resolve((98330));
}

        public PageRecord3(SqliteDatabase dataAccess) : base(dataAccess)
        {

Key2 = StringTable.Resolve((98330));
}
        #endregion


        #region 接口实现

        /// <summary>
        /// Returns false for a null row and leaves the fields untouched. Otherwise it overwrites
        /// every field from the row and returns true. The DataRow indexer throws if a column is
        /// absent, and any fields assigned before that point keep their new values.
        /// </summary>
        internal override bool CanSave(DataRow row)
        {

            if (row == null)
            {
                return false;
            }
// These column keys match the ones in GetColumnValues one for one, so values read here are written
// back under the same names.
Id2 = ToInt(row[StringTable.Resolve((2175))]);
Title = ToText(row[StringTable.Resolve((3104))]);
Position = ToInt(row[StringTable.Resolve((215476))]);
Description = ToText(row[StringTable.Resolve((215493))]);
Rank = ToInt(row[StringTable.Resolve((2996))]);
Weight = ToInt(row[StringTable.Resolve((215514))]);return true;}

        /// <summary>
        /// Builds the copy with the parameterless constructor, so the clone gets Key2 but is not
        /// given the SqliteDatabase passed to this instance.
        /// </summary>
        internal PageRecord3 Clone()
        {
            return new PageRecord3() {
            Id2=this.Id2,
Title=this.Title,
Position=this.Position,
Description=this.Description,
Rank=this.Rank,
Weight=this.Weight,
                            };
        }


        /// <summary>
        /// A new dictionary is built on each call, so changing it does not affect the record's
        /// fields.
        /// </summary>
        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object>() {
                {StringTable.Resolve((2175)), Id2},
{StringTable.Resolve((3104)), Title},
{StringTable.Resolve((215476)), Position},
{StringTable.Resolve((215493)), Description},
{StringTable.Resolve((2996)), Rank},
{StringTable.Resolve((215514)), Weight},
            };
        }
        #endregion
    }

        /// <summary>
        /// Same row-mapping pattern as PageRecord3 with eleven columns. Summary, Version, Owner,
        /// Notes and Priority add to the shared Title, Position, Description, Rank and Weight
        /// columns.
        /// </summary>
        internal class OrderRecord : SqliteBaseModel
    {

        #region 成员系统变量组


        internal string Title = "";


        internal string Summary = "";


        internal int Rank = Convert.ToInt32((-1));


        internal int Version = Convert.ToInt32((-1));


        internal int Position = Convert.ToInt32((-1));


        internal string Owner = "";


        internal string Notes = "";


        internal string Description = "";


        internal int Weight = Convert.ToInt32((-1));


        internal int Priority = Convert.ToInt32((-1));
        #endregion


        #region 构造函数

        internal OrderRecord() : base()
        {

Key2 = StringTable.Resolve((215618));
}

        internal OrderRecord(SqliteDatabase dataAccess) : base(dataAccess)
        {

Key2 = StringTable.Resolve((215618));
}
        #endregion


        #region 接口实现

        /// <summary>
        /// Null row gives false with nothing changed; otherwise all eleven fields are overwritten
        /// in this order and true is returned.
        /// </summary>
        internal override bool CanSave(DataRow row)
        {

            if (row == null)
            {
                return false;
            }
Id2 = ToInt(row[StringTable.Resolve((2175))]);
Title = ToText(row[StringTable.Resolve((3104))]);
Summary = ToText(row[StringTable.Resolve((1325))]);
Rank = ToInt(row[StringTable.Resolve((2996))]);
Version = ToInt(row[StringTable.Resolve((215533))]);
Position = ToInt(row[StringTable.Resolve((215476))]);
Owner = ToText(row[StringTable.Resolve((215556))]);
Notes = ToText(row[StringTable.Resolve((215587))]);
Description = ToText(row[StringTable.Resolve((215493))]);
Weight = ToInt(row[StringTable.Resolve((215514))]);
Priority = ToInt(row[StringTable.Resolve((65352))]);return true;}

        /// <summary>
        /// All eleven fields are copied; the clone is built with the parameterless constructor.
        /// </summary>
        internal OrderRecord Clone()
        {
            return new OrderRecord() {
            Id2=this.Id2,
Title=this.Title,
Summary=this.Summary,
Rank=this.Rank,
Version=this.Version,
Position=this.Position,
Owner=this.Owner,
Notes=this.Notes,
Description=this.Description,
Weight=this.Weight,
Priority=this.Priority,
                            };
        }


        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object>() {
                {StringTable.Resolve((2175)), Id2},
{StringTable.Resolve((3104)), Title},
{StringTable.Resolve((1325)), Summary},
{StringTable.Resolve((2996)), Rank},
{StringTable.Resolve((215533)), Version},
{StringTable.Resolve((215476)), Position},
{StringTable.Resolve((215556)), Owner},
{StringTable.Resolve((215587)), Notes},
{StringTable.Resolve((215493)), Description},
{StringTable.Resolve((215514)), Weight},
{StringTable.Resolve((65352)), Priority},
            };
        }
        #endregion
    }

        /// <summary>
        /// A six-column record that shares only the first key with the other records. Its Group
        /// column key is the same one ItemRecord uses.
        /// </summary>
        internal class GroupRecord : SqliteBaseModel
    {

        #region 成员系统变量组


        internal int Group = Convert.ToInt32((-1));


        internal int Sequence = Convert.ToInt32((-1));


        internal string Code = "";


        internal string Label = "";


        internal string Tag = "";
        #endregion


        #region 构造函数

        internal GroupRecord() : base()
        {

Key2 = StringTable.Resolve((215756));
}

        internal GroupRecord(SqliteDatabase dataAccess) : base(dataAccess)
        {

Key2 = StringTable.Resolve((215756));
}
        #endregion


        #region 接口实现

        /// <summary>
        /// Follows the same null check and overwrite-then-true sequence as the other records.
        /// </summary>
        internal override bool CanSave(DataRow row)
        {

            if (row == null)
            {
                return false;
            }
Id2 = ToInt(row[StringTable.Resolve((2175))]);
Group = ToInt(row[StringTable.Resolve((215627))]);
Sequence = ToInt(row[StringTable.Resolve((215642))]);
Code = ToText(row[StringTable.Resolve((215661))]);
Label = ToText(row[StringTable.Resolve((215692))]);
Tag = ToText(row[StringTable.Resolve((215723))]);return true;}

        internal GroupRecord Clone()
        {
            return new GroupRecord() {
            Id2=this.Id2,
Group=this.Group,
Sequence=this.Sequence,
Code=this.Code,
Label=this.Label,
Tag=this.Tag,
                            };
        }


        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object>() {
                {StringTable.Resolve((2175)), Id2},
{StringTable.Resolve((215627)), Group},
{StringTable.Resolve((215642)), Sequence},
{StringTable.Resolve((215661)), Code},
{StringTable.Resolve((215692)), Label},
{StringTable.Resolve((215723)), Tag},
            };
        }
        #endregion
    }

        /// <summary>
        /// A ten-column record whose constructors appear in the opposite order from the other
        /// classes. Both still set the same Key2.
        /// </summary>
        internal class ItemRecord : SqliteBaseModel
    {

        #region 成员系统变量组


        internal int Group = Convert.ToInt32((-1));


        internal int Level = Convert.ToInt32((-1));


        internal string Kind = "";


        internal string Description = "";


        internal int Position = Convert.ToInt32((-1));


        internal int Slot = Convert.ToInt32((-1));


        internal int Rank = Convert.ToInt32((-1));


        internal int Weight = Convert.ToInt32((-1));


        internal string Remark = "";
        #endregion


        #region 构造函数

        internal ItemRecord(SqliteDatabase dataAccess) : base(dataAccess)
        {

Key2 = StringTable.Resolve((215862));
}

        internal ItemRecord() : base()
        {

Key2 = StringTable.Resolve((215862));
}
        #endregion


        #region 接口实现

        /// <summary>
        /// Null row gives false. Otherwise ints go through ToInt and strings through ToText for all
        /// ten columns before true is returned.
        /// </summary>
        internal override bool CanSave(DataRow row)
        {

            if (row == null)
            {
                return false;
            }
Id2 = ToInt(row[StringTable.Resolve((2175))]);
Group = ToInt(row[StringTable.Resolve((215627))]);
Level = ToInt(row[StringTable.Resolve((215793))]);
Kind = ToText(row[StringTable.Resolve((191402))]);
Description = ToText(row[StringTable.Resolve((215493))]);
Position = ToInt(row[StringTable.Resolve((215476))]);
Slot = ToInt(row[StringTable.Resolve((215808))]);
Rank = ToInt(row[StringTable.Resolve((2996))]);
Weight = ToInt(row[StringTable.Resolve((215514))]);
Remark = ToText(row[StringTable.Resolve((215843))]);return true;}

        internal ItemRecord Clone()
        {
            return new ItemRecord() {
            Id2=this.Id2,
Group=this.Group,
Level=this.Level,
Kind=this.Kind,
Description=this.Description,
Position=this.Position,
Slot=this.Slot,
Rank=this.Rank,
Weight=this.Weight,
Remark=this.Remark,
                            };
        }


        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object>() {
                {StringTable.Resolve((2175)), Id2},
{StringTable.Resolve((215627)), Group},
{StringTable.Resolve((215793)), Level},
{StringTable.Resolve((191402)), Kind},
{StringTable.Resolve((215493)), Description},
{StringTable.Resolve((215476)), Position},
{StringTable.Resolve((215808)), Slot},
{StringTable.Resolve((2996)), Rank},
{StringTable.Resolve((215514)), Weight},
{StringTable.Resolve((215843)), Remark},
            };
        }
        #endregion
    }

        /// <summary>
        /// Keeps a search type and text only after they pass validation, then opens a results
        /// window with them.
        /// </summary>
        internal class ReportLauncher 
    {

        #region 成员变量
        private string searchType; 
        private string searchText;
        #endregion
        #region 构造函数


        public ReportLauncher() { }
        #endregion
        /// <summary>
        /// The parameters shadow the fields of the same names, so the trimming below changes only
        /// the locals until they are copied to this.searchType and this.searchText.
        /// </summary>
        internal bool TryAccept(string searchType,string searchText)
        {
            // A null argument is rejected before Trim, which would otherwise throw.
            if(searchType==null||searchText==null)
            {
                return false;
            }

            // Trimming happens before the emptiness test, so an input of "   " becomes "" and is
            // rejected.
            searchText = searchText.Trim();
            searchType = searchType.Trim();

           // Besides empty text, one specific resolved string is also refused as search text.
           if(searchText==""||searchText==StringTable.Resolve((2122)))
            {
                return false;
            }
          // Only the comparison uses the upper-cased type, so " abc " and " ABC " match the same
          // list entry. The stored value keeps the caller's case after trimming.
          bool accepted =  new string[] { StringTable.Resolve((215907)), StringTable.Resolve((215918)) }.Contains(searchType.ToUpper());
          if(accepted)
            {         
                // Fields change only on success, so a failed call leaves any earlier accepted
                // search in place.
                this.searchType = searchType;
                this.searchText = searchText;
            }
            return accepted;
        }

        /// <summary>
        /// Uses the fields set by the last successful TryAccept. If none has succeeded, both values
        /// passed to the form are null.
        /// </summary>
        internal void ShowReport(MainForm5 mainForm)
        {
            // A new window is created on every call. Show, Activate and BringToFront then run in
            // that order to display it and move it to the front.
            SearchResultsForm form = new SearchResultsForm(this.searchType, this.searchText, mainForm);
            form.Show();
            form.Activate();
            form.BringToFront();
        }
    }

        internal class ConfigurationCheck 
    {

        #region 构造函数
        public ConfigurationCheck() { }
        #endregion
        /// <summary>
        /// Static, so it can be called without creating an instance. It reads a single startup
        /// setting through StartupConfig.GetSetting.
        /// </summary>
        internal static bool IsConfigured()
        {
            string value = StartupConfig.GetSetting(StringTable.Resolve((29014)));
            // Both an empty string and one specific resolved value count as not configured. Every
            // other value returns true.
            if (value == StringTable.Resolve((3018))||value == "")
            {
                return false;
            }
            return true;
        }
    }
}
