using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SollaTra.ColorExpert.Driver.Common;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.Driver.Model;

namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>The calibration data a result belongs to.</summary>
    public class ACalData
    {
        public string gid { get; set; }
    }

    /// <summary>One step of a pump's calibration result: a sample of a calibration and what it gave.</summary>
    public class CalResultData
    {
        public int position { get; set; }
        public int channelid { get; set; }
        public int point { get; set; }
        public ACalData ACALDATA { get; set; } = new ACalData();
        /// <summary>The sample's requested amount, weighed result, deviation and tolerance, as shown.</summary>
        public string requestAmount { get; set; }
        public string resultAmounts { get; set; }
        public string resultDValue { get; set; }
        public string resultTolerance { get; set; }
        public int FlagId { get; set; }
        public int CanisterId { get; set; }
        public int StepIndex { get; set; }
        public DateTime CreateTime { get; set; }
        public int PumpCanister { get; set; }
        public int UpSpeed { get; set; }
        public int DownSpeed { get; set; }
        public int MotorTape { get; set; }
        public int MotorTapDown { get; set; }
        public int MotorTapOffY { get; set; }
        public int MotorTapOffX { get; set; }
        public int UploadExpandOut { get; set; }
        public int UploadExpandinseid { get; set; }
        public int Head { get; set; }
        public int Tail { get; set; }
        public int Time1 { get; set; }
        public int Time2 { get; set; }
        public int Time3 { get; set; }
        public int Time4 { get; set; }
        public int Time5 { get; set; }
        public int Time6 { get; set; }
        public int Time7 { get; set; }
        public int Time8 { get; set; }
        public int Time9 { get; set; }
        public int Time10 { get; set; }
    }

    /// <summary>A calibration job kept in the dispenser's cache, with its timings and check values.</summary>
    public class CacheRecord
    {
        public int FlagId { get; set; }
        public int Id { get; set; }
        public string JobOrderNo { get; set; }
        public int CherStep { get; set; }
        public DateTime CreateTime { get; set; }
        public string CalRecordTime { get; set; }
        [XmlIgnore]
        public List<CalResultData> CacheDatasSet { get; set; } = new List<CalResultData>();
        public int Time1 { get; set; }
        public int Time2 { get; set; }
        public int Time3 { get; set; }
        public int Time4 { get; set; }
        public int Time5 { get; set; }
        public int Time6 { get; set; }
        public int Time7 { get; set; }
        public int Time8 { get; set; }
        public int Time9 { get; set; }
        public int Time10 { get; set; }
        public int Time11 { get; set; }
        public int Time12 { get; set; }
        public int Time13 { get; set; }
        public int Time14 { get; set; }
        public int Time15 { get; set; }
        public int Time16 { get; set; }
        public int Time17 { get; set; }
        public int Time18 { get; set; }
        public int Time19 { get; set; }
        public int Time20 { get; set; }
        public int Time21 { get; set; }
        public int Time22 { get; set; }
        public int Time23 { get; set; }
        public int Time24 { get; set; }
        public double Req { get; set; }
        public double Result { get; set; }
        public double CheckDValue { get; set; }
        public int CheckPumpTime2 { get; set; }
        public int AssureCheckTime { get; set; }
        public int FwdToTapRunTime { get; set; }
        public int AssureCheckTime1 { get; set; }
        public int AssureCheckTime2 { get; set; }
        public int CheckTimes { get; set; }
        public double Adjust { get; set; }
        public string SourceMaterialID { get; set; }
        public string PumpCode { get; set; }
    }

    /// <summary>
    /// The calibration records of a dispenser (for the single-pump calibration, a canister). The result
    /// records and their step results are the calibration data the calibration job saved
    /// (CalibrationDataHandle), a record per channel; the cached job is the calibration job in progress on the
    /// dispenser, with its samples as step results; the calibration data records and calibration data lie in
    /// its calibration folder (Calibration/&lt;dispenser&gt;/ in the configuration folder). The flag id of a
    /// record and its results is the canister's position; flag id 0 asks for all records.
    /// </summary>
    public class CalRecordManageController
    {
        readonly string folder;
        readonly CalibrationController calibration = CalibrationController.GetInstance();

        public CalRecordManageController(string dispensercode)
        {
            DispenserCode = dispensercode;
            folder = Path.Combine(ConfigHelper.ConfigFolder, "Calibration", dispensercode ?? "");
            DisPenserType = ConfigHelper.Load<DispenserConfig>("DispenserConfig").DispenserType;
            var ids = GetCalRecords().Select(r => r.FlagId).Concat(GetCacheRecords().Select(r => r.FlagId)).Concat(GetMixingCabinetMode()).ToList();
            MinLayer = ids.Count == 0 ? 0 : ids.Min();
            MaxLayer = ids.Count == 0 ? 0 : ids.Max();
        }

        public string DispenserCode { get; private set; }
        public string DisPenserType { get; private set; }
        /// <summary>The dispenser as the driver's calls take it.</summary>
        public object Dispenser => DispenserCode;
        /// <summary>The lowest and highest flag id (or layer) there are records for.</summary>
        public int MinLayer { get; private set; }
        public int MaxLayer { get; private set; }

        List<T> Read<T>(string name)
        {
            string path = Path.Combine(folder, name + ".xml");
            if (!File.Exists(path))
                return new List<T>();
            using (var stream = File.OpenRead(path))
                return (List<T>)new XmlSerializer(typeof(List<T>)).Deserialize(stream);
        }

        /// <summary>The position of the dispenser's canister.</summary>
        int Position => calibration.Canisters.First(c => c.Code == DispenserCode).Id;

        /// <summary>The saved calibration data of the dispenser.</summary>
        IEnumerable<DataRow> SavedRows => CalibrationDataHandle.Read().Rows.Cast<DataRow>().Where(r => r["dispensercode"].ToString() == DispenserCode);

        /// <summary>
        /// The samples of the calibration job in progress on the dispenser: one whose steps the dispenser has
        /// reported (a job that is only set up, or has ended, has none).
        /// </summary>
        List<CalPointModel> CachedSamples => !string.IsNullOrEmpty(DispenserCode) && calibration.DispenserCode == DispenserCode && calibration.AutoCalRecords.Count > 0 ? calibration.LastCalibrationList : new List<CalPointModel>();

        CalResultData Result(int channel, int point, int sampleid, DateTime time, object request, object amount, object dvalue, object tolerance)
        {
            int position = Position;
            return new CalResultData
            {
                FlagId = position, position = position, CanisterId = channel, channelid = channel, point = point, StepIndex = sampleid,
                ACALDATA = new ACalData { gid = point.ToString() }, CreateTime = time, requestAmount = request.ToString(),
                resultAmounts = amount.ToString(), resultDValue = dvalue.ToString(), resultTolerance = tolerance.ToString()
            };
        }

        CalResultData Result(DataRow row)
        {
            return Result((int)row["channelid"], (int)row["point"], (int)row["sampleid"], (DateTime)row["time"], row["volume"], row["weight"], row["dvalue"], row["tolerance"]);
        }

        CalResultData Result(CalPointModel sample)
        {
            return Result(sample.ChannelID, sample.Point, sample.SampleID, DateTime.Now, sample.DispensingVolume, sample.cp.Weight, sample.cp.Diff, sample.ToleranceValue);
        }

        public List<CalRecord> GetCalRecords(int flagid = 0)
        {
            return SavedRows.GroupBy(r => (int)r["channelid"])
                .Select(g => new CalRecord { FlagId = Position, CanisterId = g.Key, Name = g.First()["scheme"].ToString(), DispenTime = g.Max(r => (DateTime)r["time"]) })
                .Where(r => flagid == 0 || r.FlagId == flagid).ToList();
        }

        public List<CalRecord> GetCalDataRecords()
        {
            return Read<CalRecord>("CalDataRecords");
        }

        public List<CacheRecord> GetCacheRecords(int flagid = 0)
        {
            return CachedSamples.GroupBy(s => s.ChannelID)
                .Select(g => new CacheRecord { FlagId = Position, Id = g.Key, JobOrderNo = calibration.Scheme, CherStep = calibration.CurrentStep })
                .Where(r => flagid == 0 || r.FlagId == flagid).ToList();
        }

        public List<CalResultData> GetCalResults(int flagid)
        {
            return SavedRows.Select(Result).Where(r => r.FlagId == flagid).ToList();
        }

        /// <summary>The calibration data of a channel (all channels for 0).</summary>
        public List<CheckData> GetCalDatas(int channelid = 0)
        {
            return Read<CheckData>("CalDatas").Where(d => channelid == 0 || d.CanisterId == channelid).ToList();
        }

        /// <summary>Keeps the channel's calibration data in place of its former ones.</summary>
        public void SaveCalDatas(int channelid, List<CheckData> datas)
        {
            List<CheckData> all = Read<CheckData>("CalDatas").Where(d => d.CanisterId != channelid).Concat(datas).ToList();
            Directory.CreateDirectory(folder);
            using (var stream = File.Create(Path.Combine(folder, "CalDatas.xml")))
                new XmlSerializer(typeof(List<CheckData>)).Serialize(stream, all);
        }

        /// <summary>The cached step results of the flag id; the cached jobs of that id get them in CacheDatasSet.</summary>
        public List<CalResultData> GetCacheCalResults(List<CacheRecord> records, int flagid)
        {
            List<CalResultData> results = CachedSamples.Select(Result).Where(r => r.FlagId == flagid).ToList();
            foreach (CacheRecord record in records)
                if (record.FlagId == flagid)
                    record.CacheDatasSet = results;
            return results;
        }

        /// <summary>The cached step results of the records with the flag id.</summary>
        public List<CalResultData> GetCacheCalResults(List<CalRecord> records, int flagid)
        {
            var canisters = records.Where(r => r.FlagId == flagid).Select(r => r.CanisterId).ToList();
            return CachedSamples.Select(Result).Where(r => canisters.Contains(r.CanisterId)).ToList();
        }

        /// <summary>The layers of the mixing cabinets' barrel positions.</summary>
        public List<int> GetMixingCabinetMode()
        {
            return DriverManager.GetAllMixingCabinetBarrelPositions().Select(p => p.LayerIndex).Distinct().OrderBy(l => l).ToList();
        }
    }
}
