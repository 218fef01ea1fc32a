using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using SollaTra.ColorExpert.Driver.Model;

namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>
    /// The calibration data of the single-pump calibration: the samples of the running job (one row per
    /// step) and the stored calibration data (Calibration/CalibrationData.xml in the configuration folder).
    /// Row columns 5 and 6 are the dispenser and channel; 15 to 18 hold the curve: volume before and after,
    /// deviation and tolerance.
    /// </summary>
    public class CalibrationDataHandle
    {
        static readonly string[] Columns = { "id", "scheme", "point", "sampleid", "time", "dispensercode", "channelid", "colorantid", "density",
                                             "state", "mode", "caltype", "weight", "volume", "tolerance", "unitfrom", "unitto", "dvalue", "dtolerance" };
        static readonly string[] IntColumns = { "id", "point", "sampleid", "channelid", "density", "state", "mode", "caltype" };

        readonly CalibrationController controller;
        readonly DataTable run = NewTable();
        DataSet finetuning;

        internal CalibrationDataHandle(CalibrationController controller)
        {
            this.controller = controller;
        }

        internal static string Folder => Path.Combine(ConfigHelper.ConfigFolder, "Calibration");
        static string FilePath => Path.Combine(Folder, "CalibrationData.xml");

        /// <summary>The steps of the running job.</summary>
        public List<CalculationFlow> Datas { get; } = new List<CalculationFlow>();

        /// <summary>The curves the last Submit added, and those it changed, each as the rows of one dispenser channel.</summary>
        public List<DataRow[]> InsertRows { get; private set; } = new List<DataRow[]>();
        public List<DataRow[]> UpdateRows { get; private set; } = new List<DataRow[]>();

        /// <summary>The data that Submit stores.</summary>
        public DataSet SetFineTunningDataSet
        {
            set { finetuning = value; }
        }

        static DataTable NewTable()
        {
            var table = new DataTable("CalibrationData");
            foreach (string column in Columns)
                table.Columns.Add(column, IntColumns.Contains(column) ? typeof(int) : column == "time" ? typeof(DateTime) : typeof(string));
            return table;
        }

        /// <summary>Records a step of the running job.</summary>
        internal void Add(CalculationFlow flow)
        {
            Datas.Add(flow);
            run.Rows.Add(run.Rows.Count + 1, flow.Scheme ?? controller.Scheme, flow.Point, flow.SampleID, DateTime.Now,
                flow.DispenserCode ?? controller.DispenserCode, flow.ChannelID != 0 ? flow.ChannelID : controller.ChannelID, controller.ColorantID,
                controller.ColorantDensity, flow.CurrentState, flow.OptionCalOrVerifyMode, flow.CalType);
        }

        /// <summary>Writes the sample's weighing into its rows of the running job.</summary>
        internal void SetSample(CalPointModel sample)
        {
            foreach (DataRow row in run.Select("sampleid = " + sample.SampleID))
            {
                row["weight"] = sample.cp.Weight.ToString();
                row["volume"] = sample.DispensingVolume.ToString();
                row["tolerance"] = sample.ToleranceValue.ToString();
            }
        }

        /// <summary>The running job's rows of the dispenser that match the filter (a DataTable filter expression); channel gets the job's channel.</summary>
        public DataSet GetDataSet(string dispensercode, out int channel, string filter)
        {
            channel = controller.ChannelID;
            var set = new DataSet();
            DataTable table = run.Clone();
            foreach (DataRow row in run.Select("(" + filter + ") and dispensercode = '" + (dispensercode ?? "").Replace("'", "''") + "'"))
                table.ImportRow(row);
            set.Tables.Add(table);
            return set;
        }

        /// <summary>Gives the flow's rows of the running job the sample id.</summary>
        public void SetColumn(CalculationFlow flow, int sampleid)
        {
            foreach (DataRow row in run.Select("point = " + flow.Point + " and channelid = " + flow.ChannelID))
                row["sampleid"] = sampleid;
        }

        /// <summary>Removes the running job's starting rows (point 0 and below), which are not calibration data.</summary>
        public void DeleteExpireData()
        {
            foreach (DataRow row in run.Select("point <= 0"))
                run.Rows.Remove(row);
        }

        /// <summary>
        /// Stores the data set to be stored: a row replaces the stored row of the same dispenser, channel,
        /// scheme and point, any other is added. False when there is nothing to store or it cannot be written.
        /// </summary>
        public bool Submit()
        {
            if (finetuning == null || finetuning.Tables.Count == 0)
                return false;
            try
            {
                DataTable stored = Read();
                var inserted = new List<DataRow>();
                var updated = new List<DataRow>();
                foreach (DataRow row in finetuning.Tables[0].Rows)
                {
                    DataRow old = stored.Select(string.Format("dispensercode = '{0}' and channelid = {1} and scheme = '{2}' and point = {3}",
                        row["dispensercode"].ToString().Replace("'", "''"), row["channelid"], row["scheme"].ToString().Replace("'", "''"), row["point"])).FirstOrDefault();
                    if (old != null)
                        stored.Rows.Remove(old);
                    stored.ImportRow(row);
                    (old == null ? inserted : updated).Add(stored.Rows[stored.Rows.Count - 1]);
                }
                Directory.CreateDirectory(Folder);
                stored.WriteXml(FilePath, XmlWriteMode.WriteSchema);
                InsertRows = Group(inserted);
                UpdateRows = Group(updated);
                return true;
            }
            catch (Exception ex)
            {
                SollaTra.Common.Log.LogException.Exception_Logs.WriteExceptionLogMessage(ex);
                return false;
            }
        }

        /// <summary>Copies the stored calibration data to Calibration/Backup/CalibrationData_&lt;time&gt;.xml.</summary>
        public void Backup()
        {
            if (!File.Exists(FilePath))
                return;
            string folder = Path.Combine(Folder, "Backup");
            Directory.CreateDirectory(folder);
            File.Copy(FilePath, Path.Combine(folder, "CalibrationData_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml"), true);
        }

        internal static DataTable Read()
        {
            DataTable table = NewTable();
            if (File.Exists(FilePath))
                table.ReadXml(FilePath);
            return table;
        }

        static List<DataRow[]> Group(List<DataRow> rows)
        {
            return rows.GroupBy(r => r["dispensercode"] + "/" + r["channelid"]).Select(g => g.ToArray()).ToList();
        }
    }
}
