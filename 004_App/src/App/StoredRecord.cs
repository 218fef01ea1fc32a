/*
 * Maps one database row to typed fields and back, with every column name produced by
 * StringTable.Resolve rather than written literally. CanSave loads the fields from a DataRow, and
 * GetColumnValues builds a name-to-value dictionary from those same fields for writing. CopyFrom
 * overwrites most of the text fields from a Formula. The numeric keys passed to
 * StringTable.Resolve must match between CanSave and GetColumnValues, or a value read from one
 * column would be written to another.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.Common;
using RallaFen.DAO.MVC;
using System.Data.SQLite;


namespace App
{
	internal class StoredRecord : SqliteBaseModel
	{
		internal double Latitude;
		internal double Longitude;
		internal bool IsActive;
		internal bool IsVisible;
		internal bool IsLocked;
		internal bool IsDeleted;
		internal bool IsPublished;
		internal bool IsArchived;
		internal bool IsFeatured;
		internal bool IsEnabled;
		internal bool IsHidden;
		internal bool IsPinned;
		internal bool IsExported;
		internal bool IsShared;
		internal bool IsReadOnly;
		internal bool IsTemplate;
		internal bool IsSynced;
		internal bool IsDirty;
		internal bool IsRequired;
		internal bool IsRestricted;
		internal bool IsDefault;
		internal bool IsSystem;
		/// <summary>
		/// Every text field starts as an empty string, so a new instance holds "" rather than null
		/// until CanSave or CopyFrom assigns it.
		/// </summary>
		internal string Title = "";
		internal string Description = "";
		internal string Prefix = "";
		internal string Path = "";
		internal string Owner = "";
		internal string Notes = "";
		internal string Category = "";
		internal string Code = "";
		internal string Location = "";
		internal string Tag = "";
		internal string Link = "";
		internal string Color = "";
		internal string Icon = "";
		internal string Source = "";
		internal string Target = "";
		internal string Summary = "";

		/// <summary>
		/// Both constructors set Key2 to the same resolved value. This one passes the factory to
		/// the base class, and the one below relies on the base parameterless constructor.
		/// </summary>
		internal StoredRecord(DataAccessBase factory)
			: base(factory)
		{
			Key2 = StringTable.Resolve(73573);
		}

		internal StoredRecord()
		{
			Key2 = StringTable.Resolve(73573);
		}

		/// <summary>
		/// Returns false only for a null row and otherwise true. The row's values are copied into
		/// the fields as a side effect, so the result does not depend on what the values are.
		/// </summary>
		internal override bool CanSave(DataRow row)
		{
			if (row == null)
			{
				return false;
			}


			// Columns read without a Contains check are indexed directly. A missing column makes
			// the DataRow indexer throw ArgumentException instead of returning false.
			Id2 = ToInt(row[StringTable.Resolve(2175)]);
			Title = ToText(row[StringTable.Resolve(1325)]);
			Latitude = ToDouble(row[StringTable.Resolve(73144)]);
			Longitude = ToDouble(row[StringTable.Resolve(73153)]);
			Description = ToText(row[StringTable.Resolve(1308)]);
			Prefix = ToText(row[StringTable.Resolve(1249)]);
			Path = ToText(row[StringTable.Resolve(73170)]);
			Owner = ToText(row[StringTable.Resolve(51326)]);
			Notes = ToText(row[StringTable.Resolve(1290)]);
			IsActive = IsTrueValue(row[StringTable.Resolve(73175)]);
			IsVisible = IsTrueValue(row[StringTable.Resolve(73194)]);
			IsLocked = IsTrueValue(row[StringTable.Resolve(73211)]);
			IsDeleted = IsTrueValue(row[StringTable.Resolve(73224)]);
			IsPublished = IsTrueValue(row[StringTable.Resolve(73241)]);
			IsArchived = IsTrueValue(row[StringTable.Resolve(73260)]);
			IsFeatured = IsTrueValue(row[StringTable.Resolve(18065)]);
			IsEnabled = IsTrueValue(row[StringTable.Resolve(73275)]);
			IsHidden = IsTrueValue(row[StringTable.Resolve(73296)]);

			// These four flags are read only when their column exists, so older or narrower tables
			// still load. When a column is absent, the flag keeps whatever value it already had.
			if (row.Table.Columns.Contains(StringTable.Resolve(73307)))
			{
				IsPinned = IsTrueValue(row[StringTable.Resolve(73307)]);
			}

			if (row.Table.Columns.Contains(StringTable.Resolve(73316)))
			{
				IsShared = IsTrueValue(row[StringTable.Resolve(73316)]);
			}

			if (row.Table.Columns.Contains(StringTable.Resolve(73345)))
			{
				IsExported = IsTrueValue(row[StringTable.Resolve(73345)]);
			}

			if (row.Table.Columns.Contains(StringTable.Resolve(18229)))
			{
				IsReadOnly = IsTrueValue(row[StringTable.Resolve(18229)]);
			}

			// The remaining columns are required again, in the same way as the first block.
			IsTemplate = IsTrueValue(row[StringTable.Resolve(73368)]);
			IsSynced = IsTrueValue(row[StringTable.Resolve(18657)]);
			IsDirty = IsTrueValue(row[StringTable.Resolve(1273)]);
			Category = ToText(row[StringTable.Resolve(1299)]);
			Code = ToText(row[StringTable.Resolve(1258)]);
			Location = ToText(row[StringTable.Resolve(1230)]);
			Tag = ToText(row[StringTable.Resolve(73387)]);
			Link = ToText(row[StringTable.Resolve(73404)]);
			Color = ToText(row[StringTable.Resolve(73423)]);
			Icon = ToText(row[StringTable.Resolve(73442)]);
			Source = ToText(row[StringTable.Resolve(73461)]);
			Target = ToText(row[StringTable.Resolve(73480)]);
			IsRequired = IsTrueValue(row[StringTable.Resolve(73499)]);
			IsRestricted = IsTrueValue(row[StringTable.Resolve(73512)]);
			Summary = ToText(row[StringTable.Resolve(1334)]);
			IsDefault = IsTrueValue(row[StringTable.Resolve(73531)]);
			IsSystem = IsTrueValue(row[StringTable.Resolve(73552)]);

			return true;
		}

		/// <summary>
		/// The keys match those read in CanSave, except that IsPinned, IsShared, IsExported and
		/// IsReadOnly are not included. Booleans and doubles are boxed as object values.
		/// </summary>
		internal override Dictionary<string, object> GetColumnValues()
		{
			return new Dictionary<string, object>
                    {
                        {StringTable.Resolve(2175),Id2},
                        {StringTable.Resolve(1325),Title},
                        {StringTable.Resolve(73144),Latitude},
                        {StringTable.Resolve(73153),Longitude},
                        {StringTable.Resolve(1308),Description},
                        {StringTable.Resolve(1249),Prefix},
                        {StringTable.Resolve(73170),Path},
                        {StringTable.Resolve(51326),Owner},
                        {StringTable.Resolve(1290),Notes},
                        {StringTable.Resolve(73175),IsActive},
                        {StringTable.Resolve(73194),IsVisible},
                        {StringTable.Resolve(73211),IsLocked},
                        {StringTable.Resolve(73224),IsDeleted},
                        {StringTable.Resolve(73241),IsPublished},
                        {StringTable.Resolve(73260),IsArchived},
                        {StringTable.Resolve(18065),IsFeatured},
                        {StringTable.Resolve(73275),IsEnabled},
                        {StringTable.Resolve(73296),IsHidden},
                        {StringTable.Resolve(73368),IsTemplate},
                        {StringTable.Resolve(18657),IsSynced},
                        {StringTable.Resolve(1273),IsDirty},
                        {StringTable.Resolve(1299),Category},
                        {StringTable.Resolve(1258),Code},
                        {StringTable.Resolve(1230),Location},
                        {StringTable.Resolve(73387),Tag},
                        {StringTable.Resolve(73404),Link},
                        {StringTable.Resolve(73423),Color},
                        {StringTable.Resolve(73442),Icon},
                        {StringTable.Resolve(73461),Source},
                        {StringTable.Resolve(73480),Target},
                        {StringTable.Resolve(73499),IsRequired},
                        {StringTable.Resolve(73512),IsRestricted},
                        {StringTable.Resolve(1334),Summary},
                        {StringTable.Resolve(73531),IsDefault},
                        {StringTable.Resolve(73552),IsSystem}
                    };
		}


		/// <summary>
		/// The order matters here: Prefix is assigned before Title is rebuilt from it.
		/// </summary>
		internal void CopyFrom(Formula formula)
		{
			Prefix = formula.PigmentName;
			Owner = formula.PigmentStandard;
			// Owner and Path both receive PigmentStandard, so after this call they hold the same
			// text.
			Path = formula.PigmentStandard;
			// The new Prefix is prepended to the current Title rather than replacing it. For
			// example, Title "Base" with PigmentName "Red" becomes "RedBase", and a second call
			// gives "RedRedBase".
			Title = Prefix + Title;
			Description = formula.PigmentUnit;
			Summary = formula.Description;
			Code = formula.PigmentBrand;
			Location = formula.PigmentCode;
			Category = formula.PigmentVendor;
			// Fields not assigned in this method, such as Tag, Link and all the flags, keep their
			// previous values.
			Notes = formula.PigmentBatch;
		}

	}
}
