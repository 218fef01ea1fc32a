using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App;
using Xunit;

namespace RallaFen.Tests
{
    /// <summary>
    /// Jobs 8 and 9: the spectrophotometer. No instrument is attached here, so the driver and the
    /// serial port each take their own error path. A serial measurement that fails leaves its retry
    /// timer running (MeasurementController.ReportFailure aborts its own thread before it stops the
    /// timer), so no test here starts one: its later ticks would run in the tests after it.
    /// </summary>
    public class CSpectroTests
    {
        // With the hidden model names every product key but the empty one selects the serial port, and
        // the empty one the driver (Normal).
        const string DriverKey = "", SerialKey = "serial";

        // Job 8 from the intro's button: the window opens; with the driver (Normal) model its first
        // Measure click asks the driver, whose library is absent, for the job and angle lists, which
        // stay empty.
        [Fact]
        public void MeasureWindowOpensAndItsFirstClickFindsNoDriver()
        {
            Harness.OpenDatabases();
            LicenseManager.ProductKey = DriverKey;
            WindowManager.listForm = null;
            WindowManager.ShowListForm();
            MeasureForm form = WindowManager.listForm;

            Assert.True(form.Visible);
            Assert.IsType<DeviceBridge>(MeasurementController.Backend);
            Harness.Call(form, "measureButton_Click", null, EventArgs.Empty);
            Assert.Empty(Harness.Get<ComboBox>(form, "cmbJobName").Items);
            Assert.False(Harness.Get<Panel>(form, "pnlJobName").Visible);
            form.Dispose();
        }

        // The licensed look of the measure window: a full licence whose key file in the data folder
        // holds the loaded record's key replaces the logo; a trial record keeps it.
        [Fact]
        public void LicensedLookNeedsTheKeyFileOfTheLoadedLicence()
        {
            string dir = Harness.OpenDatabases();
            LicenseManager.ProductKey = DriverKey;
            LicenseManager.Edition = VolumeUnit.Metric;
            LicenseManager.LicenseKey = "K-1";
            try
            {
                foreach (var (tier, key, licensed) in new[] { (MassUnit.Pound, "K-1", true), (MassUnit.Kilogram, "K-1", false) })
                {
                    LicenseManager.Tier = tier;
                    File.WriteAllText(Path.Combine(dir, AppState.LicenseFileName), key);
                    WindowManager.listForm = null;
                    WindowManager.ShowListForm();
                    Assert.Equal(licensed, Harness.Get<PictureBox>(WindowManager.listForm, "logoPictureBox").Image == null);
                    WindowManager.listForm.Dispose();
                }
            }
            finally
            {
                Harness.Reset();
            }
        }

        [Fact]
        public void ReadingsFrom400To700NmArePlacedInThe360To750NmRangeOfSp2Lab()
        {
            // Three angles of 31 readings; each has a single peak, at 400, 550 and 700 nm.
            List<List<double>> spectra = new[] { 0, 15, 30 }.Select(peak => Enumerable.Range(0, 31).Select(i => i == peak ? 100.0 : 0.0).ToList()).ToList();

            LicenseManager.ProductKey = DriverKey;
            List<List<double>> lab = (List<List<double>>)Harness.Call(new MeasurementController(), "ConvertToLab", spectra);

            Assert.Equal(3, lab.Count);
            foreach (int peak in new[] { 0, 15, 30 })
            {
                double[] curve = new double[40];
                curve[4 + peak] = 100;
                Assert.Equal(Sp2Lab.SpectralConverter.CielabFromSpectral(curve), lab[peak / 15]);
            }
            // Fewer than three angles give no Lab values.
            Assert.Null(Harness.Call(new MeasurementController(), "ConvertToLab", spectra.Take(2).ToList()));
        }

        [Fact]
        public void CaptureWindowWithoutAPortStartsNothing()
        {
            Harness.OpenDatabases();
            LicenseManager.ProductKey = SerialKey;
            ComExportForm form = null;
            Harness.Answer(() => form = new ComExportForm());

            int messages = Harness.Answer(() => Harness.Call(form, "MeasureButton_Click", null, EventArgs.Empty)).Count;
            messages += Harness.Answer(() => Harness.Call(form, "SearchButton_Click", null, EventArgs.Empty)).Count;

            Assert.Equal(2, messages);
            Assert.True(form.Enabled);
            form.Dispose();
        }
    }
}
