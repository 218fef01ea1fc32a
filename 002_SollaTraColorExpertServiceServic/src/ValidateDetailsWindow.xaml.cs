/*
 * Shows one position's validation results as a table and exports that table to a CSV file. The
 * constructor stores the position ID and the pumplang text, fills the ID box and converts the
 * passed rows. Each row is keyed by its first field, and its 21st field is a comma-separated
 * record whose fields 1 to 9 fill the columns. Texts are set on Loaded, and Export writes the grid
 * through CsvHelper to a path the user picks.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Win32;
using SollaTra.Common.CustomControls;
using SollaTra.Common.Language;
using System.Windows;
using System;
using SollaTra.Common.Utility;
using System.Windows.Controls;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// ValidateDetailsWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ValidateDetailsWindow : Window
    {
        private string posid;
        /// <summary>
        /// Passed to CsvHelper.CreateCSV together with the grid when exporting.
        /// </summary>
        private string pumplang;
        private int maxlenth;
        private List<string[]> ym;

        public ValidateDetailsWindow(string posid, string pumplang, List<string[]> caldatas)
        {
            this.posid = posid;
            this.pumplang = pumplang;

            InitializeComponent();
            InitData();
            ConvertDatas(caldatas);
        }

        private void WindowValidateDetails_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = LanguageUtil.GetValue("ValidationDetailsWindow");
            tb_OptionSet.Text = LanguageUtil.GetValue("ValidationDetailsWindow");
            btnExport.Content = LanguageUtil.GetValue("Export");
            tbPosID.LblTitle = LanguageUtil.GetValue("Pos") + $" {LanguageUtil.GetValue("ID")}";
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            var sfd = new SaveFileDialog { Filter = "CSV File(*.csv)|*.csv", FileName = $"ValidationDetails_{DateTime.Now.ToString("yy-MM-dd hh-mm-ss")}" };
            if (sfd.ShowDialog() == true)
            {
                // Every ".csv" in the chosen path is removed before the path is handed to
                // CreateCSV.
                var res = CsvHelper.CreateCSV(new List<DataGrid> { dgAccurcyDatas }, pumplang, sfd.FileName.Replace(".csv", ""));
                if (res) MessageBox.Show($"{LanguageUtil.GetValue("ExportFileToCsv")}{LanguageUtil.GetValue("Successfully")}!", LanguageUtil.GetValue("Export"), MessageBoxButton.OK, MessageBoxImage.Information);
                else MessageBox.Show($"{LanguageUtil.GetValue("ExportFileToCsv")}{LanguageUtil.GetValue("Failed")}!", LanguageUtil.GetValue("Export"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void InitData()
        {
            tbPosID.LblValue = posid ?? "";
        }

        private void ConvertDatas(List<string[]> caldatas)
        {
            try
            {
                // Rows are ordered by the numeric value of their first field. A non-numeric first
                // field, or an array with fewer than 21 entries, throws, and the catch below then
                // leaves the grid without data.
                var query = from m in caldatas orderby int.Parse(m[0]) ascending select new { Name = m[0], Value = m[20] };
                var dt = new DataTable();
                dt.Columns.Add(new DataColumn("Times"));
                dt.Columns.Add(new DataColumn("400"));
                dt.Columns.Add(new DataColumn("450"));
                dt.Columns.Add(new DataColumn("500"));
                dt.Columns.Add(new DataColumn("550"));
                dt.Columns.Add(new DataColumn("600"));
                dt.Columns.Add(new DataColumn("650"));
                dt.Columns.Add(new DataColumn("700"));
                dt.Columns.Add(new DataColumn("TAG"));
                dt.Columns.Add(new DataColumn("Error Type"));
                // Rows that share a first field form one group. A single row is shown as its key,
                // and several rows are numbered, so three rows keyed 5 become 5-1, 5-2 and 5-3.
                foreach (var item in query.GroupBy(s => s.Name))
                {
                    var count = item.Count();
                    int temp = 0;
                    while (temp < count)
                    {
                        var row = dt.NewRow();
                        row["Times"] = (count == 1) ? (item.Key.ToString()) : $"{item.Key}-{temp + 1}";
                        // Field 0 of the comma-separated record is skipped. Fields 1 to 7 fill the
                        // seven numbered columns and field 8 fills TAG; a record with fewer than
                        // 10 fields throws.
                        row["400"] = item.ElementAt(temp).Value.Split(',')[1];
                        row["450"] = item.ElementAt(temp).Value.Split(',')[2];
                        row["500"] = item.ElementAt(temp).Value.Split(',')[3];
                        row["550"] = item.ElementAt(temp).Value.Split(',')[4];
                        row["600"] = item.ElementAt(temp).Value.Split(',')[5];
                        row["650"] = item.ElementAt(temp).Value.Split(',')[6];
                        row["700"] = item.ElementAt(temp).Value.Split(',')[7];
                        row["TAG"] = item.ElementAt(temp).Value.Split(',')[8];
                        // A 0 in field 9 shows OK; any other value leaves Error Type blank.
                        row["Error Type"] = item.ElementAt(temp).Value.Split(',')[9] == "0" ? "OK" : "";
                        dt.Rows.Add(row);
                        temp++;
                    }
                }
                dgAccurcyDatas.ItemsSource = dt.DefaultView;
                // query.Count() runs the sorted query again. Both counts cover the same input
                // list, so they are equal.
                maxlenth = Math.Max(query.Count(), caldatas.Count());
            }
            catch { }
        }

        public List<string[]> ExportDatas { get; private set; }
    }
}
