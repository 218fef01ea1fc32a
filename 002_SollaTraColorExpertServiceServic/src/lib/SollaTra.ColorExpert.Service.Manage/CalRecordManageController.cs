using System;
using System.Collections.Generic;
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

    /// <summary>One step of a pump's calibration result.</summary>
    public class CalResultData
    {
        public int position { get; set; }
        public int channelid { get; set; }
        public int point { get; set; }
        public ACalData ACALDATA { get; set; } = new ACalData();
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
    /// The calibration records of a dispenser, as read back from it into its calibration folder
    /// (Calibration/&lt;dispenser&gt;/ in the configuration folder): result records, calibration data records,
    /// cached jobs, and the step results and calibration data they hold. Flag id 0 asks for all records.
    /// </summary>
    public class CalRecordManageController
    {
        readonly string folder;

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

        public List<CalRecord> GetCalRecords(int flagid = 0)
        {
            return Read<CalRecord>("CalRecords").Where(r => flagid == 0 || r.FlagId == flagid).ToList();
        }

        public List<CalRecord> GetCalDataRecords()
        {
            return Read<CalRecord>("CalDataRecords");
        }

        public List<CacheRecord> GetCacheRecords(int flagid = 0)
        {
            return Read<CacheRecord>("CacheRecords").Where(r => flagid == 0 || r.FlagId == flagid).ToList();
        }

        public List<CalResultData> GetCalResults(int flagid)
        {
            return Read<CalResultData>("CalResults").Where(r => r.FlagId == flagid).ToList();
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
            List<CalResultData> results = Read<CalResultData>("CacheResults").Where(r => r.FlagId == flagid).ToList();
            foreach (CacheRecord record in records ?? new List<CacheRecord>())
                if (record.FlagId == flagid)
                    record.CacheDatasSet = results;
            return results;
        }

        /// <summary>The cached step results of the records with the flag id.</summary>
        public List<CalResultData> GetCacheCalResults(List<CalRecord> records, int flagid)
        {
            var canisters = (records ?? new List<CalRecord>()).Where(r => r.FlagId == flagid).Select(r => r.CanisterId).ToList();
            return Read<CalResultData>("CacheResults").Where(r => canisters.Contains(r.CanisterId)).ToList();
        }

        /// <summary>The layers of the mixing cabinets' barrel positions.</summary>
        public List<int> GetMixingCabinetMode()
        {
            return DriverManager.GetAllMixingCabinetBarrelPositions().Select(p => p.LayerIndex).Distinct().OrderBy(l => l).ToList();
        }
    }
}
