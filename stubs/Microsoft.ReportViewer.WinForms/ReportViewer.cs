// Stand-in for the report renderer Microsoft.Reporting.WinForms (assembly Microsoft.ReportViewer.WinForms), which is
// not available here. The viewer keeps the report path, parameters and data sources it is given and renders no
// report: it paints a plain list of what it holds. It never prints, so it keeps no page settings.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode { Local, Remote }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, IEnumerable value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public IEnumerable Value { get; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource> { }

    public class ReportPageSettings
    {
        internal ReportPageSettings(PaperSize paperSize, Margins margins)
        {
            PaperSize = paperSize;
            Margins = margins;
        }

        public PaperSize PaperSize { get; }
        public Margins Margins { get; }
    }

    public class ReportPrintEventArgs : CancelEventArgs
    {
        public PrinterSettings PrinterSettings { get; }
    }

    public delegate void ReportPrintEventHandler(object sender, ReportPrintEventArgs e);

    public abstract class Report
    {
        internal ReportViewer Owner;

        // Parameter values by name, as last set; a name set again keeps its newest value.
        public IDictionary<string, string> Parameters { get; } = new Dictionary<string, string>();

        public void SetParameters(ReportParameter parameter)
        {
            Parameters[parameter.Name] = parameter.Value;
        }

        public void Refresh()
        {
            Owner?.RefreshReport();
        }

        // No report definition is read, so these are the definition defaults: Letter paper, no margins.
        public ReportPageSettings GetDefaultPageSettings()
        {
            return new ReportPageSettings(new PaperSize("Letter", 850, 1100), new Margins(0, 0, 0, 0));
        }
    }

    public class LocalReport : Report
    {
        public string ReportPath { get; set; }
        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
    }

    public class ReportViewer : Control
    {
        public ReportViewer()
        {
            Reset();
        }

        public LocalReport LocalReport { get; private set; }
        // The viewer never prints, so this event is never raised.
        public event ReportPrintEventHandler PrintingBegin;
        public ProcessingMode ProcessingMode { get; set; }

        public void Reset()
        {
            LocalReport = new LocalReport { Owner = this };
            ProcessingMode = ProcessingMode.Remote;
            Invalidate();
        }

        public void RefreshReport()
        {
            Invalidate();
        }

        public void SetPageSettings(PageSettings settings)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var lines = new List<string> { LocalReport.ReportPath };
            lines.AddRange(LocalReport.Parameters.Select(p => p.Key + " = " + p.Value));
            lines.AddRange(LocalReport.DataSources.Select(d => d.Name + ": " + (d.Value?.Cast<object>().Count() ?? 0)));
            TextRenderer.DrawText(e.Graphics, string.Join("\n", lines), Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak);
        }
    }
}
