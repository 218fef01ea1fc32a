/*
 * Defines two SqliteBaseModel records: a parent with flags, bounds and text fields, and a child
 * with an amount, a running offset and labels. Each record maps its fields to and from column
 * names looked up in StringTable. CanSave fills the fields from a DataRow, and GetColumnValues
 * returns them under the same names. BranchRecord.CopyFrom fills the parent from a Formula and
 * builds one LeafRecord per component, then BranchRecord.Save saves those children before the
 * parent itself.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.IO;

using RallaFen;
using RallaFen.Utils;
using RallaFen.DAO;
using RallaFen.DAO.MVC;
using RallaFen.Properties;


namespace App
{
    /// <summary>
    /// Parent record that owns a list of LeafRecord children created by CopyFrom.
    /// </summary>
    internal class BranchRecord : SqliteBaseModel
    {
        internal bool				IsEnabled;
        internal bool				IsPrimary;
        internal bool				IsFeatured;
        internal bool				IsArchived;
        internal double 			LowerBound;
        internal double 			UpperBound;
        internal bool				IsSelected;
        internal bool			    IsExpanded;
        /// <summary>
        /// Not part of the column mapping, so CanSave and GetColumnValues never touch it. Only
        /// CopyFrom adds to it and only Save reads it.
        /// </summary>
        private List<LeafRecord> Details = new List<LeafRecord>();
        internal string			Title = "";
        internal string			Path = "";
        internal string			Category = "";
        internal string			Description = "";
        internal string			Url = "";
        internal string			Slug = "";

        #region model

        /// <summary>
        /// Both constructors set Key2 to the same string-table entry, so either way of building the
        /// record gives it the same Key2.
        /// </summary>
        internal BranchRecord( DataAccessBase dataAccess ) : base(dataAccess)
        {
            Key2 = StringTable.Resolve( 65335 );
        }

        internal BranchRecord()
        {
            Key2 = StringTable.Resolve( 65335 );
        }

        /// <summary>
        /// Returns false only for a null row. Otherwise it copies every mapped column into its
        /// field and returns true. Each column is read by name, so the row must contain all
        /// fifteen.
        /// </summary>
        internal override Boolean CanSave( DataRow row )
        {
            if ( row == null )
            {
                return false;
            }
            Title = ToText( row[StringTable.Resolve( 1230 )] );
            Path = ToText( row[StringTable.Resolve( 1334 )] );
            Category = ToText( row[StringTable.Resolve( 3490 )] );
            Description = ToText( row[StringTable.Resolve( 65240 )] );
            Url = ToText( row[StringTable.Resolve( 35371 )] );
            Slug = ToText( row[StringTable.Resolve( 3463 )] );
            IsEnabled = IsTrueValue( row[StringTable.Resolve( 65259 )] );
            IsPrimary = IsTrueValue( row[StringTable.Resolve( 65274 )] );
            IsFeatured = IsTrueValue( row[StringTable.Resolve( 65289 )] );
            IsArchived = IsTrueValue( row[StringTable.Resolve( 65298 )] );
            LowerBound = ToDouble( row[StringTable.Resolve( 3885 )] );
            UpperBound = ToDouble( row[StringTable.Resolve( 65315 )] );
            IsSelected = IsTrueValue( row[StringTable.Resolve( 65322 )] );
            Id2 = ToInt( row[StringTable.Resolve( 2175 )] );
            IsExpanded = IsTrueValue( row[StringTable.Resolve( 17027 )] );
            return true;
        }

        /// <summary>
        /// Uses the same fifteen keys as CanSave, so values read from a row come back out under the
        /// same names.
        /// </summary>
        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object>()
            {
                { StringTable.Resolve( 1230 ), (object)Title },
                { StringTable.Resolve( 1334 ), (object)Path },
                { StringTable.Resolve( 3490 ), (object)Category },
                { StringTable.Resolve( 65240 ), (object)Description },
                { StringTable.Resolve( 35371 ), (object)Url },
                { StringTable.Resolve( 3463 ), (object)Slug },
                { StringTable.Resolve( 65259 ), (object)IsEnabled },
                { StringTable.Resolve( 65274 ), (object)IsPrimary },
                { StringTable.Resolve( 65289 ), (object)IsFeatured },
                { StringTable.Resolve( 65298 ), (object)IsArchived },
                { StringTable.Resolve( 3885 ), (object)LowerBound },
                { StringTable.Resolve( 65315 ), (object)UpperBound },
                { StringTable.Resolve( 65322 ), (object)IsSelected },
                { StringTable.Resolve( 2175 ), (object)Id2 },
                { StringTable.Resolve( 17027 ), (object)IsExpanded }
            };
        }

        /// <summary>
        /// Each call appends to Details and never clears it, so calling it twice on one record
        /// doubles the children.
        /// </summary>
        internal void CopyFrom( Formula formula, bool useActual )
        {
            #region 先复制类里有的

            Slug = formula.Brand;
            Category = formula.Batch;
            Path = formula.Description;
            Title = formula.PigmentCode;
            Url = formula.Remark;
            #endregion

            // Running sum passed to each child, so every child gets the total up to and including
            // its own amount. For example, targets 2, 3 and 5 give offsets 2, 5 and 10.
            double total = 0;

            foreach ( SampleRecord sample in formula.Components )
            {
                LeafRecord leaf = new LeafRecord( Program.SecondaryFlags );

                // useActual picks which sample value feeds both the running total and, inside the
                // child's CopyFrom, the child's Amount.
                if ( useActual )
                {
                    total += sample.Actual;
                }
                else
                {
                    total += sample.Target;
                }

                leaf.CopyFrom(formula, sample, total, useActual);

                Details.Add( leaf );
            }
        }

        /// <summary>
        /// Children are saved first, in list order, and the method returns only base.Save's result.
        /// </summary>
        internal override int Save()
        {
            foreach ( LeafRecord leaf in Details )
            {
                leaf.Save();
            }
            return base.Save();
        }

        #endregion
    }

    /// <summary>
    /// Child record whose Offset holds the cumulative amount set by the parent.
    /// </summary>
    internal class LeafRecord : SqliteBaseModel
    {
        internal double			Amount;
        internal double			Offset;
        internal double			Weight;
        internal bool				IsRequired;
        internal String			Label = "";
        internal String			Group = "";
        internal String			Route = "";
        internal String			Note = "";


        internal LeafRecord( DataAccessBase dataAccess ) : base( dataAccess )
        {
            Key2 = StringTable.Resolve( 73588 );
        }

        internal LeafRecord()
        {
            Key2 = StringTable.Resolve( 73588 );
        }

        internal override Boolean CanSave( DataRow row )
        {
            if ( row == null )
            {
                return false;
            }
            Id2 = ToInt( row[StringTable.Resolve( 2175 )] );
            Label = ToText( row[StringTable.Resolve( 1230 )] );
            Group = ToText( row[StringTable.Resolve( 3490 )] );
            Route = ToText( row[StringTable.Resolve( 1334 )] );
            Note = ToText( row[StringTable.Resolve( 1325 )] );
            Amount = ToDouble( row[StringTable.Resolve( 1213 )] );
            Offset = ToDouble( row[StringTable.Resolve( 3232 )] );
            // Uses the same resolved key as BranchRecord.IsSelected but reads it as a double.
            Weight = ToDouble( row[StringTable.Resolve( 65322 )] );
            IsRequired = IsTrueValue( row[StringTable.Resolve( 65352 )] );

            return true;
        }

        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object>()
            {
                { StringTable.Resolve( 2175 ), (object)Id2 },
                { StringTable.Resolve( 1230 ), (object)Label },
                { StringTable.Resolve( 3490 ), (object)Group },
                { StringTable.Resolve( 1334 ), (object)Route },
                { StringTable.Resolve( 1325 ), (object)Note },
                { StringTable.Resolve( 1213 ), (object)Amount },
                { StringTable.Resolve( 3232 ), (object)Offset },
                { StringTable.Resolve( 65322 ), (object)Weight },
                { StringTable.Resolve( 65352 ), (object)IsRequired }
            };
        }

        /// <summary>
        /// Takes its labels from the formula and its amount from the sample, so useActual must
        /// match the choice the caller used for total.
        /// </summary>
        internal void CopyFrom(Formula formula, SampleRecord sample, double total, bool useActual)
        {
            #region 先复制类里有的
            Note = sample.Name;
            Route = formula.Description;
            #endregion

            if (useActual)
            {
                Amount = sample.Actual;
            }
            else
            {
                Amount = sample.Target;
            }


            // total already includes this sample's amount because the parent adds before calling.
            Offset = total;

            Label = formula.PigmentCode;
            Group = formula.Batch;

            // Looks up a page record through PrimaryFlags by the sample name now held in Note.
            PageRecord2 ps = new PageRecord2(Program.PrimaryFlags);
            ps.Title = Note;
            var rugid = StringTable.Resolve(1325);
            // When DefaultPage is empty, the lookup uses the column under key 1325, the same key
            // this class maps to Note.
            if (AppState.DefaultPage != "") { rugid = AppState.DefaultPage; }
            // If nothing matches, Note stays as the sample name and nothing is saved.
            if (ps.LoadWhere(rugid, ps.Title))
            {
                // Changing DataAccess after the load makes the next Save go through SecondaryFlags
                // instead of the store the record was read from. Note then takes the loaded Title.
                ps.DataAccess = Program.SecondaryFlags;
                Note = ps.Title;
                var saved = ps.Save();
            }
        }
    }
}
