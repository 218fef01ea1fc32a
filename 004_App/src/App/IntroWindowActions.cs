/*
 * Gates layout and styling calls on application state. Most methods check AppState.HasTrialFile(),
 * and some also require Program.SkipIntro, before handing the form to a layout or styling helper.
 * With no trial file most of them do nothing. MaximizeIntroWindow and ShowMainPanel instead fall
 * back to maximizing the window, or to showing PictureMark and hiding ButtonNext.
 */
using System.Windows.Forms;
namespace App
{
    internal class IntroWindowActions
    {
        internal static void MaximizeIntroWindow(MainForm5 form)
        {
            // The early return means a form with a trial file gets the main layout and is not
            // maximized.
            if (AppState.HasTrialFile())
            {
                MainFormLayout.ApplyMainLayout(form);
                return;
            }
            form.WindowState = FormWindowState.Maximized;
        }
        internal static void ApplyConditionalLayout(MainForm5 form)
        {
            if (AppState.HasTrialFile() && Program.SkipIntro)
            {
                GridStyler.StyleDataGrid(form);
            }
        }
        internal static void ApplyConditionalSkin(AboutForm aboutForm)
        {
            if (AppState.HasTrialFile() && Program.SkipIntro)
            {
                CaptionUpdater.SetTitleText(aboutForm);
            }
        }
        internal static void ShowMainPanel(MainForm5 form)
        {
            if (AppState.HasTrialFile())
            {
                MainFormLayout.ShowResultsPanel(form);
                return;
            }
            form.PictureMark.Visible = true;
            form.ButtonNext.Visible = false;
        }
        internal static void ApplyLayoutAndTrial(MainForm5 form)
        {
            // The grid columns are configured first; the overlay is removed only when SkipIntro is
            // also set.
            if (AppState.HasTrialFile())
            {
                MainFormLayout.ConfigureGridColumns(form);
                if (Program.SkipIntro)
                {
                    GridStyler.RemoveOverlay(form);
                }
            }
        }
        internal static void ApplyConditionalOverlay(MainForm5 form)
        {
            if (AppState.HasTrialFile() && Program.SkipIntro)
            {
                GridStyler.HideTreePanel(form);
            }
        }
        internal static void ApplyBaseLayout(MainForm5 form)
        {
            if (AppState.HasTrialFile())
            {
                MainFormLayout.ConfigureMainControls(form);
            }
        }

 

        internal static void ApplyDramevoParameters(MainForm3 form)
        {
            if (AppState.HasTrialFile())
            {
                RallaFen.View.Labels.Dramevo.Parameters.ApplyParameterLayout(form);
            }
        }
        internal static void EvaluateGridState(DataGridView grid)
        {
            bool hasTrialFile = AppState.HasTrialFile();
        }
        internal static void ApplyStyleOverrides(MeasureForm form)
        {
            if (AppState.HasTrialFile())
            {
                IntroFormStyler.ApplyIntroStyle(form);
            }
        }

        internal static void ApplyRestrictedSettings(SessionForm sessionForm)
        {
            // This is gated on IsSuperUser rather than on the trial file.
            if (AppState.IsSuperUser())
            {
                LabelLayout.PositionLabels(sessionForm);
            }
        }
    }
}
