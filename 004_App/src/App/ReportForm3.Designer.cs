using System;
using System.Data;
using System.Windows.Forms;
using RallaFen.View.Spooler;

namespace App
{
    internal partial class ReportForm3 : Form
    {
        private void ShowSpoolerDialog(object sender, EventArgs e)
        {
            if (resultGrid.Rows.Count <= 0)
            {
                return;
            }

            DataTable table = DataTableConverter.CloneTable((DataTable)resultGrid.DataSource);
            if (table == null)
            {
                return;
            }

            if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(3316))))
            {
                EditRecord(null, null);
                if (!authorized)
                {
                    return;
                }
            }

            DispenseForm dispenseForm = new DispenseForm(table);
            DialogResult result = dispenseForm.ShowDialog();
        }

        private void ClearBufferOnKeyUp(object sender, KeyEventArgs e)
        {
            if (buffer != null)
            {
                buffer.selectedItems.Clear();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if( components !=null ) {
                    
                    components.Dispose ();
                    
                }
                
            }
            base .Dispose (disposing);
        }
    }
}
