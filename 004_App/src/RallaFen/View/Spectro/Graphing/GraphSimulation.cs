/*
 * Loads tab-separated simulation files into LabDeltaChartForm windows. The constructor builds the
 * button and then runs two loaders in order: the plain simulation file first, then the demo file.
 * Each loader either pushes its table into an open chart form, if the user confirms, or opens a
 * new one.
 */
using App;
using System;
using System.Linq;
using System.Windows.Forms;

namespace RallaFen.View.Spectro.Graphing
{
    public partial class GraphSimulation : Form
    {
       
        public GraphSimulation()
        {
            InitializeComponent();
            // The default null arguments let the click handler be called directly, so the
            // constructor and the button share one path.
            Simulation_Click();
            openGraphDemo_Click();
        }
        private void Simulation_Click(object sender = null, EventArgs e = null)
        {
            // The path is relative, so it resolves against the working directory, and a missing
            // file throws before any form is touched.
            System.Data.DataTable dtLimitPerTint = DataTableConverter.FromXml(System.IO.File.ReadAllText("spektroSimul.txt"), "\t");
            if (LabDeltaChartForm.OpenInstances.Count > 0)//проверка на авто показа
            {
                if (MessageBox.Show("Уже есть открытая вкладка с номером времени. Старая вкладка буде замынена на новую. Продолжить?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // This reuses the first value in OpenInstances; answering No falls through and
                    // opens another form.
                    LabDeltaChartForm.OpenInstances.Values.ElementAt(0).ShowData(dtLimitPerTint);
                    LabDeltaChartForm.OpenInstances.Values.ElementAt(0).RenderSecondaryChart();
                    return;
                }
            }

            LabDeltaChartForm ptBase = new LabDeltaChartForm(dtLimitPerTint, true);
            ptBase.Show();


        }

        private void openGraphDemo_Click()
        {

            // Same flow as Simulation_Click, but reads the auto-started demo file.
            System.Data.DataTable dtLimitPerTint = DataTableConverter.FromXml(System.IO.File.ReadAllText("spektroSimulGraphDemo_AutoMilStarted.txt"), "\t");
            if (LabDeltaChartForm.OpenInstances.Count > 0)//проверка на авто показа
            {
                if (MessageBox.Show("Уже есть открытая вкладка с номером времени. Старая вкладка буде замынена на новую. Продолжить?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    LabDeltaChartForm.OpenInstances.Values.ElementAt(0).ShowData(dtLimitPerTint);
                    LabDeltaChartForm.OpenInstances.Values.ElementAt(0).RenderSecondaryChart();
                    return;
                }
            }

            LabDeltaChartForm ptBase = new LabDeltaChartForm(dtLimitPerTint, true);
            ptBase.Show();


        }

    }
}
