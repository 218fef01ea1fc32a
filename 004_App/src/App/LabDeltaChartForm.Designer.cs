using System.Windows.Forms;


namespace App
{
	partial class LabDeltaChartForm
	{
		System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabDeltaChartForm));
			this.mainTableLayout = new System.Windows.Forms.TableLayoutPanel();
			this.rightSideButtonContainer = new System.Windows.Forms.Panel();
			this.srImage = new System.Windows.Forms.PictureBox();
			this.srImage2 = new System.Windows.Forms.PictureBox();
			this.label1f001 = new System.Windows.Forms.Label();
			this.RadioButton5 = new System.Windows.Forms.RadioButton();
			this.RadioButton30 = new System.Windows.Forms.RadioButton();
			this.RadioButton45 = new System.Windows.Forms.RadioButton();
			this.RadioButton75 = new System.Windows.Forms.RadioButton();
			this.RadioButton3 = new System.Windows.Forms.RadioButton();
			this.lightsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.srImage3 = new System.Windows.Forms.PictureBox();
			this.srImage4 = new System.Windows.Forms.PictureBox();
			this.tableContainer = new System.Windows.Forms.TableLayoutPanel();
			this.szPicX11 = new System.Windows.Forms.DataGridView();
			this.dataGridViewSetup1 = new System.Windows.Forms.DataGridView();
			this.mainContainer = new System.Windows.Forms.Panel();
			this.mainTableLayout.SuspendLayout();
			this.rightSideButtonContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.srImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.srImage2)).BeginInit();
			this.lightsTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.srImage3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.srImage4)).BeginInit();
			this.tableContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.szPicX11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSetup1)).BeginInit();
			this.mainContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainTableLayout
			// 
			this.mainTableLayout.BackColor = System.Drawing.Color.White;
			this.mainTableLayout.ColumnCount = 2;
			this.mainTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
			this.mainTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.mainTableLayout.Controls.Add(this.rightSideButtonContainer, 0, 0);
			this.mainTableLayout.Controls.Add(this.lightsTableLayoutPanel, 1, 0);
			this.mainTableLayout.Controls.Add(this.tableContainer, 1, 1);
			this.mainTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainTableLayout.Location = new System.Drawing.Point(0, 0);
			this.mainTableLayout.Name = "picDataManager";
			this.mainTableLayout.RowCount = 2;
			this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 144F));
			this.mainTableLayout.Size = new System.Drawing.Size(1090, 609);
			this.mainTableLayout.TabIndex = 1;
			// 
			// rightSideButtonContainer
			// 
			this.rightSideButtonContainer.BackColor = System.Drawing.Color.White;
			this.rightSideButtonContainer.Controls.Add(this.srImage);
			this.rightSideButtonContainer.Controls.Add(this.srImage2);
			this.rightSideButtonContainer.Controls.Add(this.label1f001);
			this.rightSideButtonContainer.Controls.Add(this.RadioButton5);
			this.rightSideButtonContainer.Controls.Add(this.RadioButton30);
			this.rightSideButtonContainer.Controls.Add(this.RadioButton45);
			this.rightSideButtonContainer.Controls.Add(this.RadioButton75);
			this.rightSideButtonContainer.Controls.Add(this.RadioButton3);
			this.rightSideButtonContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rightSideButtonContainer.Location = new System.Drawing.Point(0, 0);
			this.rightSideButtonContainer.Margin = new System.Windows.Forms.Padding(0);
			this.rightSideButtonContainer.Name = "leftSideButtonContainer";
			this.rightSideButtonContainer.Size = new System.Drawing.Size(125, 465);
			this.rightSideButtonContainer.TabIndex = 1;
			// 
			// srImage
			// 
			this.srImage.Location = new System.Drawing.Point(6, 425);
			this.srImage.Margin = new System.Windows.Forms.Padding(0);
			this.srImage.Name = "mixerImageViewer";
			this.srImage.Size = new System.Drawing.Size(113, 71);
			this.srImage.TabIndex = 7;
			this.srImage.TabStop = false;
			// 
			// srImage2
			// 
			this.srImage2.Location = new System.Drawing.Point(6, 344);
			this.srImage2.Margin = new System.Windows.Forms.Padding(0);
			this.srImage2.Name = "SIS2K-X1.png";
			this.srImage2.Size = new System.Drawing.Size(113, 71);
			this.srImage2.TabIndex = 6;
			this.srImage2.TabStop = false;
			// 
			// label1f001
			// 
			this.label1f001.AutoSize = true;
			this.label1f001.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.label1f001.Location = new System.Drawing.Point(36, 77);
			this.label1f001.Name = "ıbel1";
			this.label1f001.Size = new System.Drawing.Size(43, 14);
			this.label1f001.TabIndex = 5;
			this.label1f001.Text = "زاویه ها";
			// 
			// RadioButton5
			// 
			this.RadioButton5.AutoSize = true;
			this.RadioButton5.Location = new System.Drawing.Point(39, 130);
			this.RadioButton5.Name = "rdbtn5";
			this.RadioButton5.Size = new System.Drawing.Size(37, 17);
			this.RadioButton5.TabIndex = 4;
			this.RadioButton5.TabStop = true;
			this.RadioButton5.Text = "5\'";
			this.RadioButton5.UseVisualStyleBackColor = true;
			this.RadioButton5.CheckedChanged += new System.EventHandler(this.CompareSelected);
			// 
			// RadioButton30
			// 
			this.RadioButton30.AutoSize = true;
			this.RadioButton30.Location = new System.Drawing.Point(39, 153);
			this.RadioButton30.Name = "rdbtn30";
			this.RadioButton30.Size = new System.Drawing.Size(37, 17);
			this.RadioButton30.TabIndex = 3;
			this.RadioButton30.TabStop = true;
			this.RadioButton30.Text = "30\'";
			this.RadioButton30.UseVisualStyleBackColor = true;
			this.RadioButton30.CheckedChanged += new System.EventHandler(this.CompareSelected);
			// 
			// RadioButton45
			// 
			this.RadioButton45.AutoSize = true;
			this.RadioButton45.Location = new System.Drawing.Point(39, 176);
			this.RadioButton45.Name = "rdbtn45";
			this.RadioButton45.Size = new System.Drawing.Size(37, 17);
			this.RadioButton45.TabIndex = 2;
			this.RadioButton45.TabStop = true;
			this.RadioButton45.Text = "45\'";
			this.RadioButton45.UseVisualStyleBackColor = true;
			this.RadioButton45.CheckedChanged += new System.EventHandler(this.CompareSelected);
			// 
			// RadioButton75
			// 
			this.RadioButton75.AutoSize = true;
			this.RadioButton75.Location = new System.Drawing.Point(39, 199);
			this.RadioButton75.Name = "rdbtn75";
			this.RadioButton75.Size = new System.Drawing.Size(43, 17);
			this.RadioButton75.TabIndex = 1;
			this.RadioButton75.TabStop = true;
			this.RadioButton75.Text = "75\'";
			this.RadioButton75.UseVisualStyleBackColor = true;
			this.RadioButton75.CheckedChanged += new System.EventHandler(this.CompareSelected);
			// 
			// RadioButton3
			// 
			this.RadioButton3.AutoSize = true;
			this.RadioButton3.Location = new System.Drawing.Point(39, 107);
			this.RadioButton3.Name = "rdbtn3";
			this.RadioButton3.Size = new System.Drawing.Size(37, 17);
			this.RadioButton3.TabIndex = 0;
			this.RadioButton3.TabStop = true;
			this.RadioButton3.Text = "3\'";
			this.RadioButton3.UseVisualStyleBackColor = true;
			this.RadioButton3.CheckedChanged += new System.EventHandler(this.CompareSelected);
			// 
			// lightsTableLayoutPanel
			// 
			this.lightsTableLayoutPanel.ColumnCount = 2;
			this.lightsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.lightsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.lightsTableLayoutPanel.Controls.Add(this.srImage3, 0, 0);
			this.lightsTableLayoutPanel.Controls.Add(this.srImage4, 0, 0);
			this.lightsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lightsTableLayoutPanel.Location = new System.Drawing.Point(127, 2);
			this.lightsTableLayoutPanel.Margin = new System.Windows.Forms.Padding(2);
			this.lightsTableLayoutPanel.Name = "pdfConvertViewer";
			this.lightsTableLayoutPanel.RowCount = 1;
			this.lightsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.lightsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 461F));
			this.lightsTableLayoutPanel.Size = new System.Drawing.Size(961, 461);
			this.lightsTableLayoutPanel.TabIndex = 2;
			// 
			// srImage3
			// 
			this.srImage3.BackColor = System.Drawing.Color.White;
			this.srImage3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.srImage3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.srImage3.Image = ((System.Drawing.Image)(resources.GetObject("customImageViewer4.Image")));
			this.srImage3.Location = new System.Drawing.Point(480, 0);
			this.srImage3.Margin = new System.Windows.Forms.Padding(0);
			this.srImage3.MinimumSize = new System.Drawing.Size(0, 509);
			this.srImage3.Name = "fileImageViewer";
			this.srImage3.Size = new System.Drawing.Size(481, 509);
			this.srImage3.TabIndex = 1;
			this.srImage3.TabStop = false;
			// 
			// srImage4
			// 
			this.srImage4.BackColor = System.Drawing.Color.White;
			this.srImage4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.srImage4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.srImage4.Image = ((System.Drawing.Image)(resources.GetObject("customImageViewer3.Image")));
			this.srImage4.Location = new System.Drawing.Point(0, 0);
			this.srImage4.Margin = new System.Windows.Forms.Padding(0);
			this.srImage4.MinimumSize = new System.Drawing.Size(0, 509);
			this.srImage4.Name = "scanImageViewer";
			this.srImage4.Size = new System.Drawing.Size(480, 509);
			this.srImage4.TabIndex = 0;
			this.srImage4.TabStop = false;
			// 
			// tableContainer
			// 
			this.tableContainer.ColumnCount = 2;
			this.tableContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableContainer.Controls.Add(this.szPicX11, 1, 0);
			this.tableContainer.Controls.Add(this.dataGridViewSetup1, 0, 0);
			this.tableContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableContainer.Location = new System.Drawing.Point(125, 465);
			this.tableContainer.Margin = new System.Windows.Forms.Padding(0);
			this.tableContainer.Name = "tab2table";
			this.tableContainer.RowCount = 1;
			this.tableContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 144F));
			this.tableContainer.Size = new System.Drawing.Size(965, 144);
			this.tableContainer.TabIndex = 3;
			// 
			// szPicX11
			// 
			this.szPicX11.AllowUserToAddRows = false;
			this.szPicX11.AllowUserToDeleteRows = false;
			this.szPicX11.AllowUserToOrderColumns = true;
			this.szPicX11.AllowUserToResizeRows = false;
			this.szPicX11.BackgroundColor = System.Drawing.Color.White;
			this.szPicX11.ColumnHeadersHeight = 30;
			this.szPicX11.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.szPicX11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.szPicX11.Location = new System.Drawing.Point(485, 3);
			this.szPicX11.Name = "picee11";
			this.szPicX11.ReadOnly = true;
			this.szPicX11.RowHeadersVisible = false;
			this.szPicX11.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.szPicX11.Size = new System.Drawing.Size(477, 138);
			this.szPicX11.TabIndex = 8;
			// 
			// dataGridViewSetup1
			// 
			this.dataGridViewSetup1.AllowUserToAddRows = false;
			this.dataGridViewSetup1.AllowUserToDeleteRows = false;
			this.dataGridViewSetup1.AllowUserToOrderColumns = true;
			this.dataGridViewSetup1.AllowUserToResizeRows = false;
			this.dataGridViewSetup1.BackgroundColor = System.Drawing.Color.White;
			this.dataGridViewSetup1.ColumnHeadersHeight = 30;
			this.dataGridViewSetup1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewSetup1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewSetup1.Location = new System.Drawing.Point(3, 3);
			this.dataGridViewSetup1.Name = "picee1";
			this.dataGridViewSetup1.ReadOnly = true;
			this.dataGridViewSetup1.RowHeadersVisible = false;
			this.dataGridViewSetup1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewSetup1.Size = new System.Drawing.Size(476, 138);
			this.dataGridViewSetup1.TabIndex = 0;
			this.dataGridViewSetup1.Sorted += new System.EventHandler(this.dataGridViewSetup11_Sorted);
			// 
			// mainContainer
			// 
			this.mainContainer.AutoScroll = true;
			this.mainContainer.AutoScrollMinSize = new System.Drawing.Size(800, 600);
			this.mainContainer.Controls.Add(this.mainTableLayout);
			this.mainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainContainer.Location = new System.Drawing.Point(0, 0);
			this.mainContainer.Name = "data_layout";
			this.mainContainer.Size = new System.Drawing.Size(1090, 609);
			this.mainContainer.TabIndex = 2;
			// 
			// LabDeltaChartForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1090, 609);
			this.Controls.Add(this.mainContainer);
			this.Name = "Arbitrary_Mix_Preview";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Arbitrary_Mix_Preview";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LabDeltaChartForm_FormClosing);
			this.Load += new System.EventHandler(this.refreshTable1);
			this.mainTableLayout.ResumeLayout(false);
			this.rightSideButtonContainer.ResumeLayout(false);
			this.rightSideButtonContainer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.srImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.srImage2)).EndInit();
			this.lightsTableLayoutPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.srImage3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.srImage4)).EndInit();
			this.tableContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.szPicX11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSetup1)).EndInit();
			this.mainContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		internal System.Windows.Forms.TableLayoutPanel mainTableLayout;
		internal System.Windows.Forms.Panel rightSideButtonContainer;
		internal System.Windows.Forms.RadioButton RadioButton5;
		internal System.Windows.Forms.RadioButton RadioButton30;
		internal System.Windows.Forms.RadioButton RadioButton45;
		internal System.Windows.Forms.RadioButton RadioButton75;
		internal System.Windows.Forms.RadioButton RadioButton3;
		internal System.Windows.Forms.Label label1f001;
		internal System.Windows.Forms.PictureBox srImage;
		internal System.Windows.Forms.PictureBox srImage2;
		internal System.Windows.Forms.PictureBox srImage3;
		internal System.Windows.Forms.TableLayoutPanel tableContainer;
		internal System.Windows.Forms.DataGridView szPicX11;
		internal System.Windows.Forms.DataGridView dataGridViewSetup1;
		internal Panel mainContainer;
		internal System.Windows.Forms.TableLayoutPanel lightsTableLayoutPanel;
		internal System.Windows.Forms.PictureBox srImage4;
	}
}
