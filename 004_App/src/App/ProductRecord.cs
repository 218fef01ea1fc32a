using RallaFen.DAO.MVC;
using System.Data;
using System.Collections.Generic;

namespace App{
	internal class ProductRecord:SqliteBaseModel{
		internal double Width = 0;
		internal double Height = 0;
		internal bool IsVisible = false;
		internal double Weight = 0;
		internal double Depth = 0;
		internal bool IsActive = false;
		/// <summary>
		/// Stays at -1 until CanSave reads the position column.
		/// </summary>
		internal int Position = -1;
		internal string ProductTitle = "";
		internal string ProductNotes = "";
		internal string Color = "";
		internal string Material = "";
		internal string Sku = "";
		internal string ProductKind = "";
		internal ProductRecord():base(){
			this.Key2 = App.StringTable.Resolve(133240);
			
		}
		/// <summary>
		/// Takes a SqliteDatabase and passes it to the base as a DataAccessBase; both constructors
		/// set Key2 to the same entry.
		/// </summary>
		internal ProductRecord(SqliteDatabase dataAccess):base((DataAccessBase)dataAccess){
			this.Key2 = App.StringTable.Resolve(133240);
		}
		/// <summary>
		/// Returns false only for a null row. Otherwise every field, including the inherited Id2,
		/// is overwritten from the row and true is returned, so values set earlier do not survive a
		/// load.
		/// </summary>
		internal override bool CanSave(DataRow row){
			if(row == null)
				return false;
			
			this.Id2 = ToInt(row[App.StringTable.Resolve(2175)]);
			this.Position = ToInt(row[App.StringTable.Resolve(133166)]);
			this.ProductTitle = ToText(row[App.StringTable.Resolve(1230)]);
			this.ProductNotes = ToText(row[App.StringTable.Resolve(3490)]);
			this.Color = ToText(row[App.StringTable.Resolve(133191)]);
			this.Material = ToText(row[App.StringTable.Resolve(1325)]);
			this.Width = ToDouble(row[App.StringTable.Resolve(1213)]);
			this.Height = ToDouble(row[App.StringTable.Resolve(3232)]);
			this.IsVisible = IsTrueValue(row[App.StringTable.Resolve(133210)]);
			this.Sku = ToText(row[App.StringTable.Resolve(133225)]);
			this.Weight = ToDouble(row[App.StringTable.Resolve(73144)]);
			this.ProductKind = ToText(row[App.StringTable.Resolve(1334)]);
			this.Depth = ToDouble(row[App.StringTable.Resolve(65322)]);
			this.IsActive = IsTrueValue(row[App.StringTable.Resolve(65352)]);
			return true;
		}
    /// <summary>
    /// Entries follow the same order and keys that CanSave reads, with the inherited Id2 first;
    /// booleans and doubles are stored as typed values, not text.
    /// </summary>
    internal override Dictionary<string, object> GetColumnValues() {
      return new Dictionary<string, object> {
        {App.StringTable.Resolve(2175), this.Id2},
        {App.StringTable.Resolve(133166), this.Position},
        {App.StringTable.Resolve(1230), this.ProductTitle},
        {App.StringTable.Resolve(3490), this.ProductNotes},
        {App.StringTable.Resolve(133191), this.Color},
        {App.StringTable.Resolve(1325), this.Material},
        {App.StringTable.Resolve(1213), this.Width},
        {App.StringTable.Resolve(3232), this.Height},
        {App.StringTable.Resolve(133210), this.IsVisible},
        {App.StringTable.Resolve(133225), this.Sku},
        {App.StringTable.Resolve(73144), this.Weight},
        {App.StringTable.Resolve(1334), this.ProductKind},
        {App.StringTable.Resolve(65322), this.Depth},
        {App.StringTable.Resolve(65352), this.IsActive}
      };
    }
	}
}
