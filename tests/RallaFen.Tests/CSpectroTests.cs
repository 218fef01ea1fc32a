using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using App;
using Xunit;

/// <summary>
/// Jobs 8-10: the spectrophotometer. No instrument is attached here, so the driver, the Topaz SDK
/// stand-in and the serial port each take their own error path.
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
    public void Measure_window_opens_and_its_first_click_finds_no_driver()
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

    [Fact]
    public void Serial_measurement_without_the_port_ends_with_a_status()
    {
        LicenseManager.ProductKey = SerialKey;
        MeasurementController controller = new MeasurementController();
        Label status = new Label { Text = "waiting" };
        controller.StatusLabel = status;

        controller.StartSpectrumMeasurement("COM-none", text => text, spectra => null);
        // The worker ends itself when the port fails; waiting for it keeps it out of later tests.
        Assert.True(Harness.Get<Thread>(controller, "worker").Join(10000));
        controller.Disconnect();

        Assert.Equal(Localizer.LookupTranslation(StringTable.Resolve(215008), false), status.Text);
    }

    [Fact]
    public void Topaz_adapter_over_the_stand_in_reads_nothing()
    {
        Harness.OpenDatabases();
        TopazDeviceAdapter topaz = new TopazDeviceAdapter();

        Assert.False(topaz.Connect());
        Assert.Empty(topaz.GetCustomJobs());
        Assert.Empty(topaz.GetWavelengthIndexMap());
        Assert.Null(topaz.ReadSpectrumData("job"));
        Assert.Null(topaz.ReadReflectanceData("job"));
    }

    [Fact]
    public void Readings_from_400_to_700_nm_are_placed_in_the_360_to_750_nm_range_of_Sp2Lab()
    {
        // Three angles of 31 readings; each has a single peak, at 400, 550 and 700 nm.
        List<List<double>> spectra = new[] { 0, 15, 30 }.Select(peak => Enumerable.Range(0, 31).Select(i => i == peak ? 100.0 : 0.0).ToList()).ToList();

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
    public void Capture_window_without_a_port_starts_nothing()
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
