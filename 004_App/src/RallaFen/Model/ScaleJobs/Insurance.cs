/*
 * Insurance record model that fills six fields from a database row, copies them, and turns them
 * back into column values. Static helpers load records through Program.SecondaryFlags or a given
 * data access, and turn a list into combo items with a blank first entry. Column names and query
 * text come from StringTable lookups.
 */
using System.Collections.Generic;
using RallaFen.DAO.MVC;
using System.Data;
using App;

namespace RallaFen.Model.ScaleJobs
{
    public class Insurance : SqliteBaseModel
    {
        internal string Name = "";
        internal string Code = "";
        internal string Provider = "";
        internal string Category = "";
        internal string Remark = "";

        public Insurance()
        {
            Key2 = StringTable.Resolve(73125);
        }

        /// <summary>
        /// Sets the same Key2 as the parameterless constructor, but also passes the data access to
        /// the base so instance queries such as FetchList can use it.
        /// </summary>
        internal Insurance(DataAccessBase dataAccess) : base(dataAccess)
        {
            Key2 = StringTable.Resolve(73125);
        }

        public int ID
        {
            get { return Id2; }
        }

        public string descriptor
        {
            // Joins Code and Name with a resolved separator string, which is a different table
            // entry from the one ToSelectItems uses.
            get { return this.Code + StringTable.Resolve(2149) + this.Name; }
        }

        //----COMMON--------------------------------------------------------------

        internal override bool CanSave(System.Data.DataRow row)
        {
            // A null row returns false and leaves every field unchanged.
            if (row == null)
                return false;

            // These column keys must match those in GetColumnValues, or saved and loaded values
            // will go to different columns.
            Id2 = ToInt(row[StringTable.Resolve(2175)]);
            Name = ToText(row[StringTable.Resolve(72826)]);
            Code = ToText(row[StringTable.Resolve(72861)]);
            Provider = ToText(row[StringTable.Resolve(31202)]);
            Category = ToText(row[StringTable.Resolve(72890)]);
            Remark = ToText(row[StringTable.Resolve(72915)]);

            return true;
        }

        internal Insurance CloneRecord()
        {
            // Uses the parameterless constructor, so the copy has no data access from this
            // instance.
            return new Insurance
            {
                Id2 = this.Id2,
                Name = this.Name,
                Code = this.Code,
                Provider = this.Provider,
                Category = this.Category,
                Remark = this.Remark
            };
        }

        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object>
            {
                {StringTable.Resolve(2175), this.Id2},
                {StringTable.Resolve(72826), this.Name},
                {StringTable.Resolve(72861), this.Code},
                {StringTable.Resolve(31202), this.Provider},
                {StringTable.Resolve(72890), this.Category},
                {StringTable.Resolve(72915), this.Remark},
            };
        }

        internal static List<Insurance> LoadAll()
        {
            return SqliteBaseModel.FetchList<Insurance>(Program.SecondaryFlags, StringTable.Resolve(72944), null);
        }

        internal static DataTable LoadDataTable()
        {
            // Runs the same query as LoadAll but returns the raw table instead of records.
            return Program.SecondaryFlags.Query(StringTable.Resolve(72944), null);
        }

        internal static List<Insurance> ListFromRecord(DataAccessBase dataAccess)
        {
            Insurance insurance = new Insurance(dataAccess);
            return insurance.FetchList<Insurance>(StringTable.Resolve(72991));
        }

        internal static List<ComboItem> ToSelectItems(List<Insurance> insurances)
        {
            List<ComboItem> items = new List<ComboItem>();
            // The blank item with null Data comes first, so two insurances give three items and
            // index 0 stands for no insurance.
            ComboItem emptyItem = new ComboItem();
            emptyItem.Text = "";
            emptyItem.Data = null;
            items.Add(emptyItem);

            // The list must not be null, since foreach over null throws.
            foreach (Insurance insurance in insurances)
            {
                ComboItem item = new ComboItem();
                item.Text = insurance.Code +StringTable.Resolve(3483)+insurance.Name;
                item.Data = insurance;
                items.Add(item);
            }

            return items;
        }
	}
}
