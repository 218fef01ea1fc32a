using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.Common.Utility;
using Xunit;

namespace ServiceUI.Tests
{
    /// <summary>
    /// xUnit does not run tests of one collection in parallel. These tests share the static
    /// ConfigurationManager.Folder and singleton controllers.
    /// </summary>
    [Collection("ConfigurationFolder")]
    public class CalibrationTests
    {
        /// <summary>
        /// A singleton, so its lists and handlers outlive each test.
        /// </summary>
        readonly CalibrationController calibration = CalibrationController.GetInstance();
        /// <summary>
        /// xUnit makes a new instance per test, so each test has its own dispenser code and never
        /// matches another test's rows.
        /// </summary>
        readonly string code = "C" + Guid.NewGuid().ToString("N");

        public CalibrationTests()
        {
            ConfigurationManager.Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        }

        /// <summary>A job on channel 2 of the canister: its samples, a step recorded for each, the first one weighed.</summary>
        CalPointModel[] RunJob(double weight)
        {
            calibration.DispenserCode = code;
            calibration.ChannelID = 2;
            calibration.Scheme = "S";
            CalPointModel[] samples = { new CalPointModel { SampleID = 0, Point = 1, ChannelID = 2, DispensingVolume = 100 },
                                        new CalPointModel { SampleID = 1, Point = 2, ChannelID = 2, DispensingVolume = 200 } };
            // Cleared because the singleton still holds the previous test's samples.
            calibration.LastCalibrationList.Clear();
            calibration.LastCalibrationList.AddRange(samples);
            foreach (CalPointModel sample in samples)
                calibration.ModifyCalibrationSamples(new CalculationFlow { Point = sample.Point, SampleID = sample.SampleID });
            // Only the first sample is weighed. The second keeps no weight, which shows up as "2:"
            // in the records test.
            samples[0].cp.Weight = weight;
            calibration.ModifyCalibrationSamples(samples[0]);
            return samples;
        }

        bool Save()
        {
            int channel;
            // "point > 0" selects both points of the job.
            calibration.DataHandle.SetFineTunningDataSet = calibration.DataHandle.GetDataSet(code, out channel, "point > 0");
            return calibration.DataHandle.Submit();
        }

        [Fact]
        public void AWeighedSampleIsSavedWithItsWeightAndSavingItAgainReplacesIt()
        {
            RunJob(0.25);
            int channel;
            DataRow weighed = calibration.DataHandle.GetDataSet(code, out channel, "point = 1").Tables[0].Rows[0];
            // The weight is stored as text. Comparing with 0.25.ToString() keeps the decimal
            // separator of the current culture.
            Assert.Equal(0.25.ToString(), weighed["weight"]);

            Assert.True(Save());
            // The first save inserts both rows in one batch. Saving again inserts nothing and
            // updates the same two rows.
            Assert.Equal(2, calibration.DataHandle.InsertRows.Single().Length);
            Assert.True(Save());
            Assert.Empty(calibration.DataHandle.InsertRows);
            Assert.Equal(2, calibration.DataHandle.UpdateRows.Single().Length);
        }

        [Fact]
        public void TheRecordsShowTheSavedCalibrationAndTheJobInProgressAtTheCanistersPosition()
        {
            string tint = Path.Combine(ConfigurationManager.Folder, "Tint");
            Directory.CreateDirectory(tint);
            // TintPath points the records at the tint folder, where Canisters.xml gives canister 3
            // this test's dispenser code.
            File.WriteAllText(Path.Combine(ConfigurationManager.Folder, "CommonParamDictionary.config"), "TintPath=" + tint);
            using (var stream = File.Create(Path.Combine(tint, "Canisters.xml")))
                new XmlSerializer(typeof(List<CanisterConfig>)).Serialize(stream, new List<CanisterConfig> { new CanisterConfig { Id = 3, Code = code } });
            RunJob(0.25);
            Save();

            var records = new CalRecordManageController(code);
            CalRecord record = records.GetCalRecords().Single();
            // FlagId is the canister's Id (3), CanisterId is the job's channel (2), and Name is
            // the scheme.
            Assert.Equal(new object[] { 3, 2, "S" }, new object[] { record.FlagId, record.CanisterId, record.Name });
            // Point 1 carries the weight 0.25; point 2 was never weighed and has no amount.
            Assert.Equal(new[] { "1:" + 0.25, "2:" }, records.GetCalResults(3).Select(r => r.point + ":" + r.resultAmounts));
            List<CacheRecord> cached = records.GetCacheRecords();
            records.GetCacheCalResults(cached, 3);
            Assert.Equal(new[] { "1", "2" }, cached.Single().CacheDatasSet.Select(r => r.ACALDATA.gid));

            // With the controller's dispenser code cleared, a new records controller finds no job
            // in progress.
            calibration.DispenserCode = "";
            Assert.Empty(new CalRecordManageController(code).GetCacheRecords());
        }

        [Fact]
        public void AJobTheDispenserDoesNotTakeShowsItsMessageOnceHoweverOftenItIsTried()
        {
            int messages = 0;
            EventHandler<ResultEventArgs> show = (s, e) => messages++;
            // As the calibration page does: a failed job's end takes up the message handler again.
            EventHandler<ResultEventArgs> done = (s, e) => { if (!(bool)e.Result) calibration.ShowMessage += show; };
            calibration.ShowMessage += show;
            calibration.CalibrationDone += done;
            try
            {
                calibration.CmdCalibrationStart(false, false);
                calibration.CmdCalibrationStart(false, false);
                Assert.Equal(2, messages);
            }
            finally
            {
                // Removed in finally because the singleton keeps every subscription.
                calibration.ShowMessage -= show;
                calibration.CalibrationDone -= done;
            }
        }

        [Fact]
        public void TheExpertsDeleteRemovesTheCheckedPointsFromTheSavedPoints()
        {
            CalibrateManage points = CalibrateManage.Instance;
            // Cleared because the singleton keeps points from earlier tests.
            points.cp_all.Clear();
            points.cp_all.Add(new CalPointModel { Point = 1, checkflag = true });
            points.cp_all.Add(new CalPointModel { Point = 2 });
            // Only point 1 is checked, so only it is deleted.
            points.DelCalPointData(EventArgs.Empty);

            var loaded = new ManualResetEventSlim();
            EventHandler finished = (s, e) => loaded.Set();
            points.DataLoadFinishedEvent += finished;
            try
            {
                // Loading runs in the background and signals DataLoadFinishedEvent. The 5 s wait
                // makes a missing signal fail the test instead of hanging it.
                points.GetCalibrationPointDataStart();
                Assert.True(loaded.Wait(5000));
                // Reloading shows the delete reached the saved points, not only the list in
                // memory.
                Assert.Equal(new[] { 2 }, points.cp_all.Select(p => p.Point));
            }
            finally
            {
                points.DataLoadFinishedEvent -= finished;
            }
        }
    }
}
