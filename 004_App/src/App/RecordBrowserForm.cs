/*
 * Shows a three-level master/detail browser: a main grid of records, a detail grid for the
 * selected main row, a sub grid for the selected detail row, and a read-only options box for the
 * main row. Selection changes flow through RefreshDetails and the CellClick handlers, which copy
 * values from the selected rows into static RecordHelper fields and then ask RecordHelper to
 * rebind the lower grids. The add and edit handlers set those same fields before opening their
 * dialogs, and the grids are reloaded afterward. The constructor checks access, registers the form
 * with WindowManager and counts open instances. Only the first instance builds its controls, and
 * Load then restores an optional initial selection. Buttons, double-clicks and the Enter and
 * Delete keys on each grid all lead to the same add, edit and delete handlers.
 */
namespace App {
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	internal class RecordBrowserForm:System.Windows.Forms.Form {
		/// <summary>
		/// Every constructor that passes the access check increments this, and FormClosed
		/// decrements it. While it is above one, a new instance returns before InitializeComponent
		/// and so has no controls.
		/// </summary>
		internal static int OpenFormCount;
		/// <summary>
		/// Optional codes that Load uses to preselect rows. FilledCount sets how many levels are
		/// restored: 1 selects only a main row, and 2 or more also selects a detail row.
		/// </summary>
		private ValuePair initialSelection;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGridView mainGrid;
		private System.Windows.Forms.Label subGridLabel;
		private System.Windows.Forms.TextBox searchBox;
		private System.Windows.Forms.Label searchLabel;
		private System.Windows.Forms.Button editButton;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Button deleteButton;
		private System.Windows.Forms.Button addSubButton;
		private System.Windows.Forms.Button editSubButton;
		private System.Windows.Forms.Button deleteSubButton;
		private System.Windows.Forms.Label detailLabel;
		private System.Windows.Forms.Button addDetailButton;
		private System.Windows.Forms.DataGridView detailGrid;
		private System.Windows.Forms.Button editDetailButton;
		private System.Windows.Forms.Button deleteDetailButton;
		private System.Windows.Forms.Label optionsLabel;
		private System.Windows.Forms.TextBox optionsBox;
		private System.Windows.Forms.Button recalculateButton;
		private System.Windows.Forms.Panel optionsHeaderPanel;
		private System.Windows.Forms.TableLayoutPanel topLayout;
		private System.Windows.Forms.Panel searchPanel;
		private System.Windows.Forms.Panel mainButtonPanel;
		private System.Windows.Forms.TableLayoutPanel detailLayout;
		private System.Windows.Forms.Panel detailButtonPanel;
		private System.Windows.Forms.TableLayoutPanel subLayout;
		private System.Windows.Forms.Panel subButtonPanel;
		private System.Windows.Forms.TableLayoutPanel rootLayout;
		private System.Windows.Forms.Button backButton;
		/// <summary>
		/// Passed by ref to RecordHelper together with detailGrid, so RecordHelper can rebind it
		/// when the detail selection changes.
		/// </summary>
		internal System.Windows.Forms.DataGridView SubGrid;
		internal RecordBrowserForm (ValuePair initialSelection=null) {
			// If access is denied, the form disposes itself and returns, so the caller holds a
			// disposed form.
			if (!LoginForm2.RequireAccess(OptionKind.Option3,true)) {
				this.Dispose();
				return;
			}
			// The first form created becomes WindowManager.itemForm. DeleteSubButton_Click
			// refreshes through that reference as well as through this form.
			if (WindowManager.itemForm == null) {
				WindowManager.itemForm = this;
			}
			OpenFormCount++;
			// A second open instance stops here, before any control is created or any label is
			// translated.
			if (OpenFormCount > 1) {
				return;
			}
			InitializeComponent();
			this.BackColor = AppState.GetCachedColor(StringTable.Resolve(1041));
			detailLabel.Text=Localizer.LookupTranslation(StringTable.Resolve(193585),false);
			subGridLabel.Text=Localizer.LookupTranslation(StringTable.Resolve(193680),false);
			optionsLabel.Text=Localizer.LookupTranslation(StringTable.Resolve(193775),false);
			optionsLabel.Text=Localizer.LookupTranslation(StringTable.Resolve(193775),false);
			searchLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(193824),false);
			this.Text = Localizer.LookupTranslation(StringTable.Resolve(26793),false);
			addButton.Image = (System.Drawing.Image) AppState.GetCachedImage(StringTable.Resolve(31180));
			deleteButton.Image = (System.Drawing.Image) AppState.GetCachedImage(StringTable.Resolve(31146));
			editButton.Image = (System.Drawing.Image) AppState.GetCachedImage(StringTable.Resolve(31165));
			recalculateButton.Image = (System.Drawing.Image) AppState.GetCachedImage(StringTable.Resolve(31131));
			deleteSubButton.Image = (System.Drawing.Image) AppState.GetCachedImage(StringTable.Resolve(31146));
			editSubButton.Image = (System.Drawing.Image) AppState.GetCachedImage(StringTable.Resolve(31165));
			addSubButton.Image = (System.Drawing.Image) AppState.GetCachedImage(StringTable.Resolve(31180));
			deleteDetailButton.Image = (System.Drawing.Image) AppState.GetCachedImage(StringTable.Resolve(31146));
			editDetailButton.Image = (System.Drawing.Image) AppState.GetCachedImage(StringTable.Resolve(31165));
			addDetailButton.Image = (System.Drawing.Image) AppState.GetCachedImage(StringTable.Resolve(31180));
			optionsLabel.BackColor = AppState.GetCachedColor(StringTable.Resolve(26467));
			// Binds the main grid and selects its first row before initialSelection is stored, so
			// Load can override that default. The column widths are filled after binding, once the
			// bound columns exist.
			LoadMainGrid();
			this.initialSelection=initialSelection;
			GridHelper.FillColumnWidths(mainGrid);
			GridHelper.FillColumnWidths(detailGrid);
			GridHelper.FillColumnWidths(SubGrid);
			LocalDatabase.RunScripts();
		}
		private void RecordBrowserForm_Load(object sender,System.EventArgs e) {
			// Marks each main row whose key cell equals FirstCode as selected; because MultiSelect
			// is false, the last match wins. With FilledCount of 2 or more, MainGrid_CellClick
			// first loads the details for that row, so detailGrid holds the right rows before
			// SecondCode is matched. DetailGrid_CellClick then fills the sub grid.
			if (initialSelection!=null) {
				if (initialSelection.FilledCount>0) {
					for (int i=0;i < mainGrid.Rows.Count;i++) {
						if (mainGrid.Rows[i].Cells[StringTable.Resolve(2175)].Value.ToString()==initialSelection.FirstCode) {
							mainGrid.Rows[i].Selected=true;
						}
					}
					if (initialSelection.FilledCount>1) {
						MainGrid_CellClick();
						foreach (DataGridViewRow row in detailGrid.Rows) {
							if (row.Cells[StringTable.Resolve(2175)].Value.ToString()==initialSelection.SecondCode) {
								row.Selected=true;
							}
						}
						DetailGrid_CellClick();
					}
				}
			}
		}
		/// <summary>
		/// Selects row 0 so RefreshDetails has a main row to work from. If the grid is empty,
		/// RefreshDetails clears the lower grids and the options text instead.
		/// </summary>
		private void LoadMainGrid() {
			RecordHelper.BindGrid(ref mainGrid);
			GridColumnLayouts.ApplyPageColumns(ref mainGrid);
			if (mainGrid.Rows.Count>0) {
				mainGrid.Rows[0].Selected=true;
			}
			RefreshDetails();
		}
		/// <summary>
		/// The parameters are optional so code can call this directly. RefreshDetails runs first;
		/// the record is then loaded by the selected key to fill the options box. If LoadById
		/// returns false, the box keeps its previous text.
		/// </summary>
		private void MainGrid_CellClick(object sender=null,System.Windows.Forms.DataGridViewCellEventArgs e=null) {
			RefreshDetails();
			if (mainGrid.SelectedRows.Count==0) {
				return;
			}
			string id=mainGrid.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString();
			PageRecord5 record=new PageRecord5((DataAccessBase) Program.PrintFlags);
			if (record.LoadById(id)) {
				if (mainGrid.SelectedRows.Count>0) {
					optionsBox.Text=record.BuildOptionsText(StringTable.Resolve(10539));
				}
			}
		}
		/// <summary>
		/// Keeps the detail position across a rebind: the selected detail index is read before
		/// ShowDetailsForSelectedRow and restored afterward, falling back to row 0 when it is out
		/// of range. Example: row 3 was selected and the new main row has 2 detail rows; since 3
		/// &gt;= 2, row 0 is selected.
		/// </summary>
		internal void RefreshDetails() {
			if (mainGrid.SelectedRows.Count>0) {
				int detailIndex=0;
				if (detailGrid.SelectedRows.Count>0) {
					detailIndex=detailGrid.SelectedRows[0].Index;
				}
				// These three static fields are written from the main row before the detail grid
				// is rebound.
				RecordHelper.SessionToken=mainGrid.SelectedRows[0].Cells[StringTable.Resolve(1230)].Value.ToString();
				RecordHelper.LastInsertedId=mainGrid.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString();
				RecordHelper.LocalizedText=SubtypeCache.Transform(mainGrid.SelectedRows[0].Cells[StringTable.Resolve(1334)].Value.ToString(),false);
				RecordHelper.ShowDetailsForSelectedRow(ref mainGrid,ref detailGrid);
				if (detailGrid.Rows.Count>0) {
					if (detailIndex>=detailGrid.Rows.Count) {
						detailIndex=0;
					}
					detailGrid.Rows[detailIndex].Selected=true;
					// ActiveFilter is set to the detail row's key before LoadSelectedRecords fills
					// SubGrid. RecalculateButton_Click later saves through this same field.
					RecordHelper.ActiveFilter=detailGrid.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString();
					RecordHelper.LoadSelectedRecords(ref detailGrid,ref SubGrid);
					GridColumnLayouts.ApplyDateColumns(ref SubGrid);
				} else {
					SubGrid.DataSource=null;
				}
				GridColumnLayouts.ApplyColumnsWithRowValues(ref detailGrid);
			} else {
				// With no main row selected, both lower grids are unbound and the options text is
				// emptied.
				SubGrid.DataSource=null;
				detailGrid.DataSource=null;
				optionsBox.Text="";
			}
		}
		/// <summary>
		/// Wired to both CellClick and CellContentClick, so a click on cell content can run it
		/// twice. Nothing happens when no detail row is selected.
		/// </summary>
		private void DetailGrid_CellClick(object sender=null,System.Windows.Forms.DataGridViewCellEventArgs e=null) {
			if (detailGrid.SelectedRows.Count==0) {
				return;
			}
			RecordHelper.RecordKey=TypeNameMapper.ToDisplayCode(detailGrid.SelectedRows[0].Cells[StringTable.Resolve(3490)].Value.ToString());
			RecordHelper.ActiveFilter=detailGrid.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString();
			RecordHelper.LoadSelectedRecords(ref detailGrid,ref SubGrid);
			GridColumnLayouts.ApplyDateColumns(ref SubGrid);
		}
		/// <summary>
		/// Frees the instance slot counted by OpenFormCount and clears the WindowManager reference
		/// set in the constructor.
		/// </summary>
		private void RecordBrowserForm_FormClosed(object sender,System.Windows.Forms.FormClosedEventArgs e) {
			OpenFormCount--;
			WindowManager.ClearItemForm();
		}
		/// <summary>
		/// Takes the key from the CurrentCell's row rather than from SelectedRows. Only the
		/// presence of at least one selected cell is checked first.
		/// </summary>
		internal void SaveSelectedValue(string value) {
			if (mainGrid.SelectedCells.Count==0) {
				MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17475),false));
				return;
			}
			RecordHelper.LogMessageWithValue(value,mainGrid.Rows[mainGrid.CurrentCell.RowIndex].Cells[StringTable.Resolve(2175)].Value.ToString());
		}
		private void ReloadMainGrid() {
			LoadMainGrid();
		}
		/// <summary>
		/// Allows control keys, digits and one decimal point. Example: typing '.' into "12.5" is
		/// rejected because the text already has a '.', and a letter is always rejected.
		/// </summary>
		private void DecimalBox_KeyPress(object sender,System.Windows.Forms.KeyPressEventArgs e) {
			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar!='.')) {
				e.Handled=true;
			}
			if (e.KeyChar=='.'&&(sender as TextBox).Text.IndexOf('.')>-1) {
				e.Handled=true;
			}
		}
		/// <summary>
		/// Treats the main grid's DataSource as a DataTable and filters its default view on every
		/// change. The trimmed, cleaned text is inserted several times into a RowFilter expression
		/// built from resolved pieces; the box already uppercases input through CharacterCasing.
		/// </summary>
		private void SearchBox_TextChanged(object sender,System.EventArgs e) {
			DataView view=((DataTable) mainGrid.DataSource).DefaultView;
			string text=FilterSanitizer.CleanText(searchBox.Text.Trim());
			view.RowFilter=StringTable.Resolve(151690)+text+StringTable.Resolve(191779)+text+StringTable.Resolve(191824)+text+StringTable.Resolve(191867)+text+StringTable.Resolve(151858)+text+StringTable.Resolve(191824)+text+StringTable.Resolve(191906)+text+StringTable.Resolve(151715)+text+StringTable.Resolve(35953);
		}
		/// <summary>
		/// The main grid is reloaded only when the dialog returns OK. MainGrid_CellClick always
		/// runs, so the details and options are refreshed even after a cancel.
		/// </summary>
		private void EditButton_Click(object sender=null,System.EventArgs e=null) {
			if (mainGrid.SelectedRows.Count<=0) {
				MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(191941),false));
				return;
			}
			EntryDialog dialog=new EntryDialog();
			dialog.FillFromRow(mainGrid.SelectedRows[0]);
			if (dialog.ShowDialog()==DialogResult.OK) {
				ReloadMainGrid();
			}
			MainGrid_CellClick();
		}
		/// <summary>
		/// Unlike the edit path, this reapplies the page column layout after refreshing.
		/// </summary>
		private void AddButton_Click(object sender,System.EventArgs e) {
			EntryDialog dialog=new EntryDialog();
			if (dialog.ShowDialog()==DialogResult.OK) {
				ReloadMainGrid();
			}
			MainGrid_CellClick();
			GridColumnLayouts.ApplyPageColumns(ref mainGrid);
		}
		/// <summary>
		/// The confirmation is asked before the selection is checked. The record is passed to
		/// InitializeRecordLog by key, its grid row is removed, and the lower grids are then
		/// refreshed from whatever row remains selected.
		/// </summary>
		private void DeleteButton_Click(object sender=null,System.EventArgs e=null) {
			if (MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(192012),false),Localizer.LookupTranslation(StringTable.Resolve(17055),false),MessageBoxButtons.YesNo)==DialogResult.No) {
				return;
			}
			if (mainGrid.SelectedRows.Count<=0) {
				MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17475),false));
				return;
			}
			RecordHelper.InitializeRecordLog(mainGrid.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString());
			mainGrid.Rows.RemoveAt(mainGrid.SelectedRows[0].Index);
			MainGrid_CellClick();
		}
		/// <summary>
		/// Uses SelectedCells rather than SelectedRows. Pointing RecordHelper's master and detail
		/// grids at detailGrid and SubGrid lets PageListForm2 work on this form's grids.
		/// </summary>
		private void AddSubButton_Click(object sender,System.EventArgs e) {
			if (detailGrid.SelectedCells.Count<=0) {
				MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17673),false));
				return;
			}
			RecordHelper.ActiveFilter=detailGrid.Rows[detailGrid.SelectedCells[0].RowIndex].Cells[StringTable.Resolve(2175)].Value.ToString();
			RecordHelper.MasterGrid=detailGrid;
			RecordHelper.DetailGrid=SubGrid;
			PageListForm2 pageList=new PageListForm2(this);
			pageList.ShowDialog();
		}
		/// <summary>
		/// int.Parse throws if the key cell is not an integer. Both the registered form and this
		/// one are refreshed, so when they are the same form RefreshDetails runs twice.
		/// </summary>
		private void DeleteSubButton_Click(object sender,System.EventArgs e) {
			if (MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(192154),false),Localizer.LookupTranslation(StringTable.Resolve(17055),false),MessageBoxButtons.YesNo)==DialogResult.No) {
				return;
			}
			if (SubGrid.SelectedRows.Count==0) {
				MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(191941),false));
				return;
			}
			RecordHelper.LogStatusCode(int.Parse(SubGrid.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString()));
			WindowManager.itemForm.RefreshDetails();
			RefreshDetails();
		}
		/// <summary>
		/// Fills the PageListForm2 with the row's key and position and the InputForm with the row's
		/// value. Only the InputForm is shown, modally, with this form as owner.
		/// </summary>
		private void EditSubButton_Click(object sender=null,System.EventArgs e=null) {
			if (SubGrid.SelectedRows.Count==0) {
				MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(191941),false));
				return;
			}
			int rowIndex=SubGrid.SelectedRows[0].Index;
			RecordHelper.MasterGrid=detailGrid;
			RecordHelper.DetailGrid=SubGrid;
			PageListForm2 pageList=new PageListForm2(this);
			InputForm input=new InputForm(pageList);
			pageList.currentKey=SubGrid.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString();
			string value=SubGrid.SelectedRows[0].Cells[StringTable.Resolve(1213)].Value.ToString();
			input.ValueBox.Text=value;
			pageList.SelectRowByKey(rowIndex,SubGrid.SelectedRows[0].Cells[StringTable.Resolve(1325)].Value.ToString());
			input.ShowDialog(this);
		}
		/// <summary>
		/// The new detail takes the main row's key as its parent id. On OK the detail grid is
		/// rebound and row 0 is selected, which is not necessarily the added entry.
		/// </summary>
		private void AddDetailButton_Click(object sender,System.EventArgs e) {
			if (mainGrid.SelectedRows.Count==0) {
				MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17475),false));
				return;
			}
			EntryEditForm form=new EntryEditForm();
			form.parentId=int.Parse(mainGrid.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString());
			DialogResult result=form.ShowDialog();
			if (result==DialogResult.OK) {
				RecordHelper.ShowDetailsForSelectedRow(ref mainGrid,ref detailGrid);
				if (detailGrid.Rows.Count>0) {
					detailGrid.Rows[0].Selected=true;
					RecordHelper.LoadSelectedRecords(ref detailGrid,ref SubGrid);
					GridColumnLayouts.ApplyDateColumns(ref SubGrid);
				}
				GridColumnLayouts.ApplyColumnsWithRowValues(ref detailGrid);
			}
		}
		private void DeleteDetailButton_Click(object sender,System.EventArgs e) {
			if (MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(192292),false),Localizer.LookupTranslation(StringTable.Resolve(17055),false),MessageBoxButtons.YesNo)==DialogResult.No) {
				return;
			}
			if (detailGrid.SelectedRows.Count==0) {
				MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17475),false));
				return;
			}
			// The data table row is taken from the selected grid row, so it matches even when the
			// view is sorted or filtered.
			int rowIndex=detailGrid.SelectedRows[0].Index;
			RecordHelper.LogRowAction(((DataRowView) detailGrid.SelectedRows[0].DataBoundItem).Row);
			// Removes the grid row at the index captured before logging, then rebuilds the lower
			// grids.
			detailGrid.Rows.RemoveAt(detailGrid.Rows[rowIndex].Index);
			RefreshDetails();
		}
		/// <summary>
		/// The static RecordHelper fields are set from the detail row before LoadEntry fills the
		/// form. On OK the previous detail index is reselected after the rebind.
		/// </summary>
		private void EditDetailButton_Click(object sender=null,System.EventArgs e=null) {
			if (detailGrid.SelectedRows.Count==0) {
				MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(191941),false));
				return;
			}
			EntryEditForm form=new EntryEditForm();
			form.editIndex=int.Parse(detailGrid.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString());
			RecordHelper.LocalizedText=SubtypeCache.Transform(detailGrid.SelectedRows[0].Cells[StringTable.Resolve(1334)].Value.ToString(),false);
			RecordHelper.RecordKey=TypeNameMapper.ToDisplayCode(detailGrid.SelectedRows[0].Cells[StringTable.Resolve(3490)].Value.ToString());
			RecordHelper.SessionToken=detailGrid.SelectedRows[0].Cells[StringTable.Resolve(1230)].Value.ToString();
			form.LoadEntry(detailGrid.SelectedRows[0]);
			if (form.ShowDialog()==DialogResult.OK) {
				int rowIndex=0;
				if (detailGrid.SelectedRows.Count>0) {
					rowIndex=detailGrid.SelectedRows[0].Index;
				}
				RecordHelper.ShowDetailsForSelectedRow(ref mainGrid,ref detailGrid);
				if (detailGrid.Rows.Count>0) {
					detailGrid.Rows[rowIndex].Selected=true;
					RecordHelper.LoadSelectedRecords(ref detailGrid,ref SubGrid);
					GridColumnLayouts.ApplyDateColumns(ref SubGrid);
				}
				GridColumnLayouts.ApplyColumnsWithRowValues(ref detailGrid);
			}
		}
		/// <summary>
		/// Only warns when no detail row is selected; a selected row leads to no further action.
		/// </summary>
		private void DetailSelectionCheck_Click(object sender,System.EventArgs e) {
			if (detailGrid.SelectedRows.Count==0) {
				MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17673),false));
				return;
			}
		}
		private void Control_Click(object sender,System.EventArgs e) {
		}
		private void Panel_Paint(object sender,System.Windows.Forms.PaintEventArgs e) {
		}
		/// <summary>
		/// Double-clicks and the Enter key lead to the same edit handlers as the buttons.
		/// </summary>
		private void SubGrid_CellDoubleClick(object sender,System.Windows.Forms.DataGridViewCellEventArgs e) {
			EditSubButton_Click();
		}
		private void DetailGrid_CellDoubleClick(object sender,System.Windows.Forms.DataGridViewCellEventArgs e) {
			EditDetailButton_Click();
		}
		private void MainGrid_CellDoubleClick(object sender,System.Windows.Forms.DataGridViewCellEventArgs e) {
			EditButton_Click();
		}
		/// <summary>
		/// Requires a selected detail row. The fields are saved under ActiveFilter, which is the
		/// key from the last detail selection or refresh. The grids are then refreshed so the new
		/// values show.
		/// </summary>
		private void RecalculateButton_Click(object sender,System.EventArgs e) {
			if (detailGrid.SelectedRows.Count==0) {
				return;
			}
			RecordHelper.SelectedRow=detailGrid.SelectedRows[0];
			RecordHelper.RecalculatePercentages();
			RecordHelper.SaveRecordFields(RecordHelper.ActiveFilter,"","");
			RefreshDetails();
		}
		private void TopLayout_Paint(object sender,System.Windows.Forms.PaintEventArgs e) {
		}
		private void DetailButtonPanel_Paint(object sender,System.Windows.Forms.PaintEventArgs e) {
		}
		/// <summary>
		/// Opens a new MainForm7 and leaves this form open, unlike BackButton_Click.
		/// </summary>
		private void OpenMainForm_Click(object sender,System.EventArgs e) {
			MainForm7 mainForm=new MainForm7();
			mainForm.Show();
		}
		/// <summary>
		/// Suppressing the key keeps the grid from handling Enter itself before the edit dialog
		/// opens.
		/// </summary>
		private void SubGrid_KeyDown(object sender,System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode==Keys.Return) {
				e.SuppressKeyPress=true;
				EditSubButton_Click();
			}
		}
		/// <summary>
		/// Handled on KeyUp so the arrow key has already moved the selection. Tab moves focus from
		/// the main grid to detail, then to sub, then back to main.
		/// </summary>
		private void MainGrid_KeyUp(object sender,System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode==Keys.Up||e.KeyCode==Keys.Down) {
				MainGrid_CellClick();
			}
			if (e.KeyCode==Keys.Tab) {
				detailGrid.Focus();
			}
		}
		private void DetailGrid_KeyUp(object sender,System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode==Keys.Up||e.KeyCode==Keys.Down) {
				DetailGrid_CellClick();
			}
			if (e.KeyCode==Keys.Tab) {
				SubGrid.Focus();
			}
		}
		private void SubGrid_KeyUp(object sender,System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode==Keys.Tab) {
				mainGrid.Focus();
			}
		}
		/// <summary>
		/// Delete still goes through DeleteButton_Click's Yes/No confirmation.
		/// </summary>
		private void MainGrid_KeyDown(object sender,System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode==Keys.Return) {
				EditButton_Click();
				e.SuppressKeyPress=true;
			} else if (e.KeyCode==Keys.Delete) {
				DeleteButton_Click();
				e.SuppressKeyPress=true;
			}
		}
		private void DetailGrid_KeyDown(object sender,System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode==Keys.Return) {
				EditDetailButton_Click();
				e.SuppressKeyPress=true;
			}
		}
		/// <summary>
		/// Closing the form raises FormClosed, which decrements OpenFormCount and clears the
		/// WindowManager reference.
		/// </summary>
		private void BackButton_Click(object sender,System.EventArgs e) {
			MainForm7 mainForm=new MainForm7();
			mainForm.Show();
			this.Close();
		}
		/// <summary>
		/// Disposes the designer components container before the base form.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing&&(components!=null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds a 2x2 root table. The top row spans both columns and holds the main grid (80%)
		/// beside the options header and box (20%), with search above and buttons below. The bottom
		/// row holds the detail grid on the left and the sub grid on the right, each with its own
		/// button panel.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordBrowserForm));
			System.Windows.Forms.DataGridViewCellStyle mainAlternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle mainHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle mainCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle subAlternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle subHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle subCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle detailAlternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle detailHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle detailCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			this.addButton = new System.Windows.Forms.Button();
			this.deleteButton = new System.Windows.Forms.Button();
			this.editButton = new System.Windows.Forms.Button();
			this.mainGrid = new System.Windows.Forms.DataGridView();
			this.searchBox = new System.Windows.Forms.TextBox();
			this.searchLabel = new System.Windows.Forms.Label();
			this.addSubButton = new System.Windows.Forms.Button();
			this.subGridLabel = new System.Windows.Forms.Label();
			this.editSubButton = new System.Windows.Forms.Button();
			this.deleteSubButton = new System.Windows.Forms.Button();
			this.SubGrid = new System.Windows.Forms.DataGridView();
			this.optionsLabel = new System.Windows.Forms.Label();
			this.optionsBox = new System.Windows.Forms.TextBox();
			this.detailLabel = new System.Windows.Forms.Label();
			this.addDetailButton = new System.Windows.Forms.Button();
			this.detailGrid = new System.Windows.Forms.DataGridView();
			this.editDetailButton = new System.Windows.Forms.Button();
			this.deleteDetailButton = new System.Windows.Forms.Button();
			this.recalculateButton = new System.Windows.Forms.Button();
			this.topLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mainButtonPanel = new System.Windows.Forms.Panel();
			this.backButton = new System.Windows.Forms.Button();
			this.searchPanel = new System.Windows.Forms.Panel();
			this.optionsHeaderPanel = new System.Windows.Forms.Panel();
			this.detailLayout = new System.Windows.Forms.TableLayoutPanel();
			this.detailButtonPanel = new System.Windows.Forms.Panel();
			this.subLayout = new System.Windows.Forms.TableLayoutPanel();
			this.subButtonPanel = new System.Windows.Forms.Panel();
			this.rootLayout = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.mainGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SubGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.detailGrid)).BeginInit();
			this.topLayout.SuspendLayout();
			this.mainButtonPanel.SuspendLayout();
			this.searchPanel.SuspendLayout();
			this.optionsHeaderPanel.SuspendLayout();
			this.detailLayout.SuspendLayout();
			this.detailButtonPanel.SuspendLayout();
			this.subLayout.SuspendLayout();
			this.subButtonPanel.SuspendLayout();
			this.rootLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// addButton
			// 
			this.addButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.addButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.addButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
			this.addButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.Resolve(192440));
			this.addButton.Location = new System.Drawing.Point(1151, 14);
			this.addButton.Margin = new System.Windows.Forms.Padding(4);
			this.addButton.Name = StringTable.Resolve(192509);
			this.addButton.Size = new System.Drawing.Size(85, 80);
			this.addButton.TabIndex = 107;
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// deleteButton
			// 
			this.deleteButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.deleteButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.deleteButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
			this.deleteButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.Resolve(192566));
			this.deleteButton.Location = new System.Drawing.Point(1249, 14);
			this.deleteButton.Margin = new System.Windows.Forms.Padding(4);
			this.deleteButton.Name = StringTable.Resolve(192631);
			this.deleteButton.Size = new System.Drawing.Size(85, 80);
			this.deleteButton.TabIndex = 107;
			this.deleteButton.UseVisualStyleBackColor = true;
			this.deleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// editButton
			// 
			this.editButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.editButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.editButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
			this.editButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.Resolve(192684));
			this.editButton.Location = new System.Drawing.Point(1344, 14);
			this.editButton.Margin = new System.Windows.Forms.Padding(4);
			this.editButton.Name = StringTable.Resolve(192719);
			this.editButton.Size = new System.Drawing.Size(85, 80);
			this.editButton.TabIndex = 106;
			this.editButton.UseVisualStyleBackColor = true;
			this.editButton.Click += new System.EventHandler(this.EditButton_Click);
			// 
			// mainGrid
			// 
			this.mainGrid.AllowUserToAddRows = false;
			this.mainGrid.AllowUserToResizeRows = false;
			mainAlternatingStyle.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.mainGrid.AlternatingRowsDefaultCellStyle = mainAlternatingStyle;
			this.mainGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.mainGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.mainGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
			this.mainGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			mainHeaderStyle.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			mainHeaderStyle.Font = new System.Drawing.Font(StringTable.Resolve(22946), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			mainHeaderStyle.ForeColor = System.Drawing.Color.White;
			mainHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			mainHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.mainGrid.ColumnHeadersDefaultCellStyle = mainHeaderStyle;
			this.mainGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			mainCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			mainCellStyle.BackColor = System.Drawing.SystemColors.ControlLightLight;
			mainCellStyle.Font = new System.Drawing.Font(StringTable.Resolve(22946), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			mainCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
			mainCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			mainCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			mainCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.mainGrid.DefaultCellStyle = mainCellStyle;
			this.mainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
			this.mainGrid.EnableHeadersVisualStyles = false;
			this.mainGrid.Location = new System.Drawing.Point(0, 37);
			this.mainGrid.Margin = new System.Windows.Forms.Padding(0);
			this.mainGrid.MultiSelect = false;
			this.mainGrid.Name = StringTable.Resolve(19442);
			this.mainGrid.ReadOnly = true;
			this.mainGrid.RowHeadersVisible = false;
			this.mainGrid.RowHeadersWidth = 51;
			this.topLayout.SetRowSpan(this.mainGrid, 2);
			this.mainGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.mainGrid.Size = new System.Drawing.Size(1148, 284);
			this.mainGrid.TabIndex = 0;
			this.mainGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.MainGrid_CellClick);
			this.mainGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.MainGrid_CellDoubleClick);
			this.mainGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainGrid_KeyDown);
			this.mainGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainGrid_KeyUp);
			// 
			// searchBox
			// 
			this.searchBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.searchBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.searchBox.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.searchBox.Location = new System.Drawing.Point(979, 4);
			this.searchBox.Margin = new System.Windows.Forms.Padding(4);
			this.searchBox.Name = StringTable.Resolve(35958);
			this.searchBox.Size = new System.Drawing.Size(164, 24);
			this.searchBox.TabIndex = 103;
			this.searchBox.TextChanged += new System.EventHandler(this.SearchBox_TextChanged);
			// 
			// searchLabel
			// 
			this.searchLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.searchLabel.AutoSize = true;
			this.searchLabel.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
			this.searchLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.searchLabel.Location = new System.Drawing.Point(872, 7);
			this.searchLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.searchLabel.Name = StringTable.Resolve(149515);
			this.searchLabel.Size = new System.Drawing.Size(87, 18);
			this.searchLabel.TabIndex = 104;
			this.searchLabel.Text = StringTable.Resolve(149546);
			// 
			// addSubButton
			// 
			this.addSubButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.addSubButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.addSubButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
			this.addSubButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.Resolve(192742));
			this.addSubButton.Location = new System.Drawing.Point(339, 6);
			this.addSubButton.Margin = new System.Windows.Forms.Padding(4);
			this.addSubButton.Name = StringTable.Resolve(192775);
			this.addSubButton.Size = new System.Drawing.Size(85, 80);
			this.addSubButton.TabIndex = 112;
			this.addSubButton.UseVisualStyleBackColor = true;
			this.addSubButton.Click += new System.EventHandler(this.AddSubButton_Click);
			// 
			// subGridLabel
			// 
			this.subGridLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.subGridLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
			this.subGridLabel.Location = new System.Drawing.Point(4, 0);
			this.subGridLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.subGridLabel.Name = StringTable.Resolve(192796);
			this.subGridLabel.Size = new System.Drawing.Size(351, 37);
			this.subGridLabel.TabIndex = 1;
			this.subGridLabel.Text = StringTable.Resolve(192825);
			this.subGridLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// editSubButton
			// 
			this.editSubButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.editSubButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.editSubButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
			this.editSubButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.Resolve(192886));
			this.editSubButton.Location = new System.Drawing.Point(432, 6);
			this.editSubButton.Margin = new System.Windows.Forms.Padding(4);
			this.editSubButton.Name = StringTable.Resolve(192921);
			this.editSubButton.Size = new System.Drawing.Size(85, 80);
			this.editSubButton.TabIndex = 110;
			this.editSubButton.UseVisualStyleBackColor = true;
			this.editSubButton.Click += new System.EventHandler(this.EditSubButton_Click);
			// 
			// deleteSubButton
			// 
			this.deleteSubButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.deleteSubButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.deleteSubButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
			this.deleteSubButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.Resolve(192944));
			this.deleteSubButton.Location = new System.Drawing.Point(526, 6);
			this.deleteSubButton.Margin = new System.Windows.Forms.Padding(4);
			this.deleteSubButton.Name = StringTable.Resolve(192983);
			this.deleteSubButton.Size = new System.Drawing.Size(85, 80);
			this.deleteSubButton.TabIndex = 111;
			this.deleteSubButton.UseVisualStyleBackColor = true;
			this.deleteSubButton.Click += new System.EventHandler(this.DeleteSubButton_Click);
			// 
			// SubGrid
			// 
			this.SubGrid.AllowUserToAddRows = false;
			this.SubGrid.AllowUserToResizeRows = false;
			subAlternatingStyle.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.SubGrid.AlternatingRowsDefaultCellStyle = subAlternatingStyle;
			this.SubGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.SubGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
			this.SubGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			subHeaderStyle.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			subHeaderStyle.Font = new System.Drawing.Font(StringTable.Resolve(22946), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			subHeaderStyle.ForeColor = System.Drawing.Color.White;
			subHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			subHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.SubGrid.ColumnHeadersDefaultCellStyle = subHeaderStyle;
			this.SubGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.subLayout.SetColumnSpan(this.SubGrid, 2);
			subCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			subCellStyle.BackColor = System.Drawing.SystemColors.ControlLightLight;
			subCellStyle.Font = new System.Drawing.Font(StringTable.Resolve(22946), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			subCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
			subCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			subCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			subCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.SubGrid.DefaultCellStyle = subCellStyle;
			this.SubGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SubGrid.EnableHeadersVisualStyles = false;
			this.SubGrid.Location = new System.Drawing.Point(4, 41);
			this.SubGrid.Margin = new System.Windows.Forms.Padding(4);
			this.SubGrid.MultiSelect = false;
			this.SubGrid.Name = StringTable.Resolve(24953);
			this.SubGrid.ReadOnly = true;
			this.SubGrid.RowHeadersVisible = false;
			this.SubGrid.RowHeadersWidth = 51;
			this.SubGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.SubGrid.Size = new System.Drawing.Size(710, 277);
			this.SubGrid.TabIndex = 0;
			this.SubGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.SubGrid_CellDoubleClick);
			this.SubGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubGrid_KeyDown);
			this.SubGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SubGrid_KeyUp);
			// 
			// optionsLabel
			// 
			this.optionsLabel.BackColor = System.Drawing.Color.FromArgb(202, 28, 30);
			this.optionsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.optionsLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F);
			this.optionsLabel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			this.optionsLabel.Location = new System.Drawing.Point(0, 0);
			this.optionsLabel.Margin = new System.Windows.Forms.Padding(0);
			this.optionsLabel.Name = StringTable.Resolve(23967);
			this.optionsLabel.Size = new System.Drawing.Size(288, 37);
			this.optionsLabel.TabIndex = 109;
			this.optionsLabel.Text = StringTable.Resolve(21785);
			this.optionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// optionsBox
			// 
			this.optionsBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.optionsBox.Font = new System.Drawing.Font(StringTable.Resolve(335), 8.25F);
			this.optionsBox.Location = new System.Drawing.Point(1148, 74);
			this.optionsBox.Margin = new System.Windows.Forms.Padding(0);
			this.optionsBox.Multiline = true;
			this.optionsBox.Name = StringTable.Resolve(21732);
			this.optionsBox.ReadOnly = true;
			this.optionsBox.Size = new System.Drawing.Size(288, 247);
			this.optionsBox.TabIndex = 108;
			// 
			// detailLabel
			// 
			this.detailLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.detailLabel.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
			this.detailLabel.Location = new System.Drawing.Point(4, 0);
			this.detailLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.detailLabel.Name = StringTable.Resolve(193010);
			this.detailLabel.Size = new System.Drawing.Size(351, 37);
			this.detailLabel.TabIndex = 4;
			this.detailLabel.Text = StringTable.Resolve(193039);
			this.detailLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// addDetailButton
			// 
			this.addDetailButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.addDetailButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.addDetailButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
			this.addDetailButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.Resolve(193100));
			this.addDetailButton.Location = new System.Drawing.Point(434, 6);
			this.addDetailButton.Margin = new System.Windows.Forms.Padding(4);
			this.addDetailButton.Name = StringTable.Resolve(193135);
			this.addDetailButton.Size = new System.Drawing.Size(85, 80);
			this.addDetailButton.TabIndex = 115;
			this.addDetailButton.UseVisualStyleBackColor = true;
			this.addDetailButton.Click += new System.EventHandler(this.AddDetailButton_Click);
			// 
			// detailGrid
			// 
			this.detailGrid.AllowUserToAddRows = false;
			this.detailGrid.AllowUserToResizeRows = false;
			detailAlternatingStyle.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.detailGrid.AlternatingRowsDefaultCellStyle = detailAlternatingStyle;
			this.detailGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.detailGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
			this.detailGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			detailHeaderStyle.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			detailHeaderStyle.Font = new System.Drawing.Font(StringTable.Resolve(22946), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			detailHeaderStyle.ForeColor = System.Drawing.Color.White;
			detailHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			detailHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.detailGrid.ColumnHeadersDefaultCellStyle = detailHeaderStyle;
			this.detailGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.detailLayout.SetColumnSpan(this.detailGrid, 2);
			detailCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			detailCellStyle.BackColor = System.Drawing.SystemColors.ControlLightLight;
			detailCellStyle.Font = new System.Drawing.Font(StringTable.Resolve(22946), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			detailCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
			detailCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			detailCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			detailCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.detailGrid.DefaultCellStyle = detailCellStyle;
			this.detailGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.detailGrid.EnableHeadersVisualStyles = false;
			this.detailGrid.Location = new System.Drawing.Point(4, 41);
			this.detailGrid.Margin = new System.Windows.Forms.Padding(4);
			this.detailGrid.MultiSelect = false;
			this.detailGrid.Name = StringTable.Resolve(193158);
			this.detailGrid.ReadOnly = true;
			this.detailGrid.RowHeadersVisible = false;
			this.detailGrid.RowHeadersWidth = 51;
			this.detailGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.detailGrid.Size = new System.Drawing.Size(710, 277);
			this.detailGrid.TabIndex = 3;
			this.detailGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DetailGrid_CellClick);
			this.detailGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DetailGrid_CellClick);
			this.detailGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DetailGrid_CellDoubleClick);
			this.detailGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DetailGrid_KeyDown);
			this.detailGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DetailGrid_KeyUp);
			// 
			// editDetailButton
			// 
			this.editDetailButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.editDetailButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.editDetailButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
			this.editDetailButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.Resolve(193181));
			this.editDetailButton.Location = new System.Drawing.Point(528, 6);
			this.editDetailButton.Margin = new System.Windows.Forms.Padding(4);
			this.editDetailButton.Name = StringTable.Resolve(193236);
			this.editDetailButton.Size = new System.Drawing.Size(85, 80);
			this.editDetailButton.TabIndex = 113;
			this.editDetailButton.UseVisualStyleBackColor = true;
			this.editDetailButton.Click += new System.EventHandler(this.EditDetailButton_Click);
			// 
			// deleteDetailButton
			// 
			this.deleteDetailButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.deleteDetailButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.deleteDetailButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
			this.deleteDetailButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.Resolve(193279));
			this.deleteDetailButton.Location = new System.Drawing.Point(621, 6);
			this.deleteDetailButton.Margin = new System.Windows.Forms.Padding(4);
			this.deleteDetailButton.Name = StringTable.Resolve(193338);
			this.deleteDetailButton.Size = new System.Drawing.Size(85, 80);
			this.deleteDetailButton.TabIndex = 114;
			this.deleteDetailButton.UseVisualStyleBackColor = true;
			this.deleteDetailButton.Click += new System.EventHandler(this.DeleteDetailButton_Click);
			// 
			// recalculateButton
			// 
			this.recalculateButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.recalculateButton.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.Resolve(193385));
			this.recalculateButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.recalculateButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
			this.recalculateButton.Location = new System.Drawing.Point(619, 6);
			this.recalculateButton.Margin = new System.Windows.Forms.Padding(4);
			this.recalculateButton.Name = StringTable.Resolve(193464);
			this.recalculateButton.Size = new System.Drawing.Size(85, 80);
			this.recalculateButton.TabIndex = 113;
			this.recalculateButton.UseVisualStyleBackColor = true;
			this.recalculateButton.Click += new System.EventHandler(this.RecalculateButton_Click);
			// 
			// topLayout
			// 
			this.topLayout.ColumnCount = 2;
			this.rootLayout.SetColumnSpan(this.topLayout, 2);
			this.topLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
			this.topLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.topLayout.Controls.Add(this.mainButtonPanel, 0, 3);
			this.topLayout.Controls.Add(this.searchPanel, 0, 0);
			this.topLayout.Controls.Add(this.optionsHeaderPanel, 1, 1);
			this.topLayout.Controls.Add(this.optionsBox, 1, 2);
			this.topLayout.Controls.Add(this.mainGrid, 0, 1);
			this.topLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.topLayout.Location = new System.Drawing.Point(0, 0);
			this.topLayout.Margin = new System.Windows.Forms.Padding(0);
			this.topLayout.Name = StringTable.Resolve(563);
			this.topLayout.RowCount = 4;
			this.topLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
			this.topLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
			this.topLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.topLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 98F));
			this.topLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.topLayout.Size = new System.Drawing.Size(1436, 419);
			this.topLayout.TabIndex = 111;
			this.topLayout.Paint += new System.Windows.Forms.PaintEventHandler(this.TopLayout_Paint);
			// 
			// mainButtonPanel
			// 
			this.topLayout.SetColumnSpan(this.mainButtonPanel, 2);
			this.mainButtonPanel.Controls.Add(this.backButton);
			this.mainButtonPanel.Controls.Add(this.addButton);
			this.mainButtonPanel.Controls.Add(this.deleteButton);
			this.mainButtonPanel.Controls.Add(this.editButton);
			this.mainButtonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainButtonPanel.Location = new System.Drawing.Point(0, 321);
			this.mainButtonPanel.Margin = new System.Windows.Forms.Padding(0);
			this.mainButtonPanel.Name = StringTable.Resolve(6545);
			this.mainButtonPanel.Size = new System.Drawing.Size(1436, 98);
			this.mainButtonPanel.TabIndex = 112;
			// 
			// backButton
			// 
			this.backButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.backButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.backButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.Resolve(162004));
			this.backButton.Location = new System.Drawing.Point(8, 14);
			this.backButton.Margin = new System.Windows.Forms.Padding(4);
			this.backButton.Name = StringTable.Resolve(162075);
			this.backButton.Size = new System.Drawing.Size(87, 80);
			this.backButton.TabIndex = 118;
			this.backButton.UseVisualStyleBackColor = true;
			this.backButton.Click += new System.EventHandler(this.BackButton_Click);
			// 
			// searchPanel
			// 
			this.searchPanel.Controls.Add(this.searchBox);
			this.searchPanel.Controls.Add(this.searchLabel);
			this.searchPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.searchPanel.Location = new System.Drawing.Point(0, 0);
			this.searchPanel.Margin = new System.Windows.Forms.Padding(0);
			this.searchPanel.Name = StringTable.Resolve(6462);
			this.searchPanel.Size = new System.Drawing.Size(1148, 37);
			this.searchPanel.TabIndex = 112;
			// 
			// optionsHeaderPanel
			// 
			this.optionsHeaderPanel.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.Resolve(193511));
			this.optionsHeaderPanel.Controls.Add(this.optionsLabel);
			this.optionsHeaderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.optionsHeaderPanel.Location = new System.Drawing.Point(1148, 37);
			this.optionsHeaderPanel.Margin = new System.Windows.Forms.Padding(0);
			this.optionsHeaderPanel.Name = StringTable.Resolve(462);
			this.optionsHeaderPanel.Size = new System.Drawing.Size(288, 37);
			this.optionsHeaderPanel.TabIndex = 112;
			// 
			// detailLayout
			// 
			this.detailLayout.ColumnCount = 2;
			this.detailLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.detailLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.detailLayout.Controls.Add(this.detailButtonPanel, 0, 2);
			this.detailLayout.Controls.Add(this.detailLabel, 0, 0);
			this.detailLayout.Controls.Add(this.detailGrid, 0, 1);
			this.detailLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.detailLayout.Location = new System.Drawing.Point(0, 419);
			this.detailLayout.Margin = new System.Windows.Forms.Padding(0);
			this.detailLayout.Name = StringTable.Resolve(498);
			this.detailLayout.RowCount = 3;
			this.detailLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
			this.detailLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.detailLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 98F));
			this.detailLayout.Size = new System.Drawing.Size(718, 420);
			this.detailLayout.TabIndex = 116;
			// 
			// detailButtonPanel
			// 
			this.detailLayout.SetColumnSpan(this.detailButtonPanel, 2);
			this.detailButtonPanel.Controls.Add(this.addDetailButton);
			this.detailButtonPanel.Controls.Add(this.editDetailButton);
			this.detailButtonPanel.Controls.Add(this.deleteDetailButton);
			this.detailButtonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.detailButtonPanel.Location = new System.Drawing.Point(4, 326);
			this.detailButtonPanel.Margin = new System.Windows.Forms.Padding(4);
			this.detailButtonPanel.Name = StringTable.Resolve(6138);
			this.detailButtonPanel.Size = new System.Drawing.Size(710, 90);
			this.detailButtonPanel.TabIndex = 117;
			this.detailButtonPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.DetailButtonPanel_Paint);
			// 
			// subLayout
			// 
			this.subLayout.ColumnCount = 2;
			this.subLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.subLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.subLayout.Controls.Add(this.subButtonPanel, 0, 2);
			this.subLayout.Controls.Add(this.subGridLabel, 0, 0);
			this.subLayout.Controls.Add(this.SubGrid, 0, 1);
			this.subLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.subLayout.Location = new System.Drawing.Point(718, 419);
			this.subLayout.Margin = new System.Windows.Forms.Padding(0);
			this.subLayout.Name = StringTable.Resolve(5576);
			this.subLayout.RowCount = 3;
			this.subLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
			this.subLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.subLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 98F));
			this.subLayout.Size = new System.Drawing.Size(718, 420);
			this.subLayout.TabIndex = 114;
			// 
			// subButtonPanel
			// 
			this.subLayout.SetColumnSpan(this.subButtonPanel, 2);
			this.subButtonPanel.Controls.Add(this.addSubButton);
			this.subButtonPanel.Controls.Add(this.editSubButton);
			this.subButtonPanel.Controls.Add(this.recalculateButton);
			this.subButtonPanel.Controls.Add(this.deleteSubButton);
			this.subButtonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.subButtonPanel.Location = new System.Drawing.Point(4, 326);
			this.subButtonPanel.Margin = new System.Windows.Forms.Padding(4);
			this.subButtonPanel.Name = StringTable.Resolve(6885);
			this.subButtonPanel.Size = new System.Drawing.Size(710, 90);
			this.subButtonPanel.TabIndex = 115;
			// 
			// rootLayout
			// 
			this.rootLayout.ColumnCount = 2;
			this.rootLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.rootLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.rootLayout.Controls.Add(this.topLayout, 0, 0);
			this.rootLayout.Controls.Add(this.subLayout, 1, 1);
			this.rootLayout.Controls.Add(this.detailLayout, 0, 1);
			this.rootLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rootLayout.Location = new System.Drawing.Point(0, 0);
			this.rootLayout.Margin = new System.Windows.Forms.Padding(4);
			this.rootLayout.Name = StringTable.Resolve(5754);
			this.rootLayout.RowCount = 2;
			this.rootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.rootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.rootLayout.Size = new System.Drawing.Size(1436, 839);
			this.rootLayout.TabIndex = 117;
			// 
			// RecordBrowserForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
			this.ClientSize = new System.Drawing.Size(1436, 839);
			this.Controls.Add(this.rootLayout);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = StringTable.Resolve(193556);
			this.ShowIcon = false;
			this.Text = StringTable.Resolve(26793);
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RecordBrowserForm_FormClosed);
			this.Load += new System.EventHandler(this.RecordBrowserForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.mainGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SubGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.detailGrid)).EndInit();
			this.topLayout.ResumeLayout(false);
			this.topLayout.PerformLayout();
			this.mainButtonPanel.ResumeLayout(false);
			this.searchPanel.ResumeLayout(false);
			this.searchPanel.PerformLayout();
			this.optionsHeaderPanel.ResumeLayout(false);
			this.detailLayout.ResumeLayout(false);
			this.detailButtonPanel.ResumeLayout(false);
			this.subLayout.ResumeLayout(false);
			this.subButtonPanel.ResumeLayout(false);
			this.rootLayout.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
