/*
 * Edits one record through twelve text boxes and manages a grid of related rows beside them. A
 * RecordModel built from the id passed in holds currentId, which every handler checks first. When
 * it is empty there is no record yet, so saving looks the values up instead of updating, and the
 * grid buttons refuse to act. The form's Load event and each save call LoadRecord, which copies
 * the stored row into the boxes and refreshes the grid. Add and edit go through a modal
 * RecordEditForm, delete goes through ScaleJob, and each then reloads the grid from model.session.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace App { internal class MainForm4 : Form {
/// <summary>
/// Created in the constructor before InitializeComponent, so the Load event and every handler find
/// it already set.
/// </summary>
private RecordModel model;
private System.ComponentModel.IContainer components = null;
private System.Windows.Forms.DataGridView grid;
private System.Windows.Forms.TextBox field10TextBox ;
private System.Windows.Forms.Label field10Label ;
private System.Windows.Forms.TextBox field5TextBox ;
private System.Windows.Forms.Label field5Label ;
private System.Windows.Forms.TextBox field1TextBox ;
private System.Windows.Forms.Label field1Label ;
private System.Windows.Forms.Button saveButton ;
private System.Windows.Forms.TextBox field11TextBox ;
private System.Windows.Forms.Label field11Label ;
private System.Windows.Forms.TextBox field6TextBox ;
private System.Windows.Forms.Label field6Label ;
private System.Windows.Forms.TextBox field12TextBox ;
private System.Windows.Forms.Label field12Label ;
private System.Windows.Forms.TextBox field2TextBox ;
private System.Windows.Forms.Label field2Label ;
private System.Windows.Forms.TextBox field3TextBox ;
private System.Windows.Forms.Label field3Label ;
private System.Windows.Forms.TextBox field4TextBox ;
private System.Windows.Forms.Label field4Label ;
private System.Windows.Forms.TextBox field7TextBox ;
private System.Windows.Forms.Label field7Label ;
private System.Windows.Forms.TextBox field8TextBox ;
private System.Windows.Forms.Label field8Label ;
private System.Windows.Forms.TextBox field9TextBox ;
private System.Windows.Forms.Label field9Label ;
private System.Windows.Forms.Label gridLabel ;
private System.Windows.Forms.Button addButton ;
private System.Windows.Forms.Button deleteButton ;
private System.Windows.Forms.Button editButton ;
/// <summary>
/// An empty id, the default, opens the form with no current record, which blocks the add, edit and
/// delete buttons until a save sets one.
/// </summary>
internal MainForm4(string id = "")
{
model = new RecordModel(id);
InitializeComponent();
// Images and captions are assigned after InitializeComponent, replacing the Text values set there.
saveButton.Image = (Image)AppState.GetCachedImage(StringTable.Resolve(31131));
deleteButton.Image = (Image)AppState.GetCachedImage(StringTable.Resolve(31146));
editButton.Image = (Image)AppState.GetCachedImage(StringTable.Resolve(31165));
addButton.Image = (Image)AppState.GetCachedImage(StringTable.Resolve(31180));
 field1Label.Text =Localizer.LookupTranslation(StringTable.Resolve(2140), false);
 field2Label.Text =Localizer.LookupTranslation(StringTable.Resolve(31193), false);
 field3Label.Text =Localizer.LookupTranslation(StringTable.Resolve(29973), false);
 field4Label.Text =Localizer.LookupTranslation(StringTable.Resolve(29962), false);
 field5Label.Text =Localizer.LookupTranslation(StringTable.Resolve(3894), false);
 field6Label.Text =Localizer.LookupTranslation(StringTable.Resolve(29893), false);
 field7Label.Text =Localizer.LookupTranslation(StringTable.Resolve(2905), false);
 field8Label.Text =Localizer.LookupTranslation(StringTable.Resolve(29938), false);
 field9Label.Text =Localizer.LookupTranslation(StringTable.Resolve(30016), false);
 // The field10 and field11 labels share one translated text and differ only by the untranslated
 // suffix appended to it.
 field10Label.Text =Localizer.LookupTranslation(StringTable.Resolve(31202), false)+StringTable.Resolve(31217);
 field11Label.Text =Localizer.LookupTranslation(StringTable.Resolve(31202), false)+StringTable.Resolve(31222);
 field12Label.Text =Localizer.LookupTranslation(StringTable.Resolve(31227), false);
 gridLabel.Text =Localizer.LookupTranslation(StringTable.Resolve(31256), false);
this.Text = Localizer.LookupTranslation(StringTable.Resolve(31265), false);
}
private void SaveButton_Click(object sender=null,EventArgs e=null)
{
if (model.currentId!="")
{
// The arguments do not follow the box numbering. UpdateRecord and LookupId below take the same
// sequence, so a new field must go at the same position in both calls.
model.UpdateRecord(model.currentId,field1TextBox.Text,field5TextBox.Text,field10TextBox.Text,field11TextBox.Text,field2TextBox.Text,field3TextBox.Text,field8TextBox.Text,field7TextBox.Text,field9TextBox.Text,field6TextBox.Text,field12TextBox.Text,field4TextBox.Text);
} else
{
string newId = model.LookupId(field1TextBox.Text,field5TextBox.Text,field10TextBox.Text,field11TextBox.Text,field2TextBox.Text,field3TextBox.Text,field8TextBox.Text,field7TextBox.Text,field9TextBox.Text,field6TextBox.Text,field12TextBox.Text,field4TextBox.Text);
}
// Reloading reads the stored values back into the boxes; for a new record LookupId has set
// currentId.
LoadRecord(null,null);
// The message box is shown after the reload whether or not LoadRecord found a row.
DialogResult result=MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(29777), false),Localizer.LookupTranslation(StringTable.Resolve(29834), false) );
}
private void LoadRecord(object sender=null,EventArgs e=null)
{
// With no current id nothing is loaded and the grid is not filled.
if (model.currentId !="" )
{
// A null row, meaning the id was not found, leaves the boxes and the grid as they were, because
// RefreshGrid runs only inside this branch.
DataRow row = model.FindRecord(model.currentId);
if (row !=null)
{
field1TextBox.Text = row[StringTable.Resolve(2140)].ToString();
field6TextBox.Text = row[StringTable.Resolve(29893)].ToString();
field10TextBox.Text = row[StringTable.Resolve(29904)].ToString();
field11TextBox.Text = row[StringTable.Resolve(29921)].ToString();
field8TextBox.Text = row[StringTable.Resolve(29938)].ToString();
field5TextBox.Text = row[StringTable.Resolve(3894)].ToString();
field7TextBox.Text = row[StringTable.Resolve(29947)].ToString();
field4TextBox.Text = row[StringTable.Resolve(29962)].ToString();
field3TextBox.Text = row[StringTable.Resolve(29973)].ToString();
field2TextBox.Text = row[StringTable.Resolve(29980)].ToString();
field12TextBox.Text = row[StringTable.Resolve(30005)].ToString();
field9TextBox.Text = row[StringTable.Resolve(30016)].ToString();
RefreshGrid();
}
}
}
private void RefreshGrid()
{
// Columns are configured after the data source is bound, so ConfigureColumns acts on the columns
// generated from the newly loaded table.
grid.DataSource = model.session.LoadTable();
SummaryGridConfigurator.ConfigureColumns(ref grid);
}
private void AddButton_Click(object sender,EventArgs e)
{
if (model.currentId=="" )
{
MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(30027), false));
return;
}
// An empty second argument opens the editor with no row chosen. ShowDialog blocks until the editor
// closes, so the refresh that follows sees its changes.
RecordEditForm editForm = new RecordEditForm(model.currentId,"");
editForm.ShowDialog();
RefreshGrid();
}
private void EditButton_Click(object sender=null,EventArgs e=null)
{
if (model.currentId=="" )
{
DialogResult result= MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(30027), false));
return;
}
if (grid.SelectedRows.Count<=0)
{
DialogResult result=MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(30152), false));
return;
}
// MultiSelect is off and rows are selected whole, so SelectedRows[0] is the one selected row, and
// its key cell identifies the row to edit.
RecordEditForm editForm = new RecordEditForm(model.currentId,grid.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString());
editForm.ShowDialog();
RefreshGrid();
}
private void DeleteButton_Click(object sender,EventArgs e)
{
if (model.currentId =="" )
{
DialogResult result=MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(30027), false));
return;
}
if (grid.SelectedRows.Count<=0)
{
DialogResult result=MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17475), false));
return;
}
// A row that ScaleJob reports by this key is refused with an error before the Yes/No confirmation
// is asked.
if (ScaleJob.ExistsByPosition(grid.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString() ))
{
DialogResult result=MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(30189), false),Localizer.LookupTranslation(StringTable.Resolve(30270), false),MessageBoxButtons.OK,MessageBoxIcon.Error );
return;
}
if (MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(30281), false),Localizer.LookupTranslation(StringTable.Resolve(17055), false),MessageBoxButtons.YesNo)==DialogResult.No )
{
return;
}
ScaleJob.DeleteByPosition(grid.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString());
RefreshGrid();
}
private void TextBox_KeyDown(object sender,KeyEventArgs e)
{
// Enter in any of the twelve boxes saves, since every box's KeyDown is wired to this handler.
if (  e.KeyCode ==Keys.Return   )
{
  SaveButton_Click(null,null);
 // Suppressing the key press keeps the Enter from being passed on to the box once the save has
 // run.
 e.SuppressKeyPress =true;
}
}
private void Grid_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
{
}
private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
{
  // A double-click on any cell acts like the edit button, including its checks for a current id
  // and a selected row.
  EditButton_Click(null,null);

}
protected override void Dispose(bool disposing)
{
if (disposing)
{
if (components != null)
{
components.Dispose();
}
}
base.Dispose(disposing);
}
/// <summary>
/// Labels sit at x 17, boxes at x 125 and the grid on the right. The boxes' TabIndex runs from 1 to
/// 12 in field order, which is also top to bottom on screen. Field6 and its label are hidden, yet
/// LoadRecord still fills that box and a save still sends its text. Load is wired to LoadRecord, so
/// the stored values appear once the form opens.
/// </summary>
private void InitializeComponent()
{
grid = new System.Windows.Forms.DataGridView();
 field10TextBox = new System.Windows.Forms.TextBox();
 field10Label = new System.Windows.Forms.Label();
 field5TextBox = new System.Windows.Forms.TextBox();
 field5Label = new System.Windows.Forms.Label();
 field1TextBox = new System.Windows.Forms.TextBox();
 field1Label = new System.Windows.Forms.Label();
 saveButton = new System.Windows.Forms.Button();
 field11TextBox = new System.Windows.Forms.TextBox();
 field11Label = new System.Windows.Forms.Label();
 field6TextBox = new System.Windows.Forms.TextBox();
 field6Label = new System.Windows.Forms.Label();
 field12TextBox = new System.Windows.Forms.TextBox();
 field12Label = new System.Windows.Forms.Label();
 field2TextBox = new System.Windows.Forms.TextBox();
 field2Label = new System.Windows.Forms.Label();
 field3TextBox = new System.Windows.Forms.TextBox();
 field3Label = new System.Windows.Forms.Label();
 field4TextBox = new System.Windows.Forms.TextBox();
 field4Label = new System.Windows.Forms.Label();
 field7TextBox = new System.Windows.Forms.TextBox();
 field7Label = new System.Windows.Forms.Label();
 field8TextBox = new System.Windows.Forms.TextBox();
 field8Label = new System.Windows.Forms.Label();
 field9TextBox = new System.Windows.Forms.TextBox();
 field9Label = new System.Windows.Forms.Label();
 gridLabel = new System.Windows.Forms.Label();
 addButton = new System.Windows.Forms.Button();
 deleteButton = new System.Windows.Forms.Button();
 editButton = new System.Windows.Forms.Button();
((System.ComponentModel.ISupportInitialize)(grid)).BeginInit();
this.SuspendLayout();
grid.AllowUserToAddRows = false;
grid.AllowUserToDeleteRows = false ;
grid.AllowUserToResizeRows = false ;
grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
grid.BackgroundColor = System.Drawing.Color.White;
grid.ColumnHeadersHeight = 30;
grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
grid.Location = new System.Drawing.Point(392, 49);
grid.MultiSelect = false;
grid.Name = StringTable.Resolve(30324);
grid.RowHeadersVisible = false;
grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
grid.Size = new System.Drawing.Size(499, 329);
grid.TabIndex = 56;
grid.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(Grid_CellContentDoubleClick);
grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(Grid_CellDoubleClick);
 field10TextBox.Location = new System.Drawing.Point(125, 343);
 field10TextBox.MaxLength = 400;
 field10TextBox.Name = StringTable.Resolve(30339);
 field10TextBox.Size = new System.Drawing.Size(216, 22);
 field10TextBox.TabIndex = 10;
 field10TextBox.KeyDown +=new System.Windows.Forms.KeyEventHandler(TextBox_KeyDown);
 field10Label.AutoSize = true;
 field10Label.Location = new System.Drawing.Point(17, 346);
 field10Label.Name = StringTable.Resolve(30366);
 field10Label.Size = new System.Drawing.Size(61, 14);
 field10Label.TabIndex = 49;
 field10Label.Text = StringTable.Resolve(30393);
 field5TextBox.Location = new System.Drawing.Point(125, 162);
 field5TextBox.MaxLength = 250;
 field5TextBox.Name = StringTable.Resolve(30412);
 field5TextBox.Size = new System.Drawing.Size(216, 22);
 field5TextBox.TabIndex = 5;
 field5TextBox.KeyDown +=new System.Windows.Forms.KeyEventHandler(TextBox_KeyDown);
 field5Label.AutoSize = true;
 field5Label.Location = new System.Drawing.Point(17, 166);
 field5Label.Name = StringTable.Resolve(30435);
 field5Label.Size = new System.Drawing.Size(57, 14);
 field5Label.TabIndex = 47;
 field5Label.Text = StringTable.Resolve(30458);
 field1TextBox.Location = new System.Drawing.Point(125, 21);
 field1TextBox.MaxLength = 400;
 field1TextBox.Name = StringTable.Resolve(30473);
 field1TextBox.Size = new System.Drawing.Size(216, 22);
 field1TextBox.TabIndex = 1;
 field1TextBox.KeyDown +=new System.Windows.Forms.KeyEventHandler(TextBox_KeyDown);
 field1Label.AutoSize = true;
 field1Label.Location = new System.Drawing.Point(17, 24);
 field1Label.Name = StringTable.Resolve(30490);
 field1Label.Size = new System.Drawing.Size(38, 14);
 field1Label.TabIndex = 45;
 field1Label.Text = StringTable.Resolve(30507);
 saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
 saveButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
 saveButton.Location = new System.Drawing.Point(392, 386);
 saveButton.Name = StringTable.Resolve(30516);
 saveButton.Size = new System.Drawing.Size(70, 70);
 saveButton.TabIndex = 44;
 saveButton.UseVisualStyleBackColor = true;
 saveButton.Click += new System.EventHandler(SaveButton_Click);
 field11TextBox.Location = new System.Drawing.Point(125, 371);
 field11TextBox.MaxLength = 400;
 field11TextBox.Name = StringTable.Resolve(30533);
 field11TextBox.Size = new System.Drawing.Size(216, 22);
 field11TextBox.TabIndex = 11;
 field11TextBox.KeyDown +=new System.Windows.Forms.KeyEventHandler(TextBox_KeyDown);
 field11Label.AutoSize = true;
 field11Label.Location = new System.Drawing.Point(17, 374);
 field11Label.Name = StringTable.Resolve(30560);
 field11Label.Size = new System.Drawing.Size(61, 14);
 field11Label.TabIndex = 58;
 field11Label.Text = StringTable.Resolve(30587);
 field6TextBox.Location = new System.Drawing.Point(125, 190);
 field6TextBox.MaxLength = 250;
 field6TextBox.Name = StringTable.Resolve(30606);
 field6TextBox.Size = new System.Drawing.Size(216, 22);
 field6TextBox.TabIndex = 6;
 field6TextBox.Visible = false;
 field6TextBox.KeyDown +=new System.Windows.Forms.KeyEventHandler(TextBox_KeyDown);
 field6Label.AutoSize = true;
 field6Label.Location = new System.Drawing.Point(17, 194);
 field6Label.Name = StringTable.Resolve(30625);
 field6Label.Size = new System.Drawing.Size(44, 14);
 field6Label.TabIndex = 60;
 field6Label.Text = StringTable.Resolve(30644);
 field6Label.Visible = false;
 field12TextBox.Location = new System.Drawing.Point(125, 399);
 field12TextBox.MaxLength = 40;
 field12TextBox.Name = StringTable.Resolve(30655);
 field12TextBox.Size = new System.Drawing.Size(216, 22);
 field12TextBox.TabIndex = 12;
 field12TextBox.KeyDown +=new System.Windows.Forms.KeyEventHandler(TextBox_KeyDown);
 field12Label.AutoSize = true;
 field12Label.Location = new System.Drawing.Point(17, 403);
 field12Label.Name = StringTable.Resolve(30674);
 field12Label.Size = new System.Drawing.Size(47, 14);
 field12Label.TabIndex = 62;
 field12Label.Text = StringTable.Resolve(30693);
 field2TextBox.Location = new System.Drawing.Point(125, 49);
 field2TextBox.MaxLength = 99;
 field2TextBox.Name = StringTable.Resolve(30706);
 field2TextBox.Size = new System.Drawing.Size(216, 22);
 field2TextBox.TabIndex = 2;
 field2TextBox.KeyDown +=new System.Windows.Forms.KeyEventHandler(TextBox_KeyDown);
 field2Label.AutoSize = true;
 field2Label.Location = new System.Drawing.Point(17, 53);
 field2Label.Name = StringTable.Resolve(30739);
 field2Label.Size = new System.Drawing.Size(28, 14);
 field2Label.TabIndex = 64;
 field2Label.Text = StringTable.Resolve(30772);
 field3TextBox.Location = new System.Drawing.Point(125, 77);
 field3TextBox.MaxLength = 99;
 field3TextBox.Name = StringTable.Resolve(30781);
 field3TextBox.Size = new System.Drawing.Size(216, 22);
 field3TextBox.TabIndex = 3;
 field3TextBox.KeyDown +=new System.Windows.Forms.KeyEventHandler(TextBox_KeyDown);
 field3Label.AutoSize = true;
 field3Label.Location = new System.Drawing.Point(17, 81);
 field3Label.Name = StringTable.Resolve(30796);
 field3Label.Size = new System.Drawing.Size(25, 14);
 field3Label.TabIndex = 66;
 field3Label.Text = StringTable.Resolve(30811);
 field4TextBox.Location = new System.Drawing.Point(125, 105);
 field4TextBox.MaxLength = 99;
 field4TextBox.Name = StringTable.Resolve(30818);
 field4TextBox.Size = new System.Drawing.Size(216, 22);
 field4TextBox.TabIndex = 4;
 field4TextBox.KeyDown +=new System.Windows.Forms.KeyEventHandler(TextBox_KeyDown);
 field4Label.AutoSize = true;
 field4Label.Location = new System.Drawing.Point(17, 109);
 field4Label.Name = StringTable.Resolve(30837);
 field4Label.Size = new System.Drawing.Size(34, 14);
 field4Label.TabIndex = 68;
 field4Label.Text = StringTable.Resolve(30856);
 field7TextBox.Location = new System.Drawing.Point(125, 249);
 field7TextBox.MaxLength = 99;
 field7TextBox.Name = StringTable.Resolve(30867);
 field7TextBox.Size = new System.Drawing.Size(216, 22);
 field7TextBox.TabIndex = 7;
 field7TextBox.KeyDown +=new System.Windows.Forms.KeyEventHandler(TextBox_KeyDown);
 field7Label.AutoSize = true;
 field7Label.Location = new System.Drawing.Point(17, 252);
 field7Label.Name = StringTable.Resolve(2551);
 field7Label.Size = new System.Drawing.Size(50, 14);
 field7Label.TabIndex = 70;
 field7Label.Text = StringTable.Resolve(30890);
 field8TextBox.Location = new System.Drawing.Point(125, 277);
 field8TextBox.MaxLength = 99;
 field8TextBox.Name = StringTable.Resolve(30905);
 field8TextBox.Size = new System.Drawing.Size(216, 22);
 field8TextBox.TabIndex = 8;
 field8TextBox.KeyDown +=new System.Windows.Forms.KeyEventHandler(TextBox_KeyDown);
 field8Label.AutoSize = true;
 field8Label.Location = new System.Drawing.Point(17, 280);
 field8Label.Name = StringTable.Resolve(30922);
 field8Label.Size = new System.Drawing.Size(27, 14);
 field8Label.TabIndex = 72;
 field8Label.Text = StringTable.Resolve(30939);
 field9TextBox.Location = new System.Drawing.Point(125, 305);
 field9TextBox.MaxLength = 99;
 field9TextBox.Name = StringTable.Resolve(30948);
 field9TextBox.Size = new System.Drawing.Size(216, 22);
 field9TextBox.TabIndex = 9;
 field9TextBox.KeyDown +=new System.Windows.Forms.KeyEventHandler(TextBox_KeyDown);
 field9Label.AutoSize = true;
 field9Label.Location = new System.Drawing.Point(17, 308);
 field9Label.Name = StringTable.Resolve(30967);
 field9Label.Size = new System.Drawing.Size(37, 14);
 field9Label.TabIndex = 74;
 field9Label.Text = StringTable.Resolve(30986);
 gridLabel.AutoSize = true;
 gridLabel.Location = new System.Drawing.Point(389, 21);
 gridLabel.Name = StringTable.Resolve(30997);
 gridLabel.Size = new System.Drawing.Size(29, 14);
 gridLabel.TabIndex = 76;
 gridLabel.Text = StringTable.Resolve(31014);
 addButton.Cursor = System.Windows.Forms.Cursors.Hand;
 addButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
 addButton.Location = new System.Drawing.Point(669, 384);
 addButton.Name = StringTable.Resolve(31023);
 addButton.Size = new System.Drawing.Size(70, 70);
 addButton.TabIndex = 79;
 addButton.UseVisualStyleBackColor = true;
 addButton.Click += new System.EventHandler(AddButton_Click);
 deleteButton.Cursor = System.Windows.Forms.Cursors.Hand;
 deleteButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
 deleteButton.Location = new System.Drawing.Point(821, 384);
 deleteButton.Name = StringTable.Resolve(31046);
 deleteButton.Size = new System.Drawing.Size(70, 70);
 deleteButton.TabIndex = 78;
 deleteButton.UseVisualStyleBackColor = true;
  deleteButton.Click += new System.EventHandler(DeleteButton_Click);
 editButton.Cursor = System.Windows.Forms.Cursors.Hand;
 editButton.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
 editButton.Location = new System.Drawing.Point(745, 385);
 editButton.Name = StringTable.Resolve(31075);
 editButton.Size = new System.Drawing.Size(70, 70);
 editButton.TabIndex = 77;
 editButton.UseVisualStyleBackColor = true;
  editButton.Click += new System.EventHandler(EditButton_Click);
this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.BackColor = System.Drawing.Color.White;
this.ClientSize = new System.Drawing.Size(903, 468);
this.Controls.Add( addButton);
this.Controls.Add( deleteButton );
this.Controls.Add( editButton );
this.Controls.Add( gridLabel );
this.Controls.Add( field9TextBox );
this.Controls.Add( field9Label );
this.Controls.Add( field8TextBox );
this.Controls.Add( field8Label );
this.Controls.Add( field7TextBox );
this.Controls.Add( field7Label );
this.Controls.Add( field4TextBox );
this.Controls.Add( field4Label );
this.Controls.Add( field3TextBox );
this.Controls.Add( field3Label );
this.Controls.Add( field2TextBox );
this.Controls.Add( field2Label );
this.Controls.Add( field12TextBox );
this.Controls.Add( field12Label );
this.Controls.Add( field6TextBox );
this.Controls.Add( field6Label );
this.Controls.Add( field11TextBox );
this.Controls.Add( field11Label );
this.Controls.Add( grid );
this.Controls.Add( field10TextBox );
this.Controls.Add( field10Label );
this.Controls.Add( field5TextBox );
this.Controls.Add( field5Label );
this.Controls.Add( field1TextBox );
this.Controls.Add( field1Label );
this.Controls.Add( saveButton );
this.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
this.MaximizeBox = false;
this.MinimizeBox = false;
this.Name = StringTable.Resolve(31100);
this.ShowIcon = false;
this.ShowInTaskbar = false;
this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
this.Text = StringTable.Resolve(31100);
this.Load +=new System.EventHandler(LoadRecord);
((System.ComponentModel.ISupportInitialize)(grid)).EndInit();
this.ResumeLayout(false);
this.PerformLayout();
}
}
}
