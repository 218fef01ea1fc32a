/*
 * Maps one row to an integer Id2, Depth, Offset and Limit, and writes them back as column values
 * under the same keys. LoadAll fetches every row for a page by appending the page's PageId to the
 * SQL text.
 */
using System.Collections.Generic;
using System.Data;
using RallaFen.DAO.MVC;
namespace App
{
	class ItemSummary : SqliteBaseModel
	{
		internal int Depth = -1;
		internal int Offset = -1;
		internal int Limit = -1;
		public ItemSummary()
		{
			Key2=StringTable.Resolve(131635);
		}
		internal ItemSummary(SqliteDatabase dataAccess) : base((DataAccessBase)dataAccess)
		{
			Key2=StringTable.Resolve(131635);
		}
		/// <summary>
		/// Returns false on a null row. Otherwise it copies the four columns through ToInt.
		/// </summary>
		internal override bool CanSave(DataRow row)
		{
			if(row==null)
			{
				return false;
			}
			Id2=ToInt(row[StringTable.Resolve(2175)]);
			Depth=ToInt(row[StringTable.Resolve(131449)]);
			Offset=ToInt(row[StringTable.Resolve(131476)]);
			Limit=ToInt(row[StringTable.Resolve(131503)]);
			return true;
		}
		/// <summary>
		/// The copy is made with the parameterless constructor, so it gets Key2 again. Only the
		/// four values are copied.
		/// </summary>
		internal ItemSummary Copy()
		{
			return new ItemSummary
			{
				Id2=Id2, Depth=Depth, Offset=Offset, Limit=Limit
			}
			;
		}
		internal override Dictionary<string,object> GetColumnValues()
		{
			return new Dictionary<string,object>
			{
				{StringTable.Resolve(2175), Id2}
				,
				{StringTable.Resolve(131449), Depth}
				,
				{StringTable.Resolve(131476), Offset}
				,
				{StringTable.Resolve(131503), Limit}
			};
		}
		internal static List<ItemSummary> LoadAll(PageRecord5 page)
		{
			// The query runs on the page's own DataAccess.
			return SqliteBaseModel.FetchList<ItemSummary>(page.DataAccess,StringTable.Resolve(131530)+page.PageId.ToString(),null);
		}
	}
}
