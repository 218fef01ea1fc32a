/*
 * Maps one formula record between database rows and fields, and writes its per-row data and
 * computed totals. CanSave copies a DataRow into the fields and GetColumnValues hands them back
 * under the same column keys, while QueryFormulas, LoadById and LoadWhere fill instances from the
 * database. SaveToDatabase and LoadRaws walk RawTable, turn each row into a SampleRecord appended
 * to Components and run one query per row tied to Id2. LoadRaws then calls ExportRecord, which
 * writes rates and weighted totals for the formula and for each row. RawTable must be assigned and
 * Id2 set before either per-row path runs, and the remaining members derive report text, a
 * DataTable view and unit-converted values from the loaded state.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using RallaFen.Model.UserManagement;

namespace App
{
    internal class Formula : RallaFen.DAO.MVC.SqliteBaseModel
    {
        #region Atributos

        /// <summary>
        /// Stays -1 until a row, the string constructor or Clone assigns it; it is saved and
        /// exported as text by SaveToDatabase and ExportRecord.
        /// </summary>
        internal int Index
            = -1;
        /// <summary>
        /// Fallback for CalculateTarget when TargetWeight is not above zero.
        /// </summary>
        internal double LowerA;
        /// <summary>
        /// Fallback for CalculateLower when CostLower is not above zero.
        /// </summary>
        internal double UpperA;
        /// <summary>
        /// Fallback for CalculateUpper when PriceLower is not above zero.
        /// </summary>
        internal double Tolerance;
        /// <summary>
        /// Preferred input of CalculateTarget whenever it is greater than zero.
        /// </summary>
        internal double TargetWeight;
        /// <summary>
        /// Preferred input of CalculateLower whenever it is greater than zero.
        /// </summary>
        internal double CostLower;
        /// <summary>
        /// Preferred input of CalculateUpper whenever it is greater than zero.
        /// </summary>
        internal double PriceLower;
        internal double Density;
        /// <summary>
        /// The text fields start as empty strings so report and query code sees "" rather than null
        /// until CanSave or a caller assigns them.
        /// </summary>
        internal string ProductName =
            "";
        internal string ProductCode =
            "";
        internal string ProductBrand =
            "";
        /// <summary>
        /// Kept as text; ParseWeight parses it but then returns the component total instead.
        /// </summary>
        internal string Weight =
            "";
        /// <summary>
        /// Passed as text to UnitConversion.ConvertUnitValue by CalculateDensity.
        /// </summary>
        internal string Standard =
            "";
        internal string Unit =
            "";
        internal string Grade =
            "";
        /// <summary>
        /// Uses the same column key that GetDisplayNames reads from its own query.
        /// </summary>
        internal string Finish =
            "";
        internal string PigmentCode =
            "";
        internal string PigmentName =
            "";
        internal string PigmentGroup =
            "";
        internal string PigmentBrand =
            "";
        internal string PigmentStandard =
            "";
        internal string PigmentUnit =
            "";
        internal string PigmentBatch =
            "";
        internal string PigmentVendor =
            "";
        /// <summary>
        /// Mapped through CodeTables.MapCodeToLabel for the report, and copied raw into every row
        /// built by ToDataTable.
        /// </summary>
        internal string Description =
            "";
        /// <summary>
        /// Copied into every row of ToDataTable and, when a Pigment is set, written by
        /// SaveToDatabase.
        /// </summary>
        internal string Batch =
            "";
        internal string Brand =
            "";
        internal string Remark =
            "";
        internal string Owner =
            "";

        /// <summary>
        /// Read with PageStatus.Parse in CanSave and written back with ToString; LoadRaws asks its
        /// own source argument, not this field, whether it is closed.
        /// </summary>
        internal PageStatus
            Source;
        /// <summary>
        /// Read from the row as a double, but SaveToDatabase writes its volume argument string
        /// rather than this field.
        /// </summary>
        internal double Volume;

        /// <summary>
        /// Drives CurrentUser; SaveToDatabase writes its userId argument and does not update this
        /// field.
        /// </summary>
        internal int UserId;
        /// <summary>
        /// When null SaveToDatabase uses the shorter query; otherwise its members supply the
        /// pigment and brand values.
        /// </summary>
        internal PageRecord5
            Pigment;
        /// <summary>
        /// Saved by SaveToDatabase under the same column key that ExportRecord later uses for
        /// grandTotal.
        /// </summary>
        internal string Code;
        /// <summary>
        /// Source rows for LoadRaws, SaveToDatabase and ExportRecord; those methods read its
        /// Columns and Rows, so it must be assigned first.
        /// </summary>
        internal System.Data.DataTable RawTable;

        /// <summary>
        /// Starts empty so LoadRaws and SaveToDatabase can append at once; QueryFormulas replaces
        /// the list with the result of GetBySection.
        /// </summary>
        internal System.Collections.Generic.List<SampleRecord>
            Components =
                new System.Collections.Generic.List<
                    SampleRecord
                >();

        #endregion

        /// <summary>
        /// Leaves every field at its initializer; Clone builds on this constructor and gets Key2
        /// from here.
        /// </summary>
        public Formula() {
            Key2 = StringTable.Resolve(100994);
        }

        /// <summary>
        /// Passes the data access object to the base model, which the instances built in
        /// QueryFormulas need before calling LoadById.
        /// </summary>
        internal Formula(
            DataAccessBase dataAccess
        ) : base(dataAccess) {
            Key2 = StringTable.Resolve(100994);
        }

        /// <summary>
        /// Chains to the base parameterless constructor, so no data access object is passed on;
        /// int.Parse throws if index is not an integer string, and Components stays empty until
        /// LoadRaws or SaveToDatabase fills it.
        /// </summary>
        internal Formula(
    string index,
    PageStatus source,
    System.Data.DataTable rawTable,
    string code,
    PageRecord5 pigment,
    string brand,
    string batch
)
{
    Key2 = StringTable.Resolve(100994);
    this.Batch
            = batch;
    this.Brand
            = brand;
    this.Code = code;
    this.Index = int.Parse(index);
    this.Source = source;
    this.RawTable = rawTable;
    this.Pigment = pigment;
}

        /// <summary>
        /// Copies each column of row into the matching field and returns true; only a null row
        /// returns false, and that return leaves every field unchanged. The column keys match those
        /// GetColumnValues writes, so a row read here round-trips through that method.
        /// </summary>
        internal override bool CanSave(
            System.Data.DataRow row
        ) {
            if (row
                    == null) {
                return false;
            }
            // Id2 is the base-class key that LoadRaws, SaveToDatabase and ExportRecord later pass
            // as the parent reference of the dependent rows.
            Id2 =
                ToInt(
                    row[
                        StringTable.Resolve(2175)
                    ]
                );
            Index =
                ToInt(
                    row[
                        StringTable.Resolve(98125)
                    ]
                );
            UserId =
                ToInt(
                    row[
                        StringTable.Resolve(63188)
                    ]
                );
            // The stored text goes through PageStatus.Parse, the reverse of the Source.ToString()
            // written by GetColumnValues and SaveToDatabase.
            Source =
                PageStatus.Parse(
                    ToText(
                        row[
                            StringTable.Resolve(2996)
                        ]
                    )
                );
            LowerA =
                ToDouble(
                    row[
                        StringTable.Resolve(65315)
                    ]
                );
            UpperA =
                ToDouble(
                    row[
                        StringTable.Resolve(3615)
                    ]
                );
            Tolerance =
                ToDouble(
                    row[
                        StringTable.Resolve(3763)
                    ]
                );
            TargetWeight =
                ToDouble(
                    row[
                        StringTable.Resolve(98138)
                    ]
                );
            CostLower =
                ToDouble(
                    row[
                        StringTable.Resolve(98155)
                    ]
                );
            PriceLower =
                ToDouble(
                    row[
                        StringTable.Resolve(98190)
                    ]
                );
            Density =
                ToDouble(
                    row[
                        StringTable.Resolve(98215)
                    ]
                );
            ProductName =
                ToText(
                    row[
                        StringTable.Resolve(88660)
                    ]
                );
            ProductCode =
                ToText(
                    row[
                        StringTable.Resolve(98248)
                    ]
                );
            ProductBrand =
                ToText(
                    row[
                        StringTable.Resolve(88679)
                    ]
                );
            Weight =
                ToText(
                    row[
                        StringTable.Resolve(3885)
                    ]
                );
            Standard =
                ToText(
                    row[
                        StringTable.Resolve(98279)
                    ]
                );
            Unit =
                ToText(
                    row[
                        StringTable.Resolve(98288)
                    ]
                );
            Grade =
                ToText(
                    row[
                        StringTable.Resolve(98305)
                    ]
                );
            Finish =
                ToText(
                    row[
                        StringTable.Resolve(98330)
                    ]
                );
            PigmentCode =
                ToText(
                    row[
                        StringTable.Resolve(1230)
                    ]
                );
            PigmentName =
                ToText(
                    row[
                        StringTable.Resolve(1249)
                    ]
                );
            PigmentGroup =
                ToText(
                    row[
                        StringTable.Resolve(16987)
                    ]
                );
            PigmentBrand =
                ToText(
                    row[
                        StringTable.Resolve(1258)
                    ]
                );
            PigmentStandard =
                ToText(
                    row[
                        StringTable.Resolve(51326)
                    ]
                );
            PigmentUnit =
                ToText(
                    row[
                        StringTable.Resolve(1308)
                    ]
                );
            PigmentBatch =
                ToText(
                    row[
                        StringTable.Resolve(1290)
                    ]
                );
            PigmentVendor =
                ToText(
                    row[
                        StringTable.Resolve(1299)
                    ]
                );
            Description =
                ToText(
                    row[
                        StringTable.Resolve(1334)
                    ]
                );
            Batch =
                ToText(
                    row[
                        StringTable.Resolve(3490)
                    ]
                );
            Brand =
                ToText(
                    row[
                        StringTable.Resolve(3463)
                    ]
                );
            Volume =
                ToDouble(
                    row[
                        StringTable.Resolve(81496)
                    ]
                );
            Remark =
                ToText(
                    row[
                        StringTable.Resolve(35371)
                    ]
                );
            Owner =
                ToText(
                    row[
                        StringTable.Resolve(88883)
                    ]
                );
            // Reached once every column has been read.
            return true;
        }

        /// <summary>
        /// Copies Id2 and the scalar and text fields into a new instance built by the parameterless
        /// constructor; Components starts as a fresh empty list, while RawTable, Pigment and Code
        /// keep their defaults, so the copy holds no rows or pigment.
        /// </summary>
        internal Formula Clone()
        {
            return new Formula
            {
                Id2
                    = Id2,
                Index
                    = Index,
                UserId
                    = UserId,
                Source
                    = Source,
                LowerA
                    = LowerA,
                UpperA
                    = UpperA,
                Tolerance
                    = Tolerance,
                TargetWeight
                    = TargetWeight,
                CostLower
                    = CostLower,
                PriceLower
                    = PriceLower,
                Density
                    = Density,
                ProductName
                    = ProductName,
                ProductCode
                    = ProductCode,
                ProductBrand
                    = ProductBrand,
                Weight
                    = Weight,
                Standard
                    = Standard,
                Unit
                    = Unit,
                Grade
                    = Grade,
                Finish
                    = Finish,
                PigmentCode
                    = PigmentCode,
                PigmentName
                    = PigmentName,
                PigmentGroup
                    = PigmentGroup,
                PigmentBrand
                    = PigmentBrand,
                PigmentStandard
                    = PigmentStandard,
                PigmentUnit
                    = PigmentUnit,
                PigmentBatch
                    = PigmentBatch,
                PigmentVendor
                    = PigmentVendor,
                Description
                    = Description,
                Batch
                    = Batch,
                Brand
                    = Brand,
                Volume
                    = Volume,
                Remark
                    = Remark,
                Owner
                    = Owner};
                }

        /// <summary>
        /// Gives the column-to-value pairs under the keys CanSave reads; UserId and Source go in as
        /// strings, numbers go in as boxed values.
        /// </summary>
        internal override
            System.Collections.Generic.Dictionary<
               string, object
            > GetColumnValues()
            {
            return new System.Collections.Generic.Dictionary<
                string, object
            >
            {
                { StringTable.Resolve(2175), Id2 },
                { StringTable.Resolve(98125), Index },
                { StringTable.Resolve(63188), UserId.ToString() },
                {
                    StringTable.Resolve(2996),
                    Source.ToString()
                },
                { StringTable.Resolve(65315), LowerA },
                { StringTable.Resolve(3615), UpperA },
                { StringTable.Resolve(3763), Tolerance },
                { StringTable.Resolve(98138), TargetWeight },
                { StringTable.Resolve(98155), CostLower },
                { StringTable.Resolve(98190), PriceLower },
                { StringTable.Resolve(98215), Density },
                { StringTable.Resolve(88660), ProductName },
                { StringTable.Resolve(98248), ProductCode },
                { StringTable.Resolve(88679), ProductBrand },
                { StringTable.Resolve(3885), Weight },
                { StringTable.Resolve(98279), Standard },
                { StringTable.Resolve(98288), Unit },
                { StringTable.Resolve(98305), Grade },
                { StringTable.Resolve(98330), Finish },
                { StringTable.Resolve(1230), PigmentCode },
                { StringTable.Resolve(1249), PigmentName },
                { StringTable.Resolve(16987), PigmentGroup },
                { StringTable.Resolve(1258), PigmentBrand },
                { StringTable.Resolve(51326), PigmentStandard },
                { StringTable.Resolve(1308), PigmentUnit },
                { StringTable.Resolve(1290), PigmentBatch },
                { StringTable.Resolve(1299), PigmentVendor },
                { StringTable.Resolve(1334), Description },
                { StringTable.Resolve(3490), Batch },
                { StringTable.Resolve(3463), Brand },
                { StringTable.Resolve(81496), Volume },
                { StringTable.Resolve(35371), Remark },
                { StringTable.Resolve(88883), Owner }
            };
        }
        /// <summary>
        /// Builds a new User on every read; returns null when UserId is zero or negative, or when
        /// LoadById reports that no user was found.
        /// </summary>
        internal RallaFen.Model.UserManagement.User CurrentUser
        {
            get
            {
                if (UserId > 0)
                {
                    RallaFen.Model.UserManagement.User u
                        = new RallaFen.Model.UserManagement.User(Program.SecondaryFlags);
                    if (u.LoadById(UserId))
                    {
                        return u;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Each component's Delete runs before the formula's own base Delete, so the dependent rows
        /// go first.
        /// </summary>
        internal override void Delete() {
            // primeiro, removemos os itens, se houver
            if (
                Components
                    != null
            ) {
                foreach (
                    SampleRecord item
                        in
                            Components
                                        ) {
                    item
                        .Delete();
                }
            }
            base.Delete();
        }

        /// <summary>
        /// Builds one fully loaded Formula per row of the query result, each with its Components
        /// fetched by Id2. The alternate query and both bounds are used only when rangeStart and
        /// rangeEnd are both non-empty; if just one is given, the range is ignored.
        /// </summary>
        internal static System.Collections.Generic.List<Formula> QueryFormulas(
            string index,
            string rangeStart = "",
            string rangeEnd = ""
        )
        {
            string query =
                StringTable.Resolve(98347);
            System.Collections.Generic.Dictionary<string, string>
                parameters =
                    new System.Collections.Generic.
                        Dictionary<string, string
                        >();
            if (rangeStart != "") {
                if (rangeEnd != "") {
                    query =
                        StringTable.Resolve(98424);
                    parameters.Add(
                        StringTable.Resolve(77305),
                        rangeStart
                    );
                    parameters.Add(
                        StringTable.Resolve(77302),
                        rangeEnd
                    );
                }
            }
            // The index argument is always bound, under the same key as the id column, whichever
            // query was chosen.
            parameters.Add(
                StringTable.Resolve(2175), index
            );
            System.Data.DataTable table =
                SqliteDatabase2.QueryTable(
                    query,
                    parameters
                );
            System.Collections.Generic.List<Formula>
                result =
                    new System.Collections.Generic.List<Formula>();
            foreach (
                System.Data.DataRow row
                    in table.Rows
            ) {
                // The id comes back as text and is parsed below; int.Parse throws if that column
                // is not an integer.
                string id =
                        row[
                            StringTable.Resolve(2175)].ToString();
                // Program.SecondaryFlags is cast so the data-access constructor is chosen and
                // LoadById has a source to read from.
                Formula formula =
                        new Formula(
                            (DataAccessBase)Program.SecondaryFlags
                        );

                // passamos os dados pra ele
                formula.LoadById(int.Parse(id));
                // buscamos os seus itens
                SampleRecord finder =
                        new SampleRecord(
                            Program.SecondaryFlags
                        );
                // GetBySection is handed the Id2 that LoadById just filled, so the item lookup
                // must come after the load.
                System.Collections.Generic.List<SampleRecord> items =
                        finder.GetBySection(
                            formula
                                .Id2
                        );
                formula.Components = items;
                result.Add(formula);
            }
            return result;
        }
        /// <summary>
        /// Forwards the three values to the base LoadWhere, pairing each with a column name in the
        /// same order: name, standard, code.
        /// </summary>
        internal bool LoadWhere (
            string pigmentName,
            string pigmentStandard,
            string pigmentCode
        ) {
            return LoadWhere(
                new string[]
                { StringTable.Resolve(1249), StringTable.Resolve(51326), StringTable.Resolve(1230) },
                new string[]
                {
                    pigmentName,
                    pigmentStandard,
                    pigmentCode
                }
            );
        }

        /// <summary>
        /// For every row of rawTable, builds a SampleRecord, appends it to Components and runs one
        /// query holding the row values, the current Id2 and the item's Factor; ExportRecord then
        /// runs once for the whole table. Components is appended to, not cleared, so calling this
        /// twice doubles the list.
        /// </summary>
        internal void LoadRaws(
            System.Data.DataTable rawTable,
            PageStatus source
        ) {
            this.RawTable = rawTable;

            // The column name for the first value comes from AppState.DefaultPage, not from a
            // fixed key, so every row must carry that column.
            string pageKey =
                AppState.DefaultPage;

            // Checked once before the loop; when the column is absent every row gets the value
            // Resolve(3018) in its place.
            bool hasFlagColumn = false;
            if (rawTable.Columns.Contains(
                StringTable.Resolve(15648)
            )) {
                hasFlagColumn = true;
            }

            foreach (
                System.Data.DataRow row
                    in rawTable.Rows
            ) {
                SampleRecord item =
                    new SampleRecord(
                        Program.SecondaryFlags
                    );
                // The return value is ignored; CanSave here only fills the item so its Factor is
                // available below.
                item
                    .CanSave(row);
                Components.Add(item);

                string query =
                    StringTable.Resolve(98574);
                System.Collections.Generic.Dictionary<
                    string, string
                > values =
                    new System.Collections.Generic.
                        Dictionary<string,
                        string>();
                values.Add(
                    StringTable.Resolve(1325),
                    row[pageKey]
                            .ToString()
                );
                values.Add(
                    StringTable.Resolve(2140),
                    row[
                        StringTable.Resolve(2140)
                    ].ToString()
                );
                values.Add(
                    StringTable.Resolve(1213),
                    row[
                        StringTable.Resolve(1213)
                    ].ToString()
                );
                values.Add(
                    StringTable.Resolve(88912),
                    row[
                        StringTable.Resolve(88912)
                    ].ToString()
                );
                if (hasFlagColumn) {
                    values.Add(
                        StringTable.Resolve(15648),
                        row[
                            StringTable.Resolve(15648)
                        ].ToString());
                }
                else {
                    values.Add(
                        StringTable.Resolve(15648),
                        StringTable.Resolve(3018)
                    );
                }
                values.Add(
                    StringTable.Resolve(3885),
                    StringTable.Resolve(3018)
                );
                // Id2 is whatever the formula holds when this runs, so it has to be loaded or
                // saved beforehand to link the rows to it.
                values.Add(
                    StringTable.Resolve(97688),
                    Id2.ToString()
                );
                values.Add(
                    StringTable.Resolve(52520),
                    item.Factor.ToString()
                );
                SqliteDatabase2.ExecuteScalar2(
                    query, values
                );
            }

            // The closed flag decides which amount column ExportRecord totals and whether the
            // alternate net amount is computed.
            ExportRecord(
                source
                    .IsClosed()
            );
        }

        /// <summary>
        /// Runs the header query and takes its scalar result as the new Id2, then runs one row
        /// query per RawTable row linked to that Id2, appending a SampleRecord to Components for
        /// each. Unlike LoadRaws it does not call ExportRecord. RawTable must be assigned, and
        /// volume must parse as a double unless keepScale is true.
        /// </summary>
        internal void SaveToDatabase (
    string volume,
    int userId,
    bool keepScale = false
)
{
    string pageKey =
                AppState.DefaultPage;

    string query = "";
    System.Collections.Generic.Dictionary<
        string, string
    > values
                = new System.Collections.Generic.
                    Dictionary<string,
                    string>();

    // A null Pigment selects the query form without pigment columns; otherwise the pigment
    // members, Brand and Batch are bound as well.
    if (Pigment
        == null) {
        query =
            StringTable.Resolve(49178) +
            Key2 +
            StringTable.Resolve(98998);
    }
    else {
        query =
            StringTable.Resolve(49178) +
            Key2 +
            StringTable.Resolve(99252);
        // The Pigment members are bound to these column keys as written; each pair stays in this
        // order.
        values.Add(
            StringTable.Resolve(1230), Pigment.Path
        );
        values.Add(
            StringTable.Resolve(1249), Pigment.TableName
        );
        values.Add(
            StringTable.Resolve(1258), Pigment.Code
        );
        values.Add(
            StringTable.Resolve(51326), Pigment.Culture
        );
        values.Add(
            StringTable.Resolve(1308), Pigment.FilterExpression
        );
        values.Add(
            StringTable.Resolve(1290), Pigment.PageNumbers
        );
        values.Add(
            StringTable.Resolve(1299), Pigment.Description
        );
        values.Add(
            StringTable.Resolve(1334), Pigment.Visibility
        );
        values.Add(
            StringTable.Resolve(3463), Brand
        );
        values.Add(
            StringTable.Resolve(3490), Batch
        );
    }
    values.Add(
        StringTable.Resolve(98125),
        Index.ToString()
    );
    // The userId argument, not the UserId field, is what gets written.
    values.Add(
        StringTable.Resolve(63188),
        userId.ToString()
    );
    values.Add(
        StringTable.Resolve(2996),
        Source.ToString()
    );
    // This key holds the Unix timestamp string at save time; CanSave reads the same key back into
    // ProductName.
    values.Add(
        StringTable.Resolve(88660), DateHelper.GetUnixTimestampString()
    );
    values.Add(
        StringTable.Resolve(51061), Code
    );
    values.Add(
        StringTable.Resolve(35371), Remark
    );
    values.Add(
        StringTable.Resolve(81496), volume
    );

    // int.Parse throws if the scalar result is not an integer, and in that case no row queries
    // run.
    Id2 =
        int.Parse(
            SqliteDatabase2.ExecuteScalar2(query,
                values
        ));

    // Same rule as in LoadRaws: a table without the column writes Resolve(3018) for every row.
    bool hasFlagColumn = false;
    if (RawTable.Columns.Contains(
        StringTable.Resolve(15648)
    ))
    {
        hasFlagColumn = true;
    }

    foreach (
        System.Data.DataRow row
            in RawTable.Rows
    ) {
        SampleRecord item =
            new SampleRecord(
                Program.SecondaryFlags
            );
        item
                .CanSave(row);
        Components.Add(item);

        query = StringTable.Resolve(99784);
        values =
            new System.Collections.Generic.Dictionary<
                string, string
            >();
        values.Add(
            StringTable.Resolve(1325),
            row[pageKey].ToString()
        );
        values.Add(
            StringTable.Resolve(2140),
            row[
                StringTable.Resolve(2140)
            ].ToString()
        );
        // The amount is scaled by the volume unless keepScale is true, then rounded; for example
        // 0.25 with volume "4" gives RoundValue(1.0), while keepScale keeps 0.25. When keepScale
        // is true the conditional skips parsing volume, so a non-numeric volume only throws when
        // scaling is needed.
        values.Add(
            StringTable.Resolve(1213),
            NumberFormatting.RoundValue(double.Parse(row[
                StringTable.Resolve(1213)].ToString()) * (keepScale
                    ? 1.0
                    : double.Parse(volume))).ToString()
        );
        if (hasFlagColumn) {
            values.Add(
                StringTable.Resolve(15648),
                row[
                    StringTable.Resolve(15648)
                ].ToString()
            );
        }
        else {
            values.Add(
                StringTable.Resolve(15648),
                StringTable.Resolve(3018)
            );
        }

        values.Add(
            StringTable.Resolve(3885),
            StringTable.Resolve(3018)
        );
        // Links each row to the Id2 just returned by the header query.
        values.Add(
            StringTable.Resolve(97688),
            Id2.ToString()
        );
        values.Add(
            StringTable.Resolve(52520),
            item.Factor.ToString()
        );
        SqliteDatabase2.ExecuteScalar2(query,
                values
            );
    }
}

        /// <summary>
        /// True only when Source equals PageStatus.Published; every other status gives false.
        /// </summary>
        internal bool IsDefaultSource() {
            if (Source
                    == PageStatus.Published) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sums the Tolerance of each component; an empty list gives 0.0.
        /// </summary>
        internal double TotalWeight() {
            double total =
                0.0;
            if (Components
                        .Count
                    > 0) {
                foreach (
                    SampleRecord item
                        in
                            Components
                ) {
                    total +=
                        item
                            .Tolerance;
                }
            }
            return total;
        }

        /// <summary>
        /// Writes one header record and then one record per RawTable row; RawTable must be set and
        /// Id2 must already identify the formula.
        /// </summary>
        internal void ExportRecord(
            bool closed
        ) {
            // Open records total the Resolve(1213) column; closed ones total Resolve(15648) and
            // also switch the alternate rates to their alternate mode.
            string column =
                StringTable.Resolve(1213);
            bool useAlternate = false;
            if (closed) {
                column =
                    StringTable.Resolve(15648);
                useAlternate = true;
            }

            string rate = ReturnCalculator.CalculateRate(RawTable, false, false).ToString();
            string rateNet = ReturnCalculator.CalculateRate(RawTable, true, false).ToString();
            string netAmount = ReturnCalculator.CalculateNetAmount(RawTable, false).ToString();
            string rateAlternate = ReturnCalculator.CalculateRate(RawTable, false, useAlternate).ToString();
            string rateNetAlternate = ReturnCalculator.CalculateRate(RawTable, true, useAlternate).ToString();
            // Stays at Resolve(3018) unless closed, since the alternate net amount is only
            // computed for closed records.
            string netAlternate = StringTable.Resolve(3018);
            if (closed) {
                netAlternate = ReturnCalculator.CalculateNetAmount(RawTable, true).ToString();
            }

            // ComputeWeightedTotals returns an array, and the edition picks which slot counts:
            // index 0 for standard, 1 for enterprise, 2 for professional; any other edition leaves
            // tierTotal at 0.0.
            double[] resultado2 =
            CostCalculator.ComputeWeightedTotals(
                RawTable,
                false, column,
                "", StringTable.Resolve(17040),
                null
            );

            double tierTotal = 0.0;

            if (LicenseManager.IsStandardEdition()
            ) {
                tierTotal =
                resultado2[0];
            }
            else if (LicenseManager.IsEnterpriseEdition()
            ) {
                tierTotal =
                resultado2[1];
            }
            else if (LicenseManager.IsProfessionalEdition()
            ) {
                tierTotal =
                resultado2[2];
            }

            // The second call, with the flag set to true, supplies a base figure that is always
            // added to the tier slot.
            resultado2 =
            CostCalculator.ComputeWeightedTotals(
                RawTable,
                true,
                column,
                "",
                StringTable.Resolve(17040),
                null
            );
            double baseTotal
                = resultado2[0];
            // For example a tier slot of 12.5 and a base of 3.0 give a grandTotal of 15.5.
            double grandTotal
                = tierTotal +
                baseTotal;

            // query de gravacao
            string query =
                StringTable.Resolve(100110) +
                Key2 +
                StringTable.Resolve(100125);
            Dictionary<string, string> values =
                    new System.Collections.Generic.Dictionary<string, string>();

            values.Add(
                    StringTable.Resolve(100473),
                    rate
                );
            values.Add(
                    StringTable.Resolve(100476),
                    rateNet
                );
            values.Add(
                    StringTable.Resolve(100481),
                    netAmount
                );
            values.Add(
                    StringTable.Resolve(100486),
                    rateAlternate
                );
            values.Add(
                    StringTable.Resolve(100491),
                    rateNetAlternate
                );
            values.Add(
                    StringTable.Resolve(100498),
                    netAlternate
                );
            values.Add(
                StringTable.Resolve(51061),
                grandTotal
                    .ToString()
            );
            values.Add(
                    StringTable.Resolve(93865),
                    Index
                .ToString()
                        );
            values.Add(
                StringTable.Resolve(18322),
                LicenseManager
                    .Edition
                    .
                        ToString().ToLower()
                    );
            values.Add(
                    StringTable.Resolve(100505),
                    LicenseManager.Channel.ToString().ToLower()
            );
            values.Add(
                StringTable.Resolve(100510),
                ReturnCalculator.GetPeriodLabel(true).
                    ToLower()
            );
            values.Add(
                    StringTable.Resolve(18325),
                    this.Id2
                .ToString()
                        );
            SqliteDatabase2.ExecuteCommand(query, values);

            // Per row the same two totals are computed with the row's Resolve(1325) value as the
            // extra argument, but they combine differently from the header, as traced below.
            foreach (System.Data.DataRow @item in RawTable.Rows) {
                resultado2 =
                CostCalculator.ComputeWeightedTotals(
                    RawTable,
                    false,
                    column,
                    item[
                        StringTable.Resolve(1325)
                    ].ToString(),
                    StringTable.Resolve(17040),
                    null
                );
                double itemTotal
                    = 0;
                if (LicenseManager.IsStandardEdition()
                ) {
                    itemTotal =
                    resultado2[0];
                }
                else if (LicenseManager.IsEnterpriseEdition()
                ) {
                    itemTotal =
                    resultado2[1];
                }
                else if (LicenseManager.IsProfessionalEdition()
                ) {
                    itemTotal =
                    resultado2[2];
                }

                resultado2 =
                CostCalculator.ComputeWeightedTotals(
                    RawTable,
                    true,
                    column,
                    item[
                        StringTable.Resolve(1325)
                    ].ToString(),
                    StringTable.Resolve(17040),
                    null
                );
                // Unlike the header, the base figure replaces rather than adds: a tier value of 0
                // and a base of 3.0 store 3.0, while a tier value of 2.0 stores 2.0 and the base
                // is dropped.
                if (itemTotal
                        == 0
                ) {
                    itemTotal =
                        resultado2[0];
                }

                #region Grava os itens
                // query de gravacao
                string itemQuery =
                    StringTable.Resolve(100517);

                values =
                    new System.Collections.Generic.Dictionary<string, string>();
                values.Add(
                        StringTable.Resolve(51061),
                        itemTotal.
                            ToString()
                    );
                values.Add(
                        StringTable.Resolve(100655),
                        Id2
                    .ToString()
                );
                // The stored key comes from the AppState.DefaultPage column, while the totals
                // above used the Resolve(1325) column of the same row.
                values.Add(
                        StringTable.Resolve(1325),
                        item[
                            AppState.DefaultPage
                        ].ToString()
                );
                SqliteDatabase2.ExecuteCommand(itemQuery, values);
                #endregion
            }
        }

        /// <summary>
        /// Builds the report text line by line, with fixed opening and closing lines wrapped around
        /// the formula's description, brand and source and then the text each component's
        /// BuildReport returns.
        /// </summary>
        internal System.Text.StringBuilder BuildReport(bool preview) {
            System.Text.StringBuilder report =
                        new System.Text.StringBuilder();
            report.AppendLine(
                StringTable.Resolve(100662)
            );
            report.AppendLine(
                StringTable.Resolve(97395) +
                FormatDescription() +
                StringTable.Resolve(97408)
            );
            report.AppendLine(
                StringTable.Resolve(100681) +
                Brand +
                StringTable.Resolve(100708)
            );
            // The null-conditional keeps a null Source from throwing; the line is then built with
            // no text between its fixed parts.
            report.AppendLine(
                StringTable.Resolve(100737) +
                Source?.ToString() +
                StringTable.Resolve(100756)
            );
            report.AppendLine(
                StringTable.Resolve(100777)
            );
            report.AppendLine(
                StringTable.Resolve(100798)
            );
            foreach (SampleRecord item in Components)
            {
                // Every component receives the same flag: whether any component has an Actual
                // greater than zero.
                report.Append(item.BuildReport(HasPositiveWeight()).ToString());
            }
            report.AppendLine(
                StringTable.Resolve(100825)
            );
            return report;
        }

        /// <summary>
        /// Converts CostLower when it is above zero, otherwise UpperA; for example CostLower 0 and
        /// UpperA 5 convert 5, and a negative CostLower also falls back.
        /// </summary>
        internal double CalculateLower()
        {
            return UnitConversion.ConvertUnits(
                CostLower >
                        0.0
                    ? CostLower
                    : UpperA,
                Category.Primary,
                LicenseManager.Channel
            );
        }
        /// <summary>
        /// Converts PriceLower from kilograms when it is above zero, otherwise Tolerance, with the
        /// target picked by LicenseManager.GetMappedTier.
        /// </summary>
        internal double CalculateUpper()
        {
            return MassUnit.ConvertMass(
                PriceLower >
                        0.0
                    ? PriceLower
                    : Tolerance,
                MassUnit.Kilogram,
                LicenseManager.GetMappedTier()
                        );
                    }
        /// <summary>
        /// Converts TargetWeight when it is above zero, otherwise LowerA, using the same category
        /// and channel as CalculateLower.
        /// </summary>
        internal double CalculateTarget()
                    {
            return UnitConversion.ConvertUnits(
                TargetWeight >
                        0.0
                    ? TargetWeight
                    : LowerA,
                Category.Primary,
                LicenseManager.Channel
            );
                    }
        /// <summary>
        /// Always returns TotalWeight(): if the parsed Weight differs it is replaced, and if it is
        /// equal the two are the same. For example Weight "10" with components totalling 9.5
        /// returns 9.5, and a non-numeric Weight parses to 0 and still returns the total.
        /// </summary>
        internal double ParseWeight()
                    {
            double weight = 0;
            // transformamos em double
            double.TryParse(
                            Weight.
                                ToString(),
                            out weight
                        );
            double itemsTotal =
                        TotalWeight();
            if (itemsTotal !=
                        weight
                    ) {
                weight =
                            itemsTotal;
                }
            return weight;
        }

        /// <summary>
        /// Passes the stored Description through CodeTables.MapCodeToLabel; the field itself is
        /// left unchanged.
        /// </summary>
        internal string FormatDescription()
        {
            return CodeTables.MapCodeToLabel(
                        Description
                    );
                }
        /// <summary>
        /// Returns true at the first component whose Actual is greater than zero; an empty list
        /// gives false.
        /// </summary>
        internal bool HasPositiveWeight()
        {
            foreach (SampleRecord item in Components)
            {
                if (item.Actual > 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Converts Volume using Standard and the edition name as text; Standard must not be null,
        /// or ToString throws.
        /// </summary>
        internal double CalculateDensity()
        {
            return UnitConversion.ConvertUnitValue(
                Volume,
                Standard.ToString(),
                LicenseManager.Edition.ToString()
            );
        }

        /// <summary>
        /// Builds one display row per component, with a running total of targets and readings
        /// looked up per item; returns null when Components is empty. The Resolve(15648) column
        /// exists only when includeActual is true.
        /// </summary>
        internal System.Data.DataTable ToDataTable(
            bool includeActual
        ) {
            System.Data.DataTable table =
                new System.Data.DataTable();

            if (Components.Count
                        == 0) {
                // The table built above is dropped, so callers must handle null rather than an
                // empty table.
                return null;
            }

            table.Columns.Add(
                StringTable.Resolve(1325)
            );
            table.Columns.Add(
                StringTable.Resolve(65558)
            );
            table.Columns.Add(
                StringTable.Resolve(2140)
            );
            table.Columns.Add(
                StringTable.Resolve(1213)
            );
            if (includeActual)
            {
                table.Columns.Add(
                    StringTable.Resolve(15648));
            }
            table.Columns.Add(
                StringTable.Resolve(3232)
            );
            table.Columns.Add(
                StringTable.Resolve(52520)
            );
            table.Columns.Add(
                StringTable.Resolve(3490)
            );
            table.Columns.Add(
                StringTable.Resolve(1334)
            );
            table.Columns.Add(
                StringTable.Resolve(53007)
            );
            table.Columns.Add(
                StringTable.Resolve(53018)
            );
            table.Columns.Add(
                StringTable.Resolve(53029)
            );
            table.Columns.Add(
                StringTable.Resolve(53044)
            );
            table.Columns.Add(
                StringTable.Resolve(53055)
            );
            table.Columns.Add(
                StringTable.Resolve(53070)
            );
            table.Columns.Add(
                StringTable.Resolve(53081)
            );

            double runningTotal
                = 0.0;
            foreach (
                SampleRecord item
                    in Components
            ) {
                System.Data.DataRow row =
                    table.NewRow();
                // The first two columns both take item.Name.
                row[
                        StringTable.Resolve(1325)] =
                    item.Name;
                row[
                        StringTable.Resolve(65558)] =
                    item.Name;
                row[
                        StringTable.Resolve(2140)] =
                    item.Label;
                row[
                    StringTable.Resolve(1213)] =
                    item
                    .Target
                    .ToString(
                        StringTable.Resolve(3271)
                    );
                if (includeActual)
                {
                    row[
                        StringTable.Resolve(15648)] =
                        item.Actual.
                        ToString(
                            StringTable.Resolve(3271)
                        );
                }
                // The running total re-parses Target from its own text; a value that fails to
                // parse adds 0. For example targets 2, 3 and 5 give running totals 2, 5 and 10.
                double target =
                    0;
                double.TryParse(
                            item.Target.
                            ToString()
                        , out target);
                runningTotal +=
                    target;
                row[
                    StringTable.Resolve(3232)] =
                        runningTotal.
                        ToString(
                            StringTable.Resolve(3271)
                        );
                row[
                    StringTable.Resolve(52520)] =
                    item.Factor;
                // Batch and Description are formula-level, so every row repeats the same values.
                row[
                    StringTable.Resolve(3490)] =
                        Batch;
                row[
                    StringTable.Resolve(1334)] =
                        Description;

                // A new Raws is built and looked up by the item's Name for every component, so
                // there is one lookup per row, and its return value is not checked before the
                // readings are copied.
                RallaFen.Model.Auto.Raws raws
                    = new RallaFen.Model.Auto.Raws(Program.PrimaryFlags);
                raws.LoadWhere(StringTable.Resolve(1325), item
                        .
                        Name);

                // Cells are filled by column name, so this order need not follow the order in
                // which the columns were added.
                row[
                    StringTable.Resolve(53007)] =
                        raws.Reading12;
                row[
                    StringTable.Resolve(53018)] =
                        raws.Reading6;
                row[
                    StringTable.Resolve(53029)] =
                        raws.Reading7;
                row[
                    StringTable.Resolve(53070)] =
                        raws.Reading10;
                row[
                    StringTable.Resolve(53081)] =
                        raws.Reading11;
                row[
                    StringTable.Resolve(53044)] =
                        raws.Reading8;
                row[
                    StringTable.Resolve(53055)] =
                        raws.Reading9;

                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Reads the Resolve(98330) column of each row from the query, trimmed, and returns the
        /// list after ListExtensions.DistinctStrings.
        /// </summary>
        internal static System.Collections.Generic.List<string> GetDisplayNames(
            DataAccessBase dataAccess,
            bool keepBlank
        ) {
            System.Collections.Generic.List<string> names =
                new System.Collections.Generic.List<string>();
            System.Data.DataTable table =
                dataAccess
                    .Query(
                        StringTable.Resolve(100854),
                        null
                    );
            foreach (DataRow row in table.Rows) {
                string name =
                    row[
                        StringTable.Resolve(98330)
                    ].ToString().Trim();
                if (!keepBlank)
                {
                    // When keepBlank is false a blank name is replaced by the Resolve(95299)
                    // prefix plus the Resolve(3490) value in upper case; for example a blank name
                    // with "ab" in that column becomes the prefix followed by "AB".
                    if (name
                            == "")
                    {
                        name =
                            StringTable.Resolve(95299) +
                            row[
                                            StringTable.Resolve(3490)
                                ].ToString().
                                ToUpper();
                    }
                }
                names.Add(name);
            }
            // Duplicates are handled only after the substitution, so two blank names with the same
            // Resolve(3490) value become the same string.
            names =
                ListExtensions.DistinctStrings(names);
            return names;
        }
    }
}
