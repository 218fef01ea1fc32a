using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using RallaFen.DAO.MVC;
using RallaFen.Model.UserManagement;

namespace App
{
    /// <summary>
    /// One estimate of a customer job: its header values, the job and client it belongs to, its
    /// owner and the formulas (items) mixed for it. Items are stored as formulas whose Index is the
    /// estimate's Id2.
    /// </summary>
    internal class Estimate : SqliteBaseModel
    {
        internal int JobId = -1;
        internal int OwnerId = -1;
        // The job id of the remote service the estimate was imported from, or -1.
        internal int LockedById = -1;
        internal string Name = "";
        internal string Note = "";
        internal string Color = "";
        internal string Shade = "";
        internal string Batch = "";
        // Unix timestamp text of the moment the estimate was created.
        internal string Reference = "";
        internal double Rate;
        internal double Discount;
        internal double Total;
        internal bool IsSaved;
        internal bool IsLocked;
        internal PageStatus type = PageStatus.Draft;

        internal ScaleJob Job;
        internal RecordModel Header;
        internal User Owner;
        internal List<Formula> Items = new List<Formula>();

        // User and raw table the next AddItem stores its formula with; set by Initialize.
        private User currentUser;
        private DataTable rawTable;

        public Estimate()
        {
            Key2 = StringTable.Resolve(32595);
        }

        internal Estimate(DataAccessBase dataAccess)
            : base(dataAccess)
        {
            Key2 = StringTable.Resolve(32595);
        }

        internal double Date
        {
            get { return ToDouble(Reference); }
        }

        internal override bool CanSave(DataRow row)
        {
            if (row == null)
            {
                return false;
            }
            Id2 = ToInt(row[StringTable.Resolve(2175)]);
            JobId = ToInt(row["job_id"]);
            OwnerId = ToInt(row["owner_id"]);
            LockedById = ToInt(row[StringTable.Resolve(89010)]);
            Name = ToText(row["name"]);
            Note = ToText(row["note"]);
            Color = ToText(row["color"]);
            Shade = ToText(row["shade"]);
            Batch = ToText(row["batch"]);
            Reference = ToText(row["reference"]);
            Rate = ToDouble(row["rate"]);
            Discount = ToDouble(row["discount"]);
            Total = ToDouble(row["total"]);
            IsSaved = IsTrueValue(row[StringTable.Resolve(88791)]);
            IsLocked = IsTrueValue(row[StringTable.Resolve(89037)]);
            type = PageStatus.Parse(ToText(row["type"]));
            return true;
        }

        /// <summary>
        /// Keys must match the columns read in CanSave.
        /// </summary>
        internal override Dictionary<string, object> GetColumnValues()
        {
            return new Dictionary<string, object>
            {
                { StringTable.Resolve(2175), Id2 },
                { "job_id", JobId },
                { "owner_id", OwnerId },
                { StringTable.Resolve(89010), LockedById },
                { "name", Name },
                { "note", Note },
                { "color", Color },
                { "shade", Shade },
                { "batch", Batch },
                { "reference", Reference },
                { "rate", Rate },
                { "discount", Discount },
                { "total", Total },
                { StringTable.Resolve(88791), IsSaved },
                { StringTable.Resolve(89037), IsLocked },
                { "type", type.ToString() }
            };
        }

        internal static List<Estimate> LoadList(int ownerId, SqliteDatabase database)
        {
            return new Estimate(database).SelectWhere<Estimate>("owner_id", ownerId.ToString());
        }

        /// <summary>
        /// Entry text is the name and entry data the Id2, so a chosen entry can be loaded with
        /// LoadById(Data.ToString()).
        /// </summary>
        internal static List<ComboItem> ToLookupRows(List<Estimate> estimates)
        {
            List<ComboItem> items = new List<ComboItem>();
            foreach (Estimate estimate in estimates)
            {
                ComboItem item = new ComboItem();
                item.Text = estimate.Name;
                item.Data = estimate.Id2;
                items.Add(item);
            }
            return items;
        }

        internal void Initialize(User user, DataTable table)
        {
            currentUser = user;
            rawTable = table;
        }

        /// <summary>
        /// Stores a new formula for this estimate from the table given to Initialize, in the name
        /// of the user given to Initialize, and adds it to Items. Id2 must already be set.
        /// </summary>
        internal Formula AddItem(PageStatus source, string code, PageRecord5 pigment, string brand, string batch, string volume, string description, string remark, bool keepScale)
        {
            Formula formula = new Formula(Id2.ToString(), source, rawTable, code, pigment, brand, batch);
            formula.DataAccess = DataAccess;
            formula.Description = description;
            formula.Remark = remark;
            formula.SaveToDatabase(volume, currentUser.Id2, keepScale);
            // Reloading takes the stored values (user, volume, pigment fields) into the object, so
            // a later Update writes them back unchanged.
            formula.LoadById(formula.Id2);
            Items.Add(formula);
            return formula;
        }

        internal void ReloadItems()
        {
            Items = Formula.QueryFormulas(Id2.ToString(), "", "");
        }

        internal void SaveItems()
        {
            foreach (Formula item in Items)
            {
                item.Save();
            }
        }

