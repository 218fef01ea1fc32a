/*
 * Loads material rows as PageRecord objects and turns them into combo box entries. LoadAll runs
 * its query through a temporary record bound to the given data access, and ToListItems wraps each
 * record, keeping the record itself as the item's data.
 */
using RallaFen.DAO.MVC;
using System.Collections.Generic;
using System.Data;

namespace App
{
    /// <summary>
    /// One row of the RALLETEC_Material table, mapping the ID and Material columns.
    /// </summary>
    internal class PageRecord : SqliteBaseModel
    {
        internal string Title = "";

        internal PageRecord(DataAccessBase dataAccess) :
            base(dataAccess)
        {
            Key2 = "RALLETEC_Material";
        }

        public PageRecord()
        {
            Key2 = "RALLETEC_Material";
        }

        /// <summary>
        /// For a null row it returns false and leaves ID and Title unchanged.
        /// </summary>
        internal override bool CanSave(DataRow row)
        {
            if (row == null)
            {
                return false;
            }

            Id2 = ToInt(row["ID"]);
            Title = ToText(row["Material"]);
            return true;
        }

        /// <summary>
        /// Only ID and Title are copied, into an instance built without a data access.
        /// </summary>
        internal PageRecord Clone()
        {
            return new PageRecord()
            {
                Id2 = Id2,
                Title = Title,
            };
        }

        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object>() {{ "ID", Id2 },
                {
                    "Material", Title }};
        }

        internal static List<PageRecord>
            LoadAll(DataAccessBase dataAccess)
        {
            // This instance only carries the data access and table key needed to run the query; it
            // is not returned.
            PageRecord model =
                new PageRecord(
                    dataAccess);
            // ORDER BY ID yields ascending IDs, and ToListItems keeps that order after its blank
            // entry.
            return model.FetchList<PageRecord
                >(
                    "SELECT * FROM RALLETEC_Material ORDER BY ID;");
        }

        internal static List<ComboItem> ToListItems(
            List<PageRecord> records)
        {
            List<ComboItem> items =
                new List<ComboItem>();
            // The blank first entry with null Data lets a caller offer no selection; an empty
            // record list still yields a list holding just this item.
            ComboItem emptyItem = new ComboItem();
            emptyItem.Text = "";
            emptyItem.Data = null;
            items.Add(emptyItem);
            foreach (PageRecord record in records)
            {
                ComboItem item =
                    new ComboItem();
                item.Text = record
                    .Title;
                // Keeping the record as Data lets a selection lead straight back to its PageRecord
                // without another lookup.
                item.Data = record;
                items.Add(item);
            }

            return items;
        }
    }
}
