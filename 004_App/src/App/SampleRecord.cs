/*
 * Maps one SQLite row of sample data onto fields and back, and builds a text report from those
 * fields. CanSave reads whichever known columns a DataRow has, and GetColumnValues writes the same
 * keys out again. GetBySection loads more records that share a section value. BuildReport reads
 * the fields. Its call to GetFactor may fill Factor from Raws, and later calls then reuse that
 * stored value.
 */
using RallaFen.DAO.MVC;
using RallaFen.Model.Auto;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace App {
    class SampleRecord : SqliteBaseModel
    {
        internal double Factor;//工艺有，否则从Raws表读取
        internal double Target;
        internal double Actual;
        internal double Tolerance;
        
        internal string Name = "";
        internal string Label = "";
        /// <summary>
        /// Stays -1 until a row with the section column is read; GetBySection filters on that same
        /// column.
        /// </summary>
        internal int SectionId = -1;
         
        /// <summary>
        /// Both constructors give Key2 the same resolved key, so a record gets that key whichever
        /// constructor builds it.
        /// </summary>
        public SampleRecord()
        {
            Key2 = StringTable.Resolve(98100);
        }

        internal SampleRecord(SqliteDatabase dataAccess) : base(dataAccess)
        {
            Key2 = StringTable.Resolve(98100);
        }

        /// <summary>
        /// Each column present in the row's table is copied into its field; a missing column leaves
        /// that field as it was, so a partial row keeps the defaults. Returns false only for a null
        /// row and true otherwise, whatever the row holds.
        /// </summary>
        internal override bool CanSave(DataRow drc)
        {
            if (drc == null)
            {
                return false;
            }
            if (drc.Table.Columns.Contains(StringTable.Resolve(2175)))
            {
                // Id2 comes from the base class and is written back under the same key by
                // GetColumnValues.
                Id2 = ToInt(drc[StringTable.Resolve(2175)]);
            }
            if (drc.Table.Columns.Contains(StringTable.Resolve(1325)))
            {
                Name = drc[StringTable.Resolve(1325)].ToString();
            }
            if (drc.Table.Columns.Contains(StringTable.Resolve(2140)))
            {
                Label = drc[StringTable.Resolve(2140)].ToString();
            }
            if (drc.Table.Columns.Contains(StringTable.Resolve(52520)))
            {
                Factor = ToDouble(drc[StringTable.Resolve(52520)]);
            }
            if (drc.Table.Columns.Contains(StringTable.Resolve(1213)))
            {
                Target = ToDouble(drc[StringTable.Resolve(1213)]);
            }
            if (drc.Table.Columns.Contains(StringTable.Resolve(15648)))
            {
                Actual = ToDouble(drc[StringTable.Resolve(15648)]);
            }
            if (drc.Table.Columns.Contains(StringTable.Resolve(3885)))
            {
                Tolerance = ToDouble(drc[StringTable.Resolve(3885)]);
            }

            if (drc.Table.Columns.Contains(StringTable.Resolve(97688)))
            {
                SectionId = ToInt(drc[StringTable.Resolve(97688)]);
            }
            return true;
        }

        /// <summary>
        /// Uses the same column keys as CanSave, so a saved record loads back unchanged.
        /// </summary>
        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object>
            {
                { StringTable.Resolve(2175), Id2 },
                { StringTable.Resolve(1325), Name },
                { StringTable.Resolve(2140), Label },
                { StringTable.Resolve(52520), Factor },
                { StringTable.Resolve(1213), Target },
                { StringTable.Resolve(15648), Actual },
                { StringTable.Resolve(3885), Tolerance },
                { StringTable.Resolve(97688), SectionId }
            };
        }

        /// <summary>
        /// The section id is passed as text, so 3 becomes "3"; the result does not depend on this
        /// instance's fields.
        /// </summary>
        internal List<SampleRecord> GetBySection(int sectionId)
        {
            return SelectWhere<SampleRecord>(StringTable.Resolve(97688), sectionId.ToString());
             
        }

        /// <summary>
        /// Returns this instance's Actual once any record in the list has Actual above zero, for
        /// example one record with 0 and one with 2.5. An empty list, or one where all values are
        /// zero or less, gives 0 when zeroIfMissing is set and Target otherwise.
        /// </summary>
        internal double ResolveActual(List<SampleRecord> records, bool zeroIfMissing = false)
        {
            bool flag = false;
            foreach (SampleRecord record in records)
            {
                if (record.Actual > 0.0)
                {
                    flag = true;
                }
            }
            if (flag)
            {
                return Actual;
            }
            if (zeroIfMissing)
            {
                return 0;
            }
            return Target;
        }

        /// <summary>
        ///输出工艺工单原信息
        /// </summary>
        internal StringBuilder BuildReport(bool useActual)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(StringTable.Resolve(97709));
            stringBuilder.AppendLine(StringTable.Resolve(97003) + this.Name + StringTable.Resolve(97016));
            stringBuilder.AppendLine(StringTable.Resolve(95509) + this.Label + StringTable.Resolve(95522));

            // The same line shows either Actual or Target, so one report layout serves both cases.
            if (useActual)
            {
                stringBuilder.AppendLine(StringTable.Resolve(97734) + this.Actual.ToString() + StringTable.Resolve(97751));
            }
            else
            {
                stringBuilder.AppendLine(StringTable.Resolve(97734) + this.Target.ToString() + StringTable.Resolve(97751));
            }
            // GetFactor may load and store Factor here, so the uses on the next lines return the
            // stored value.
            stringBuilder.AppendLine(StringTable.Resolve(97770) + this.GetFactor().ToString() + StringTable.Resolve(97789));
            stringBuilder.AppendLine(StringTable.Resolve(97810) + this.Tolerance.ToString() + StringTable.Resolve(97823));
            // Target is divided by the factor and then by 1000, so a Target of 500 with a factor
            // of 2 gives 0.25.
            stringBuilder.AppendLine(StringTable.Resolve(97838) + (this.Target / this.GetFactor() / 1000.0).ToString(StringTable.Resolve(97875) + new string('#', 339)) + StringTable.Resolve(97880));
            // The in/out-of-band line is added only for viewer users. Both bounds use strict
            // comparisons, so an Actual exactly on an edge counts as inside.
            if (AppState.IsViewerUser())
            {
                // Above 10 the band is ±1%, so Target 200 allows 198 to 202, and an Actual of 203
                // selects the first message.
                if (Target > 10)
                {
                    if (this.Actual < Target - (Target * 0.01) ||
                        this.Actual > Target + (Target * 0.01))
                    {
                        stringBuilder.AppendLine(StringTable.Resolve(97919));
                    }
                    else
                    {
                        stringBuilder.AppendLine(StringTable.Resolve(97998));
                    }
                }
                else
                {
                    // Targets of 10 or less, 10 itself included, use a ±10% band, so Target 5
                    // allows 4.5 to 5.5.
                    if (this.Actual < Target - (Target * 0.1) ||
                        this.Actual > Target + (Target * 0.1))
                    {
                        stringBuilder.AppendLine(StringTable.Resolve(97919));
                    }
                    else
                    {
                        stringBuilder.AppendLine(StringTable.Resolve(97998));
                    }
                }
            }
            stringBuilder.AppendLine(StringTable.Resolve(98073));
            return stringBuilder;
        }

        /// <summary>
        /// A Factor of zero counts as unset. In that case the value is looked up in Raws by
        /// DefaultPage and Name, and Reading2 is stored in Factor. If Reading2 is also zero, the
        /// next call looks it up again.
        /// </summary>
        internal double GetFactor()
        {
            if (this.Factor == 0.0 )
            {
                Raws raws = new Raws(Program.PrimaryFlags);
                bool val = raws.LoadWhere(AppState.DefaultPage, Name);
                this.Factor = raws.Reading2;
            }
            return this.Factor;
        }
    }
}
