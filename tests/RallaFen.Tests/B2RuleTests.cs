using System;
using System.Collections.Generic;
using System.Data;
using App;
using RallaFen.Components;
using Xunit;

namespace RallaFen.Tests
{
    /// <summary>
    /// The rules group B2's jobs rest on: the model save SQL, the scale without a scale, and the mix
    /// gauges.
    /// </summary>
    public class B2RuleTests
    {
        [Fact]
        public void ModelSaveInsertsRowsThatSqliteAcceptsAndFindsTheNewRowId()
        {
            Harness.OpenDatabases();
            SqliteDatabase db = Program.SecondaryFlags;
            Harness.Execute(db.Connection, "CREATE TABLE Insurancedata (Id INTEGER PRIMARY KEY AUTOINCREMENT, batchnumber TEXT, colorName TEXT)");
            int first = 0, second = 0;
            // SQL that SQLite rejects would show an error message.
            Assert.Empty(Harness.Answer(() =>
            {
                db.SaveRecord("Insurancedata", new Dictionary<string, object> { { "batchnumber", "B7" }, { "colorName", "Red" } });
                first = db.FindId("Insurancedata");
                // A "null" text is stored as empty text.
                db.SaveRecord("Insurancedata", new Dictionary<string, object> { { "batchnumber", "B8" }, { "colorName", "NULL" } });
                second = db.FindId("Insurancedata");
            }));
            Assert.Equal(1, first);
            Assert.Equal(2, second);
            DataTable rows = db.Query("SELECT batchnumber, colorName FROM Insurancedata ORDER BY Id");
            Assert.Equal(new object[] { "B7", "Red" }, rows.Rows[0].ItemArray);
            Assert.Equal(new object[] { "B8", "" }, rows.Rows[1].ItemArray);
            // A client saved through its model is in the table the client list reads.
            Harness.Execute(db.Connection, "CREATE TABLE YC_COLOR (COMPANY_CODE INTEGER PRIMARY KEY, COLOR_CODE, TARGET_B, ORIGINAL_B, YELLOW_DATE, ORIGINAL_X, MIX_RATE, PRODUCT_DT, ORIGINAL_Y, ORIGINAL_Z, TARGET_L, TARGET_X, LOT_SQ)");
            RecordModel client = new RecordModel(db) { Name = "Client A" };
            Assert.Empty(Harness.Answer(() => client.Save()));
            Assert.Equal("Client A", client.GetTable().Rows[0]["COLOR_CODE"]);
        }

        [Fact]
        public void ScaleWithoutAScaleNeitherConnectsNorWaitsAndItsNativeLibraryIsMissing()
        {
            Harness.OpenDatabases();
            MeasurementModel model = new MeasurementModel();
            Assert.False(model.ConnectSelectedPort());
            Assert.False(model.IsReady());
            // Nothing is open, so there is nothing to wait for.
            Assert.True(model.WaitForDevice());
            Assert.Throws<DllNotFoundException>(() => ScaleApi.OpenScale("COM1"));
        }

        [Fact]
        public void MixGaugeWarnsAboveAHundredPercent()
        {
            ReadyToSprayPercentage gauge = new ReadyToSprayPercentage();
            Assert.True(gauge.SetPercentage(100));
            Assert.False(gauge.SetPercentage(100.5));
            Assert.Equal(100.5, gauge.fullPercentage);
        }
    }
}
