/*
 * Keeps one static slot per tool window, so each window type has at most one tracked instance. The
 * Show methods create a form when the slot is null or holds a disposed form. Otherwise they focus
 * and raise the existing form, and some reuse it in other ways. While they work, IntroWindow shows
 * a wait cursor. The Clear methods only null a slot; BrowserForm calls one from its FormClosed
 * handler so a later request starts fresh.
 */
namespace App
{
    using RallaFen;
    using RallaFen.View.Intro;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal static class WindowManager
    {
        /// <summary>
        /// This may be null; each open or show method checks it before changing its cursor.
        /// </summary>
        internal static RallaFen.View.Intro.IntroBaseForm IntroWindow = null;
        internal static MainForm5 detailForm = null;
        internal static RecordBrowserForm itemForm = null;
        internal static MainForm3 logForm = null;
        internal static TableBrowserForm taskForm = null;
        internal static MeasureForm listForm = null;
        internal static ComExportForm chartForm = null;
        internal static SpectralDataForm gridForm = null;
        internal static StatusPopup profileForm = null;
        internal static ManualForm previewForm = null;
        internal static BrowserForm browserForm = null;

        internal static void ClearListForm()
        {
            listForm = null;
        }

        internal static void ClearPreviewForm()
        {
            previewForm = null;
        }

        internal static void ClearBrowserForm()
        {
            browserForm = null;
        }

        internal static void ClearChartForm()
        {
            chartForm = null;
        }

        internal static void ClearTaskForm()
        {
            taskForm = null;
        }

        internal static void ClearLogForm()
        {
            logForm = null;
        }

        internal static void CloseNamedForms()
        {
            // Application.OpenForms shrinks as forms close. Copying it first lets the loop close
            // forms without changing the collection it is enumerating.
            List<Form> list = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                list.Add(form);
            }
            foreach (Form form2 in list)
            {
                // An exception from one Close is swallowed, so the remaining matching forms are
                // still tried.
                try
                {
                    if (form2.Name == StringTable.Resolve(1129))
                    {
                        form2.Close();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The detail form reference is dropped without closing that form. taskForm is closed, but
        /// its slot still holds the reference until ClearTaskForm runs.
        /// </summary>
        internal static void CloseAllForms()
        {
            detailForm = null;
            if (taskForm != null)
            {
                taskForm.Close();
            }
            CloseNamedForms();
        }

        internal static void ClearItemForm()
        {
            itemForm = null;
        }

        internal static void DoNothing()
        {
        }

        /// <summary>
        /// The page form closes first, and then itemForm is focused and raised. This needs itemForm
        /// to be set.
        /// </summary>
        internal static void CloseAndRestoreItemForm(PageListForm2 pageForm)
        {
            pageForm.Close();
            bool flag = itemForm.Focus();
            itemForm.BringToFront();
            pageForm = null;
        }

        /// <summary>
        /// Any existing detail form is always closed and replaced by a new one. The new form is
        /// returned even when it is not shown, so a caller that passes showNow = false can show it
        /// later through ShowDetailForm.
        /// </summary>
        internal static MainForm5 OpenDetailForm(bool showNow, bool confirmBeforeUpdate)
        {
            if (IntroWindow != null)
            {
                IntroWindow.Cursor = Cursors.WaitCursor;
            }
            if (detailForm != null)
            {
                detailForm.Close();
            }
            detailForm = new MainForm5(confirmBeforeUpdate);
            // A form already disposed by the time its constructor returns is never shown.
            if (!detailForm.IsDisposed && showNow)
            {
                ShowDetailForm();
            }
            if (IntroWindow != null)
            {
                IntroWindow.Cursor = Cursors.Default;
            }
            return detailForm;
        }

        /// <summary>
        /// Does nothing when the slot is null or the form is disposed. Otherwise it shows, focuses,
        /// raises and activates the form.
        /// </summary>
        internal static void ShowDetailForm()
        {
            if ((detailForm != null) && !detailForm.IsDisposed)
            {
                detailForm.Show();
                bool flag = detailForm.Focus();
                detailForm.BringToFront();
                detailForm.Activate();
            }
        }

        /// <summary>
        /// Unlike OpenDetailForm, the slot is updated only when the new form is not disposed, and
        /// the new form is shown at once.
        /// </summary>
        internal static void OpenItemForm(ValuePair value)
        {
            if (IntroWindow != null)
            {
                IntroWindow.Cursor = Cursors.WaitCursor;
            }
            if (itemForm != null)
            {
                itemForm.Close();
            }
            RecordBrowserForm form = new RecordBrowserForm(value);
            if (!form.IsDisposed)
            {
                form.Show();
                itemForm = form;
            }
            if (IntroWindow != null)
            {
                IntroWindow.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// An existing log form is reused. If it is disposed, the slot is reset and nothing is
        /// shown, so the next call creates a new one. Example: after the window closes without
        /// ClearLogForm, the first call shows nothing and the second creates and shows a new form.
        /// </summary>
        internal static void ShowLogForm()
        {
            if (IntroWindow != null)
            {
                IntroWindow.Cursor = Cursors.WaitCursor;
            }
            if (logForm == null)
            {
                logForm = new MainForm3();
            }
            if (!logForm.IsDisposed)
            {
                logForm.Show();
            }
            else
            {
                logForm = null;
            }
            if (IntroWindow != null)
            {
                IntroWindow.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// flag records whether a new MeasureForm was built, because only a new form needs Show; a
        /// live one is just focused and raised.
        /// </summary>
        internal static void ShowListForm()
        {
            bool flag = false;
            if (IntroWindow != null)
            {
                IntroWindow.Cursor = Cursors.WaitCursor;
            }
            if (listForm == null)
            {
                listForm = new MeasureForm(null);
                flag = true;
            }
            else if (listForm.IsDisposed)
            {
                listForm = new MeasureForm(null);
                flag = true;
            }
            else
            {
                bool flag2 = listForm.Focus();
                listForm.BringToFront();
            }
            if (flag)
            {
                listForm.Show();
            }
            if (IntroWindow != null)
            {
                IntroWindow.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Follows the same create-or-focus pattern as ShowListForm, applied to the chart slot.
        /// </summary>
        internal static void ShowChartForm()
        {
            bool flag = false;
            if (IntroWindow != null)
            {
                IntroWindow.Cursor = Cursors.WaitCursor;
            }
            if (chartForm == null)
            {
                chartForm = new ComExportForm();
                flag = true;
            }
            else if (chartForm.IsDisposed)
            {
                chartForm = new ComExportForm();
                flag = true;
            }
            else
            {
                bool flag2 = chartForm.Focus();
                chartForm.BringToFront();
            }
            if (flag)
            {
                chartForm.Show();
            }
            if (IntroWindow != null)
            {
                IntroWindow.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A live grid form is also activated. BringToFront runs after either branch, so a newly
        /// shown form ends up on top too.
        /// </summary>
        internal static void ShowGridForm()
        {
            bool flag = false;
            if (IntroWindow != null)
            {
                IntroWindow.Cursor = Cursors.WaitCursor;
            }
            if (gridForm == null)
            {
                gridForm = new SpectralDataForm();
                flag = true;
            }
            else if (gridForm.IsDisposed)
            {
                gridForm = new SpectralDataForm();
                flag = true;
            }
            else
            {
                bool flag2 = gridForm.Focus();
                gridForm.BringToFront();
                gridForm.Activate();
            }
            if (flag)
            {
                gridForm.Show();
            }
            gridForm.BringToFront();
            if (IntroWindow != null)
            {
                IntroWindow.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A form is created only when the slot is null, with no disposed check. CenterMainPanel
        /// runs after Show, on every call.
        /// </summary>
        internal static void ShowPreviewForm()
        {
            if (IntroWindow != null)
            {
                IntroWindow.Cursor = Cursors.WaitCursor;
            }
            if (previewForm == null)
            {
                previewForm = new ManualForm();
            }
            previewForm.Show();
            previewForm.CenterMainPanel();
            if (IntroWindow != null)
            {
                IntroWindow.Cursor = Cursors.Default;
            }
        }
    }
}
