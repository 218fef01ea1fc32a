/*
 * Sets MainForm3's first LayoutRoot row to 40f, its first column to 0f, and the form height to
 * 700.
 */
using System.Windows.Forms;
using App;


namespace RallaFen.View.Labels.Dramevo {
	public class Parameters {
		internal static void ApplyParameterLayout( MainForm3 form){
			TableLayoutHelper.SetRowHeight(0, form.LayoutRoot, 40f);
			TableLayoutHelper.SetColumnWidth(0, form.LayoutRoot,0f);
			form.Height = 700;
		}
	}
}
