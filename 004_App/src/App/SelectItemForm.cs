/*
 * A modal dialog lists the records that SettingRecord.LoadList returns for two page records and
 * lets the user pick one. The constructor copies each record's display name and Id2 into a
 * two-column DataTable, binds it to the grid and uses GridLayout to show only the name. OK or a
 * double-click parses the hidden ID of the selected row, loads a new SettingRecord by that ID into
 * SelectedEntry and closes the dialog. ShowSelection opens the dialog only when HasDuplicate is
 * true; otherwise it calls FindByKey directly, and it clears status.isMatched when neither path
 * yields a record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace App
{
	/// <summary>
	/// 選択した処方の顔料濃度比較
	/// </summary>
	internal class SelectItemForm : Form
	{
		/// <summary>
		/// 返却用プロパティ / ユーザが選択した処方
		/// </summary>
		internal SettingRecord SelectedEntry;
		private System.ComponentModel.IContainer components;
		private DataGridView gridList;
		private Button buttonOk;
		private Button buttonCancel;
		private Label labelMessage;

		/// <summary>
		/// 選択した処方の顔料濃度比較
		/// </summary>
		internal SelectItemForm(PageRecord4 mainBonmokuhin, PageRecord5 tuyoDataList)
		{
			InitializeComponent();
			this.Text = Localizer.LookupTranslation("本床品の顔料濃度比較", false);
			buttonOk.Text = Localizer.LookupTranslation("選択して閉じる", false);
			buttonCancel.Text = StringHelper.CapitalizeFirstLetter(Localizer.LookupTranslation("キャンセル", false));
			labelMessage.Text = Localizer.LookupTranslation("データベースに含有し、現在入力中の顔料を持つ処方一覧", false);

			List<SettingRecord> list = SettingRecord.LoadList(mainBonmokuhin, tuyoDataList);
			DataTable dt = new DataTable();
			DataColumn dc1 = dt.Columns.Add("処方名");
			// ID holds Id2 in a hidden column so the OK handler can reload the chosen record.
			DataColumn dc3 = dt.Columns.Add("ID");
			foreach (SettingRecord kek in list)
			{
				DataRow dr = dt.NewRow();
				if (!string.IsNullOrEmpty(kek.Suffix))
				{
					dr["処方名"] = DateHelper.NormalizeDateString(kek.Suffix);
				}
				else
				{
					dr["処方名"] = Localizer.LookupTranslation("未入力", false);
				}
				dr["ID"] = kek.Id2;
				dt.Rows.Add(dr);
			}
			gridList.DataSource = dt;
			GridLayout.ConfigureColumns(ref gridList);
		}

		/// <summary>
		/// 処方選択へその2
		/// </summary>
		internal static SettingRecord ShowSelection(PageRecord5 tuyoData, PageRecord4 mainBonmokuhin, ref DocumentStatusView status)
		{
			SettingRecord kek = null;
			if (SettingRecord.HasDuplicate(mainBonmokuhin))
			{
				SelectItemForm frm = new SelectItemForm(mainBonmokuhin, tuyoData);
				DialogResult result = frm.ShowDialog();
				// Cancel, or closing the window, leaves SelectedEntry null, which leads to the
				// null return below.
				if (frm.SelectedEntry != null)
				{
					kek = frm.SelectedEntry;
				}
			}
			else
			{
				kek = SettingRecord.FindByKey(mainBonmokuhin);
			}
			if (kek == null)
			{
				// Only this failure path writes status; when a record is found, isMatched is left
				// unchanged.
				status.isMatched = false;
				return null;
			}
			else
			{
				return kek;
			}
		}

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 選択して閉じる
		/// </summary>
		private void ButtonOk_Click(object sender = null, EventArgs e = null)
		{
			if (gridList.SelectedRows.Count == 0)
			{
				DialogResult n = MessageBox.Show(Localizer.LookupTranslation("処方を選択してください", false), Localizer.LookupTranslation("エラー", false), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			int id = -1;
			// If the ID does not parse, SelectedEntry stays unset and the dialog closes as if
			// cancelled.
			if (int.TryParse(gridList.SelectedRows[0].Cells["ID"].Value.ToString(), out id))
			{
				this.SelectedEntry = new SettingRecord((DataAccessBase)Program.PrimaryFlags);
				bool isSelect = this.SelectedEntry.LoadById(id);
			}

			this.Close();
		}

		/// <summary>
		/// 選択して閉じるその2
		/// </summary>
		private void GridList_DoubleClick(object sender, EventArgs e)
		{
			// Called without arguments, relying on the optional parameters of ButtonOk_Click.
			ButtonOk_Click();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// マジックメソッド
		/// </summary>
		private void InitializeComponent()
		{
			this.gridList = new System.Windows.Forms.DataGridView();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelMessage = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.gridList)).BeginInit();
			this.SuspendLayout();
			// 
			// gridList
			// 
			this.gridList.AllowUserToAddRows = false;
			this.gridList.AllowUserToDeleteRows = false;
			this.gridList.AllowUserToResizeColumns = false;
			this.gridList.AllowUserToResizeRows = false;
			this.gridList.BackgroundColor = System.Drawing.Color.White;
			this.gridList.ColumnHeadersHeight = 30;
			this.gridList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.gridList.Location = new System.Drawing.Point(12, 32);
			this.gridList.MultiSelect = false;
			this.gridList.Name = "選択リスト";
			this.gridList.ReadOnly = true;
			this.gridList.RowHeadersVisible = false;
			this.gridList.RowTemplate.Height = 30;
			this.gridList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridList.Size = new System.Drawing.Size(402, 236);
			this.gridList.TabIndex = 0;
			this.gridList.DoubleClick += new System.EventHandler(this.GridList_DoubleClick);
			// 
			// buttonOk
			// 
			this.buttonOk.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonOk.Location = new System.Drawing.Point(66, 279);
			this.buttonOk.Name = "OK";
			this.buttonOk.Size = new System.Drawing.Size(115, 37);
			this.buttonOk.TabIndex = 1;
			this.buttonOk.Text = "選択して閉じる";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.ButtonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonCancel.Location = new System.Drawing.Point(241, 279);
			this.buttonCancel.Name = "Cancel";
			this.buttonCancel.Size = new System.Drawing.Size(115, 37);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// labelMessage
			// 
			this.labelMessage.AutoSize = true;
			this.labelMessage.Location = new System.Drawing.Point(13, 7);
			this.labelMessage.Name = "label1";
			this.labelMessage.Size = new System.Drawing.Size(362, 16);
			this.labelMessage.TabIndex = 3;
			this.labelMessage.Text = "データベースに含有し、現在入力中の顔料を持つ処方一覧";
			// 
			// SelectItemForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(431, 326);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.gridList);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form2";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "選択した処方の顔料濃度比較";
			((System.ComponentModel.ISupportInitialize)(this.gridList)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
