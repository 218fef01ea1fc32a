/*
 * Maps one row with the columns ID, Code, Data, Start, Inc and Measurements onto a SqliteBaseModel
 * record. CanSave copies a DataRow into the fields, GetColumnValues hands them back under the same
 * column names, and Clone copies them into a new record.
 */
using App;
using RallaFen.DAO.MVC;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace App
{
    internal class MeasurementRecord : SqliteBaseModel
    {
        internal double LowerBound = 0;
        internal double UpperBound = 0;
        internal string Caption = "";
        internal string Notes = "";
        internal int Order = -1;

        internal MeasurementRecord(DataAccessBase dataAccess) :
            base(dataAccess)
        {
            // Both constructors set the same Key2 value, so a record made by Clone carries it as
            // well.
            Key2 = "SpectralData";
        }

        public MeasurementRecord()
        {
            Key2 = "SpectralData";
        }

        /// <summary>
        /// For a null row it returns false and leaves every field unchanged.
        /// </summary>
        internal override bool CanSave(DataRow row)
        {
            if (row == null)
            {
                return false;
            }

            // Column names differ from field names: Code fills Caption, Data fills Notes, Start
            // fills LowerBound, Inc fills UpperBound and Measurements fills Order.
            Id2 = ToInt(row["ID"]);
            Caption = ToText(row["Code"]);
            Notes = ToText(row["Data"]);
            LowerBound = ToDouble(row["Start"]);
            UpperBound = ToDouble(row["Inc"]);
            Order = ToInt(row["Measurements"]);
            return true;
        }

        /// <summary>
        /// The copy comes from the parameterless constructor, so no data access is passed to it.
        /// </summary>
        internal MeasurementRecord Clone()
        {
            return new MeasurementRecord()
            {
                Id2 = Id2,
                Caption = Caption,
                Notes = Notes,
                LowerBound = LowerBound,
                UpperBound = UpperBound,
                Order = Order,
            };
        }

        /// <summary>
        /// These keys match the ones CanSave reads, so a record written out this way can be read
        /// back field for field.
        /// </summary>
        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object>()
            {
                {
                    "ID", Id2
                },
                {
                    "Code", Caption
                },
                {
                    "Data", Notes
                },
                {
                    "Start", LowerBound
                },
                {
                    "Inc", UpperBound
                },
                {
                    "Measurements", Order
                },
            };
        }
    }
}
