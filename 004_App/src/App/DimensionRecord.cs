/*
 * Holds a label and three dimensions for one row. CanSave reads them from a DataRow, and
 * GetColumnValues writes them back under the same four StringTable column names, so a row keeps
 * its values through a load and save. Both constructors set Key2 to the
 * StringTable.Resolve(134670) value, and only the second passes a DataAccessBase on to the base
 * model.
 */
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Windows.Forms;
using RallaFen;
using RallaFen.DAO.MVC;

using System.Security.Permissions;
namespace App
{
    internal class DimensionRecord : RallaFen.DAO.MVC.SqliteBaseModel
    {

        internal double Width, Height, Depth;
        internal string Label = "";

        public DimensionRecord()
        {
            Key2 = StringTable.Resolve(134670);
        }

        internal DimensionRecord(DataAccessBase dataAccess)
            : base(dataAccess)
        {
            Key2 = StringTable.Resolve(134670);
        }

        #region 属性详细信息
        /// <summary>
        /// Returns false only for a null row; otherwise it fills all four fields and returns true.
        /// A row lacking any of these columns makes the DataRow indexer throw instead.
        /// </summary>
        internal override bool CanSave(DataRow row)
        {
            if (row == null)
            {
                return false;
            }
            // 0  Label (data type: nvarchar)
            Label = ToText(row[StringTable.Resolve(3472)]);
            // 1  Width (data type: float)
            Width = ToDouble(row[StringTable.Resolve(10544)]);
            // 2  Height (data type: float)
            Height = ToDouble(row[StringTable.Resolve(10533)]);
            // 3  Depth (data type: float)
            Depth = ToDouble(row[StringTable.Resolve(10536)]);
            return true;
        }

        /// <summary>
        /// Returns a copy of this object
        /// </summary>
        internal DimensionRecord Clone()
        {
            // The copy is made through the parameterless constructor, so it does not receive this
            // instance's DataAccessBase.
            return new DimensionRecord()
            {
                Label = Label,
                Width = Width,
                Height = Height,
                Depth = Depth
            };
        }

        internal override Dictionary<string, object> GetColumnValues()
        {
            Dictionary<string, object> Arr = new Dictionary<string, object>();
            // Dictionary.Add throws if two of these resolved names are equal, so the four entries
            // must stay distinct.
            Arr.Add(StringTable.Resolve(3472), Label);
            Arr.Add(StringTable.Resolve(10544), Width);
            Arr.Add(StringTable.Resolve(10533), Height);
            Arr.Add(StringTable.Resolve(10536), Depth);
            return Arr;
        }

        #endregion

    }
}
