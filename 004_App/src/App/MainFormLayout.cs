/*
 * Static routines that turn a MainForm5 into a reduced layout by hiding controls, collapsing table
 * columns, replacing button images with translated text and fixing sizes. Each routine takes the
 * form and edits its controls in place, with no state of its own. ApplyMainLayout and
 * ConfigureMainControls both set PanelProgress height, one from PanelSearch's height and the other
 * to 530, so whichever runs later decides it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace App {
	internal class MainFormLayout {
		internal static void ApplyMainLayout(MainForm5 form) {
			TableLayoutHelper.SetColumnWidth(0, form.LayoutRight, 1f);
			TableLayoutHelper.SetColumnWidth(2, form.LayoutRight, 1f);

			form.LabelBeta.Visible = false;
			form.LabelGamma.Visible = false;
			form.GridHistory.Visible = false;
			form.GridResults.Visible = false;
			form.ButtonSort.Visible = false;
			form.ButtonRemove.Visible = false;
			form.ButtonSearch.Visible = false;
			form.PictureOverlay.Visible = false;
			form.LabelDelta.Visible = false;
			form.SecondAmountBox.Visible = false;
			form.LabelZeta.Visible = false;

			// Columns 0 and 4 of LayoutTags are exchanged through the helper, then the layout goes
			// to the back of the z-order so controls sharing its area draw over it.
			TableLayoutHelper.SwapColumns(0, 4, form.LayoutTags);

			form.LayoutTags.SendToBack();
			form.Width = 1100;
			form.Height = 725;
			// The chained assignment runs right to left: PanelContent takes PanelSearch's height,
			// then PanelProgress takes that same value, so all three match.
			form.PanelProgress.Height = form.PanelContent.Height = form.PanelSearch.Height;
			form.WindowState = FormWindowState.Normal;
			// A fixed single border and no maximize box stop the user from changing the 1100 by
			// 725 size set above.
			form.FormBorderStyle = FormBorderStyle.FixedSingle;
			form.MaximizeBox = false;

			// Dispose takes both layouts off the form and frees them, so any later use of
			// LayoutProgress or LayoutStatusBar meets disposed controls.
			form.LayoutProgress.Dispose();
			form.LayoutStatusBar.Dispose();
			TableLayoutHelper.SetColumnWidth(0, form.LayoutCommands, 0f);
			TableLayoutHelper.SetColumnWidth(1, form.LayoutCommands, 0f);
		}

		#region Кнопки в главном окне
		
		internal static void ShowResultsPanel(MainForm5 form) {
			form.PictureMark.Visible = false;
			form.ButtonNext.Visible = true;
		}

		internal static void ConfigureMainControls(MainForm5 form) {
			//1
			form.GridHistory.Visible = false;
			form.GridResults.Visible = false;
			form.LabelGamma.Visible = false;
			form.LabelBeta.Visible = false;
			// Writing the ColumnStyles widths directly collapses columns 2 and 3 of LayoutTags to
			// zero width.
			form.LayoutTags.ColumnStyles[2].Width = 0;
			form.LayoutTags.ColumnStyles[3].Width = 0;
			//2
			form.PanelGlow.Visible = false;
			form.PanelBorder.Visible = false;
			//3
			form.PanelShadow.Visible = false;
			form.PanelFocus.Visible = false;
			//4
			form.PanelSigma.Visible = false;
			form.PictureOverlay.Visible = false;
			//5
			form.LayoutLeft.Visible = false;
			form.LabelStatusText.Visible = false;
			//6
			form.TextLog.Visible = false;

			// Background images are reset for the whole set, and only Edit, Last, NextPage and Add
			// then go through RestoreStandardStyle.
			ButtonStyling.ResetBackgroundImages(new Button[] { form.ButtonHelp, form.ButtonAdd, form.ButtonRemove, form.ButtonHelp, form.ButtonEdit, form.ButtonSort, form.ButtonNextPage, form.ButtonLast });
			ButtonStyling.RestoreStandardStyle(new Button[] { form.ButtonEdit, form.ButtonLast, form.ButtonNextPage, form.ButtonAdd });

			// Each caption is a string-table entry passed through Localizer.LookupTranslation with
			// false as its second argument, the same pattern used for every button label in this
			// class.
			form.ButtonLast.Text = Localizer.LookupTranslation(StringTable.Resolve(175987), false);
			form.ButtonNextPage.Text = Localizer.LookupTranslation(StringTable.Resolve(176020), false);
			form.ButtonEdit.Text = Localizer.LookupTranslation(StringTable.Resolve(176053), false);
			form.ButtonAdd.Text = Localizer.LookupTranslation(StringTable.Resolve(176076), false);
			form.ButtonHelp.Text = Localizer.LookupTranslation(StringTable.Resolve(176099), false);

			// The fixed 530 replaces any height PanelProgress got from ApplyMainLayout.
			form.PanelProgress.Height = 530;

			form.PanelProgress.BackColor = Color.White;
			form.LayoutTags.BackColor = Color.White;
			form.PanelIdle.BackColor = Color.White;
			form.FolderTree.BackColor = Color.White;
			form.resultsGrid.BackgroundColor = Color.White;
		}

		#endregion Кнопки в главном окне

		#region Таблица цвету

		internal static void ConfigureGridColumns(MainForm5 form) {
			// The first two columns are looked up by name with no check, so the grid must contain
			// them; the third is hidden only when Contains finds it.
			form.DetailGrid.Columns[StringTable.Resolve(144489)].Visible = false;
			form.DetailGrid.Columns[StringTable.Resolve(73552)].Visible = false;
			if (form.DetailGrid.Columns.Contains(StringTable.Resolve(18679)))
				form.DetailGrid.Columns[StringTable.Resolve(18679)].Visible = false;
			form.PanelPi.Visible = false;
			form.PanelRho.Visible = false;
			form.PanelTau.Visible = false;

			form.ButtonOpen.Image = null;
			form.ButtonOpen.BackgroundImage = null;
			form.ButtonOpen.Text = Localizer.LookupTranslation(StringTable.Resolve(36085), false);
			form.ButtonOpen.ImageAlign = ContentAlignment.TopRight;
			// Adds 5 pixels to the current width, so the result depends on the width the button
			// had before this call.
			form.ButtonOpen.Width += 5;
			ButtonStyling.RestoreStandardStyle(form.ButtonOpen);

			form.PanelHover.Visible = false;
			form.PanelActive.Visible = false;

			// One call hides this whole group of labels together with ButtonApply.
			ControlLayoutHelper.HideControls(new Control[] { form.LabelEpsilon2, form.LabelZeta2, form.LabelBeta2,
form.LabelAlpha2, form.LabelGamma2, form.LabelOmega, form.LabelDelta2, form.LabelChi, form.LabelPsi, form.LabelPhi, form.LabelUpsilon, form.ButtonApply });

			form.LayoutCommands.BackgroundImage = null;
			
			form.ButtonReset.Text = Localizer.LookupTranslation(StringTable.Resolve(73175), false);
			form.ButtonSave.Text = Localizer.LookupTranslation(StringTable.Resolve(176108), false);
			form.ButtonLoad.Text = Localizer.LookupTranslation(StringTable.Resolve(176133), false);
			form.ButtonExport.Text = Localizer.LookupTranslation(StringTable.Resolve(73194), false);
			form.ButtonPaste.Text = Localizer.LookupTranslation(StringTable.Resolve(176152), false);
			form.ButtonImport.Text = Localizer.LookupTranslation(StringTable.Resolve(73368), false);
			form.ButtonRefresh.Text = Localizer.LookupTranslation(StringTable.Resolve(176175), false);
			form.ButtonDelete.Text = Localizer.LookupTranslation(StringTable.Resolve(176200), false);
			form.ButtonCopy.Text = Localizer.LookupTranslation(StringTable.Resolve(176231), false);
			form.ButtonInfo.Text = Localizer.LookupTranslation(StringTable.Resolve(176231), false);

			form.ButtonReset.BackgroundImage = null;
			form.ButtonSave.BackgroundImage = null;
			form.ButtonLoad.BackgroundImage = null;
			form.ButtonExport.BackgroundImage = null;
			form.ButtonPaste.BackgroundImage = null;
			form.ButtonImport.BackgroundImage = null;
			form.ButtonRefresh.BackgroundImage = null;
			form.ButtonDelete.BackgroundImage = null;
			form.ButtonCopy.BackgroundImage = null;
			form.ButtonInfo.BackgroundImage = null;
			
			form.ButtonSearch.Visible = false;

			// Restyling comes last, after the texts and images above are set, and covers
			// ButtonOpen and the renamed buttons.
			ButtonStyling.RestoreStandardStyle(new Button[] { form.ButtonOpen, form.ButtonApply, form.ButtonReset, form.ButtonSave, form.ButtonLoad, form.ButtonExport, form.ButtonPaste, form.ButtonLoad, form.ButtonImport, form.ButtonRefresh, form.ButtonDelete, form.ButtonCopy, form.ButtonInfo });
		}

		#endregion Таблица цвету

		internal static void ClearGridSelection(DataGridView grid) {
		}
	}
}
