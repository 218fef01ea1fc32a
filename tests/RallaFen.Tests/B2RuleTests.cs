using System;
using System.Data;
using System.Windows.Forms;
using App;
using RallaFen.Components;
using Xunit;

namespace RallaFen.Tests
{
    /// <summary>
    /// The rules group B2's jobs rest on: the model save SQL, the scale without a scale, the mix
    /// gauges and a lot's detail grid.
    /// </summary>
    public class B2RuleTests
    {
        // A model's save (a job's client, an estimate) sends the given insert, whose "insert ignore"
        // SQLite rejects on a table that holds every column: the database message shows and the
        // program ends with exit code 0.
        [Fact]
        public void ModelSaveSendsAnInsertThatSqliteRejectsAndEndsTheProgram()
        {
            Assert.Equal("box:", Harness.RunChild(Harness.NewDir(), Harness.ChildDatabases("SecondaryFlags") +
                "new System.Data.SQLite.SQLiteCommand(\"CREATE TABLE YC_COLOR (COMPANY_CODE INTEGER PRIMARY KEY, COLOR_CODE, TARGET_B, ORIGINAL_B, YELLOW_DATE, ORIGINAL_X," +
                " MIX_RATE, PRODUCT_DT, ORIGINAL_Y, ORIGINAL_Z, TARGET_L, TARGET_X, LOT_SQ)\", App.Program.SecondaryFlags.Connection).ExecuteNonQuery();" +
                "new App.RecordModel(App.Program.SecondaryFlags) { Name = \"Client A\" }.Save();"));
        }

        [Fact]
        public void ScaleWithoutAScaleNeitherConnectsNorWaits()
        {
            Harness.OpenDatabases();
            MeasurementModel model = new MeasurementModel();
            Assert.False(model.ConnectSelectedPort());
            Assert.False(model.IsReady());
            // Nothing is open, so there is nothing to wait for.
            Assert.True(model.WaitForDevice());
        }

        [Fact]
        public void MixGaugeWarnsAboveAHundredPercent()
        {
            ReadyToSprayPercentage gauge = new ReadyToSprayPercentage();
            Assert.True(gauge.SetPercentage(100));
            Assert.False(gauge.SetPercentage(100.5));
            Assert.Equal(100.5, gauge.fullPercentage);
        }

        // A lot whose earlier entries number over a hundred still fills the detail grid.
        [Fact]
        public void LotWithOverAHundredEntriesFillsTheDetailGrid()
        {
            Harness.OpenDatabases();
            Harness.Execute(Program.Connection.Connection, "create table FLIGHT_TYPE_ENTRY (ldb, LOT_NUMBER, index_id integer, LDA)",
                "with recursive n(i) as (select 1 union all select i + 1 from n where i < 101) insert into FLIGHT_TYPE_ENTRY select '', 'L1', i, 1 from n");
            RecordHelper.SessionToken = "";
            DataGridView master = new DataGridView(), detail = new DataGridView();
            master.Columns.Add("PART_ID", "PART_ID");
            master.Columns.Add("LOT_NUMBER", "LOT_NUMBER");
            master.Rows.Add("200", "L1");
            master.Rows[0].Selected = true;

            Assert.True(RecordHelper.LoadSelectedRecords(ref master, ref detail));
            Assert.Equal(101, ((DataTable)detail.DataSource).Rows.Count);
        }
    }
}