        internal bool HasItems()
        {
            return Items.Count > 0;
        }

        internal void LoadJobInfo()
        {
            Job = new ScaleJob(DataAccess);
            Header = new RecordModel(DataAccess);
            if (Job.LoadById(JobId))
            {
                // The client record is found by the job's Id, as in ReportBuilder3.BuildLineBlock.
                Header = new RecordModel(Job.Id.ToString());
                Header.DataAccess = DataAccess;
                Header.CanSave(Header.currentRow);
            }
        }

        /// <summary>
        /// Owner stays null when OwnerId is not positive or no user has that id.
        /// </summary>
        internal void LoadOwner()
        {
            Owner = null;
            if (OwnerId > 0)
            {
                User user = new User();
                user.DataAccess = DataAccess;
                if (user.LoadById(OwnerId))
                {
                    Owner = user;
                }
            }
        }

        /// <summary>
        /// The owner's name first, then each other name of a user who stored one of the items.
        /// </summary>
        internal List<string> GetOwnerNames()
        {
            List<string> names = new List<string>();
            if (Owner != null)
            {
                names.Add(Owner.FullName);
            }
            foreach (Formula item in Items)
            {
                User user = item.CurrentUser;
                if (user != null && !names.Contains(user.FullName))
                {
                    names.Add(user.FullName);
                }
            }
            return names;
        }

        /// <summary>
        /// Called once a run has written its results into an item: the estimate is locked, as the
        /// finished jobs of the import are, so it is not run again.
        /// </summary>
        internal void RecordChange()
        {
            IsLocked = true;
        }

        internal int MarkAsSaved()
        {
            IsSaved = true;
            return Save();
        }

        /// <summary>
        /// Sum of the items' volumes.
        /// </summary>
        internal double SumAmounts()
        {
            double total = 0;
            foreach (Formula item in Items)
            {
                total += item.Volume;
            }
            return total;
        }

        /// <summary>
        /// Sum of the items' weights, the figure ReportBuilder3 totals per formula with ParseWeight.
        /// </summary>
        internal double SumQuantities()
        {
            double total = 0;
            foreach (Formula item in Items)
            {
                total += item.ParseWeight();
            }
            return total;
        }

        /// <summary>
        /// Sum of the items' upper values, the period-labelled figure of ReportBuilder3.
        /// </summary>
        internal double SumTaxes()
        {
            double total = 0;
            foreach (Formula item in Items)
            {
                total += item.CalculateUpper();
            }
            return total;
        }

        /// <summary>
        /// Renders the estimate with the item at index (ReportBuilder3.BuildLineBlock) to PDF and
        /// opens it.
        /// </summary>
        internal void PrintRecord(int index)
        {
            new ChartRenderer().RenderAndOpen(TempFileHelper.GetTempFilePath("pdf"), ReportBuilder3.BuildLineBlock(this, index), "");
        }

        /// <summary>
        /// Writes the estimate to estimate_[Id2].xml in LicenseManager.BasePath, replacing an
        /// earlier file; with includeItems the stored items and their components are written too.
        /// </summary>
        internal static void ExportToFile(Estimate estimate, bool includeItems)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(Path.Combine(LicenseManager.BasePath, "estimate_" + estimate.Id2.ToString() + ".xml"), settings))
            {
                writer.WriteStartElement("estimate");
                writer.WriteAttributeString("id", estimate.Id2.ToString());
                writer.WriteElementString("remote_id", estimate.LockedById.ToString());
                writer.WriteElementString("job_id", estimate.JobId.ToString());
                writer.WriteElementString("owner_id", estimate.OwnerId.ToString());
                writer.WriteElementString("name", estimate.Name);
                writer.WriteElementString("note", estimate.Note);
                writer.WriteElementString("color", estimate.Color);
                writer.WriteElementString("shade", estimate.Shade);
                writer.WriteElementString("batch", estimate.Batch);
                writer.WriteElementString("date", estimate.Reference);
                writer.WriteElementString("rate", estimate.Rate.ToString());
                writer.WriteElementString("discount", estimate.Discount.ToString());
                writer.WriteElementString("total", estimate.Total.ToString());
                if (includeItems)
                {
                    estimate.ReloadItems();
                    foreach (Formula item in estimate.Items)
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString("id", item.Id2.ToString());
                        writer.WriteElementString("source", item.Source == null ? "" : item.Source.ToString());
                        writer.WriteElementString("code", item.Code);
                        writer.WriteElementString("name", item.PigmentName);
                        writer.WriteElementString("brand", item.Brand);
                        writer.WriteElementString("batch", item.Batch);
                        writer.WriteElementString("description", item.Description);
                        writer.WriteElementString("remark", item.Remark);
                        writer.WriteElementString("volume", item.Volume.ToString());
                        foreach (SampleRecord component in item.Components)
                        {
                            writer.WriteStartElement("component");
                            writer.WriteAttributeString("name", component.Name);
                            writer.WriteAttributeString("target", component.Target.ToString());
                            writer.WriteAttributeString("actual", component.Actual.ToString());
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
            }
        }
    }
}
