/*
 * Carries the same label and width, height and depth columns as DimensionRecord, but its Key2
 * comes from StringTable.Resolve(134681). A DataRow is loaded by CanSave and turned back into
 * name/value pairs by GetColumnValues, and both use identical column keys. The constructor taking
 * a DataAccessBase hands it to the base model.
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
    internal class PanelRecord : RallaFen.DAO.MVC.SqliteBaseModel
    {

        internal double Width, Height, Depth;
        internal string Label = "";

        public PanelRecord()
        {
            Key2 = StringTable.Resolve(134681);
        }

        internal PanelRecord(DataAccessBase dataAccess)
            : base(dataAccess)
        {
            Key2 = StringTable.Resolve(134681);
        }

        #region 属性详细信息
        /// <summary>
        /// A null row gives false and leaves the fields unchanged; any other row overwrites all
        /// four fields, and a missing column makes the DataRow indexer throw.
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
        internal PanelRecord Clone()
        {
            // Built with the parameterless constructor, so the clone keeps Key2 but not the
            // DataAccessBase given to this instance.
            return new PanelRecord()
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
            // Keys match those CanSave reads; Dictionary.Add throws on a repeated key, so the
            // resolved names must differ.
            Arr.Add(StringTable.Resolve(3472), Label);
            Arr.Add(StringTable.Resolve(10544), Width);
            Arr.Add(StringTable.Resolve(10533), Height);
            Arr.Add(StringTable.Resolve(10536), Depth);
            return Arr;
        }

        #endregion

    }
}
