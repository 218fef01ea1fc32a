/*
 * Runs a three-step wizard on one form: selectPanel picks a source, confirmPanel asks to go ahead,
 * resultPanel reports the outcome, and only one of them is visible at a time. A source file comes
 * from the file picker or, after Advanced reveals the hidden path fields, from the second path box
 * through Next. Install runs BackupImporter.BackupAndImport on a worker thread, and ShowState is
 * the single place that changes the UI for the busy and finished steps. The selectedFilePath field
 * carries the chosen file from the select step to that worker.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace App
{
	internal partial class MainForm7 : Form
	{
		/// <summary>
		/// InitializeComponent must run first because it creates every control assigned below. One
		/// cached bitmap is shared by the logo and all three panels, and one button bitmap is
		/// shared by Install, Cancel and OK.
		/// </summary>
		internal MainForm7()
		{
			this.InitializeComponent();
			Bitmap background = AppState.GetCachedImage(StringTable.Resolve(12645));
			this.logoBox.Image = background;
			this.selectPanel.BackgroundImage = background;
			this.confirmPanel.BackgroundImage = background;
			this.resultPanel.BackgroundImage = background;
			this.BackColor = AppState.GetCachedColor(StringTable.Resolve(1041));
			this.Text = Localizer.LookupTranslation(StringTable.Resolve(190365), false);
			Bitmap browseImage = AppState.GetCachedImage(StringTable.Resolve(190422));
			this.browsePathButton.Image = browseImage;
			this.nextButton.Image = browseImage;
			this.browseSecondPathButton.Image = AppState.GetCachedImage(StringTable.Resolve(190422));
			this.pathLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(190467), false);
			this.secondPathLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(190556), false);
			this.nextButton.Text = Localizer.LookupTranslation(StringTable.Resolve(190647), false);
			this.PointToScreen(this.secondPathLabel.Location);
			this.secondPathLabel.Parent = this.selectPanel;
			this.secondPathLabel.BackColor = Color.Transparent;
			this.PointToScreen(this.pathLabel.Location);
			this.pathLabel.Parent = this.selectPanel;
			this.pathLabel.BackColor = Color.Transparent;
			Bitmap buttonImage = ResourceCache.LoadBitmap(StringTable.Resolve(190704), false, false);
			this.installButton.Image = buttonImage;
			this.cancelButton.Image = buttonImage;
			this.okButton.Image = buttonImage;
			Color buttonColor = ResourceCache.GetColor(StringTable.Resolve(190751));
			this.installButton.ForeColor = buttonColor;
			this.cancelButton.ForeColor = buttonColor;
			this.okButton.ForeColor = buttonColor;
			this.folderButton.Image = ResourceCache.LoadBitmap(StringTable.Resolve(190818), false, false);
			this.openFileButton.Image = ResourceCache.LoadBitmap(StringTable.Resolve(190863), false, false);
			this.advancedButton.Image = ResourceCache.LoadBitmap(StringTable.Resolve(190863), false, false);
			this.fileCaptionLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(190908), false);
			this.folderCaptionLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(190967), false);
			this.cancelButton.Text = Localizer.LookupTranslation(StringTable.Resolve(191026), false);
			this.okButton.Text = Localizer.LookupTranslation(StringTable.Resolve(191085), false);
			this.advancedButton.Text = Localizer.LookupTranslation(StringTable.Resolve(191142), false);
			this.installButton.Text = Localizer.LookupTranslation(StringTable.Resolve(191211), false);
			this.confirmLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(191282), false);
			// The chained assignment gives both browse buttons the same translated caption.
			this.browseSecondPathButton.Text = (this.browsePathButton.Text = Localizer.LookupTranslation(StringTable.Resolve(191343), false));
		}

		/// <summary>
		/// Only fills pathTextBox and leaves the panels unchanged. If the dialog is cancelled, the
		/// existing text stays.
		/// </summary>
		private void BrowsePathButton_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = StringTable.Resolve(189276);
			openFileDialog.FilterIndex = 1;
			openFileDialog.Multiselect = false;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.pathTextBox.Text = openFileDialog.FileName;
			}
		}

		private void BrowseSecondPathButton_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = StringTable.Resolve(189276);
			openFileDialog.FilterIndex = 1;
			openFileDialog.Multiselect = false;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.secondPathTextBox.Text = openFileDialog.FileName;
			}
		}

		/// <summary>
		/// Takes the second path box as the source file without checking it, so an empty box moves
		/// on with an empty path.
		/// </summary>
		private void NextButton_Click(object sender, EventArgs e)
		{
			this.selectedFilePath = this.secondPathTextBox.Text;
			this.selectPanel.Visible = false;
			this.confirmPanel.Visible = true;
		}

		/// <summary>
		/// State 1 shows the busy step: Install and Cancel are hidden so a second import thread
		/// cannot be started while one runs. State 2 switches to the result panel and restores the
		/// cursor, with an extra message box only on success. Any other state value does nothing.
		/// The method touches controls, so callers off the UI thread go through BeginInvoke.
		/// </summary>
		internal void ShowState(int state, bool success = false)
		{
			switch (state)
			{
			case 1:
				base.Cursor = Cursors.WaitCursor;
				this.installButton.Visible = false;
				this.cancelButton.Visible = false;
				this.confirmLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(189373), false);
				return;
			case 2:
				if (success)
				{
					this.resultLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(189434), false);
					MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(189515), false), Localizer.LookupTranslation(StringTable.Resolve(17055), false));
				}
				else
				{
					this.resultLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(189606), false);
				}
				this.confirmPanel.Visible = false;
				this.resultPanel.Visible = true;
				base.Cursor = Cursors.Default;
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// The import runs on its own thread so the window keeps painting while BackupAndImport
		/// works.
		/// </summary>
		private void InstallButton_Click(object sender, EventArgs e)
		{
			new Thread(new ThreadStart(this.RunImport)).Start();
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Only a confirmed choice moves the wizard on. Cancelling the dialog leaves the select
		/// panel showing.
		/// </summary>
		private void OpenFileButton_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = StringTable.Resolve(189276);
			openFileDialog.FilterIndex = 1;
			openFileDialog.Multiselect = false;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.selectPanel.Visible = false;
				this.confirmPanel.Visible = true;
				this.selectedFilePath = openFileDialog.FileName;
			}
		}

		/// <summary>
		/// Passes the chosen folder path to BackupImporter.DeleteFile and then shows a translated
		/// message. The wizard panels stay as they are.
		/// </summary>
		private void FolderButton_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.ShowNewFolderButton = true;
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				BackupImporter.DeleteFile(folderBrowserDialog.SelectedPath, false);
				MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(189683), false));
			}
		}

		/// <summary>
		/// Shows the path fields, browse buttons and Next, which the designer creates hidden, so
		/// this is the only way to reach NextButton_Click.
		/// </summary>
		private void AdvancedButton_Click(object sender, EventArgs e)
		{
			this.browseSecondPathButton.Visible = true;
			this.nextButton.Visible = true;
			this.browsePathButton.Visible = true;
			this.pathTextBox.Visible = true;
			this.secondPathTextBox.Visible = true;
			this.secondPathLabel.Visible = true;
			this.pathLabel.Visible = true;
		}

		/// <summary>
		/// Called from the worker thread, where InvokeRequired is true, so both UI updates are
		/// queued with BeginInvoke. The else branches call ShowState directly when run on the UI
		/// thread. The result is saved in updateState before marshalling because MethodInvoker
		/// takes no arguments.
		/// </summary>
		private void RunImport()
		{
			MainForm7.UpdateState updateState = new MainForm7.UpdateState();
			updateState.owner = this;
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new MethodInvoker(this.ShowBusyState));
			}
			else
			{
				this.ShowState(1, false);
			}
			BackupImporter backupImporter = new BackupImporter();
			updateState.success = false;
			// selectedFilePath is set by OpenFileButton_Click, or from the second path field when
			// the user reaches the confirm panel through nextButton.
			updateState.success = backupImporter.BackupAndImport(this.selectedFilePath, this.pathTextBox.Text);
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new MethodInvoker(updateState.ReportResult));
				return;
			}
			this.ShowState(2, updateState.success);
		}

		/// <summary>
		/// Wraps ShowState(1) in the no-argument shape that MethodInvoker requires.
		/// </summary>
		private void ShowBusyState()
		{
			this.ShowState(1, false);
		}

		/// <summary>
		/// Holds the import result and the form together so the no-argument ReportResult can hand
		/// the success flag to ShowState(2) on the UI thread.
		/// </summary>
		private sealed class UpdateState
		{
			public bool success;

			public MainForm7 owner;

			internal void ReportResult()
			{
				this.owner.ShowState(2, this.success);
			}
		}
	}
}
