namespace RallaFen.View.Spectro.ColourMeasurement
{
    partial class ColourMeasurementEditor
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.txtSalesCode = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtBrand = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtVendorColor = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtColourCode = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtArticleCode = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.checkedVariants = new System.Windows.Forms.CheckedListBox();
            this.label19 = new System.Windows.Forms.Label();
            this.checkedDyePositions = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.txtBuyer = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtSeason = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.remark_match_radioBtn = new System.Windows.Forms.RadioButton();
            this.remark_match_remake_radioBtn = new System.Windows.Forms.RadioButton();
            this.label27 = new System.Windows.Forms.Label();
            this.remark_approval_satus_tick_radioBtn = new System.Windows.Forms.RadioButton();
            this.remark_approval_satus_exact_match_radioBtn = new System.Windows.Forms.RadioButton();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.pickerTRFReceivedDate = new System.Windows.Forms.DateTimePicker();
            this.remark_approval_standard_date_picker = new System.Windows.Forms.DateTimePicker();
            this.remark_approvalnotok_radioBtn = new System.Windows.Forms.RadioButton();
            this.remark_approvalok_radioBtn = new System.Windows.Forms.RadioButton();
            this.label32 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btnAddVariant = new System.Windows.Forms.Button();
            this.btnEditVariant = new System.Windows.Forms.Button();
            this.btnDeleteVariant = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label31 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.remark_remake_reason_txt = new System.Windows.Forms.TextBox();
            this.label19a = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.remarks_txt = new System.Windows.Forms.TextBox();
            this.scheduled_date_label = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider2 = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider3 = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider4 = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider5 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider5)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(51, 35);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "單別";
            // 
            // txtCustomer
            // 
            this.txtCustomer.Location = new System.Drawing.Point(238, 35);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.Size = new System.Drawing.Size(285, 24);
            this.txtCustomer.TabIndex = 1;
            // 
            // txtSalesCode
            // 
            this.txtSalesCode.Location = new System.Drawing.Point(238, 126);
            this.txtSalesCode.Name = "txtSalesCode";
            this.txtSalesCode.Size = new System.Drawing.Size(285, 24);
            this.txtSalesCode.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Verdana", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(51, 129);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 17);
            this.label11.TabIndex = 2;
            this.label11.Text = "訂單號數";
            // 
            // txtBrand
            // 
            this.txtBrand.Location = new System.Drawing.Point(238, 167);
            this.txtBrand.Name = "txtBrand";
            this.txtBrand.Size = new System.Drawing.Size(285, 24);
            this.txtBrand.TabIndex = 4;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Verdana", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(51, 170);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(92, 17);
            this.label12.TabIndex = 4;
            this.label12.Text = "品牌/製造廠";
            // 
            // txtVendorColor
            // 
            this.txtVendorColor.Location = new System.Drawing.Point(238, 262);
            this.txtVendorColor.Name = "txtVendorColor";
            this.txtVendorColor.Size = new System.Drawing.Size(285, 24);
            this.txtVendorColor.TabIndex = 6;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Verdana", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(51, 265);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(120, 17);
            this.label13.TabIndex = 6;
            this.label13.Text = "廠商色號/顏色";
            // 
            // txtColourCode
            // 
            this.txtColourCode.Location = new System.Drawing.Point(238, 310);
            this.txtColourCode.Name = "txtColourCode";
            this.txtColourCode.Size = new System.Drawing.Size(285, 24);
            this.txtColourCode.TabIndex = 7;
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("Verdana", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(51, 313);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(180, 17);
            this.label14.TabIndex = 10;
            this.label14.Text = "規定顏色及方法";
            // 
            // txtArticleCode
            // 
            this.txtArticleCode.Location = new System.Drawing.Point(238, 212);
            this.txtArticleCode.Name = "txtArticleCode";
            this.txtArticleCode.Size = new System.Drawing.Size(285, 24);
            this.txtArticleCode.TabIndex = 5;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Verdana", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(51, 215);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(40, 17);
            this.label15.TabIndex = 12;
            this.label15.Text = "製號";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Verdana", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(51, 346);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(55, 17);
            this.label16.TabIndex = 14;
            this.label16.Text = "試驗項目";
            // 
            // checkedVariants
            // 
            this.checkedVariants.FormattingEnabled = true;
            this.checkedVariants.Items.AddRange(new object[] {
            "全部變因",
            "金屬籠環變因",
            "染整廠變因"});
            this.checkedVariants.Location = new System.Drawing.Point(54, 383);
            this.checkedVariants.Name = "checkedVariants";
            this.checkedVariants.Size = new System.Drawing.Size(177, 80);
            this.checkedVariants.TabIndex = 8;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(264, 346);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(264, 50);
            this.label19.TabIndex = 16;
            this.label19.Text = "染料添加方式 (請至少選擇一項)";
            // 
            // checkedDyePositions
            // 
            this.checkedDyePositions.FormattingEnabled = true;
            this.checkedDyePositions.Items.AddRange(new object[] {
            "原液",
            "一席",
            "二席",
            "三席",
            "四席",
            "五席"});
            this.checkedDyePositions.Location = new System.Drawing.Point(267, 383);
            this.checkedDyePositions.MultiColumn = true;
            this.checkedDyePositions.Name = "checkedDyePositions";
            this.checkedDyePositions.Size = new System.Drawing.Size(256, 80);
            this.checkedDyePositions.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(51, 484);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 17);
            this.label2.TabIndex = 18;
            this.label2.Text = "染色方式";
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.ForeColor = System.Drawing.Color.Red;
            this.checkBox3.Location = new System.Drawing.Point(136, 484);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(51, 21);
            this.checkBox3.TabIndex = 10;
            this.checkBox3.Text = "上染";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.ForeColor = System.Drawing.Color.Red;
            this.checkBox2.Location = new System.Drawing.Point(214, 484);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(67, 21);
            this.checkBox2.TabIndex = 11;
            this.checkBox2.Text = "轉纖維";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(136, 511);
            this.checkBox1.MaximumSize = new System.Drawing.Size(185, 55);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(165, 50);
            this.checkBox1.TabIndex = 12;
            this.checkBox1.Text = "二次調色(異常色號/調色次數數及批次)";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // txtBuyer
            // 
            this.txtBuyer.Location = new System.Drawing.Point(307, 524);
            this.txtBuyer.Name = "txtBuyer";
            this.txtBuyer.Size = new System.Drawing.Size(216, 24);
            this.txtBuyer.TabIndex = 13;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = System.Drawing.Color.Red;
            this.label22.Location = new System.Drawing.Point(133, 560);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(192, 14);
            this.label22.TabIndex = 23;
            this.label22.Text = "照相比對,調色失去參考依據";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(544, 35);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(146, 17);
            this.label23.TabIndex = 24;
            this.label23.Text = "客戶訂單號";
            // 
            // txtSeason
            // 
            this.txtSeason.Location = new System.Drawing.Point(707, 35);
            this.txtSeason.Multiline = true;
            this.txtSeason.Name = "txtSeason";
            this.txtSeason.Size = new System.Drawing.Size(309, 70);
            this.txtSeason.TabIndex = 14;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(544, 129);
            this.label24.MaximumSize = new System.Drawing.Size(310, 50);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(292, 17);
            this.label24.TabIndex = 26;
            this.label24.Text = "染料提供單位(若確認單位非本廠則染料標準不可相比)";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(547, 198);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(469, 98);
            this.dataGridView1.TabIndex = 18;
            this.dataGridView1.TabStop = false;
            // 
            // remark_match_radioBtn
            // 
            this.remark_match_radioBtn.AutoSize = true;
            this.remark_match_radioBtn.Location = new System.Drawing.Point(150, 6);
            this.remark_match_radioBtn.Name = "remark_match_radioBtn";
            this.remark_match_radioBtn.Size = new System.Drawing.Size(50, 21);
            this.remark_match_radioBtn.TabIndex = 20;
            this.remark_match_radioBtn.TabStop = true;
            this.remark_match_radioBtn.Text = "關樣";
            this.remark_match_radioBtn.UseVisualStyleBackColor = true;
            // 
            // remark_match_remake_radioBtn
            // 
            this.remark_match_remake_radioBtn.AutoSize = true;
            this.remark_match_remake_radioBtn.Location = new System.Drawing.Point(223, 6);
            this.remark_match_remake_radioBtn.Name = "remark_match_remake_radioBtn";
            this.remark_match_remake_radioBtn.Size = new System.Drawing.Size(45, 21);
            this.remark_match_remake_radioBtn.TabIndex = 21;
            this.remark_match_remake_radioBtn.TabStop = true;
            this.remark_match_remake_radioBtn.Text = "重製";
            this.remark_match_remake_radioBtn.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(-3, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(65, 17);
            this.label27.TabIndex = 30;
            this.label27.Text = "備註關重製";
            // 
            // remark_approval_satus_tick_radioBtn
            // 
            this.remark_approval_satus_tick_radioBtn.AutoSize = true;
            this.remark_approval_satus_tick_radioBtn.Location = new System.Drawing.Point(0, 26);
            this.remark_approval_satus_tick_radioBtn.Name = "remark_approval_satus_tick_radioBtn";
            this.remark_approval_satus_tick_radioBtn.Size = new System.Drawing.Size(67, 21);
            this.remark_approval_satus_tick_radioBtn.TabIndex = 22;
            this.remark_approval_satus_tick_radioBtn.TabStop = true;
            this.remark_approval_satus_tick_radioBtn.Text = "待確認";
            this.remark_approval_satus_tick_radioBtn.UseVisualStyleBackColor = true;
            // 
            // remark_approval_satus_exact_match_radioBtn
            // 
            this.remark_approval_satus_exact_match_radioBtn.Location = new System.Drawing.Point(0, 69);
            this.remark_approval_satus_exact_match_radioBtn.MaximumSize = new System.Drawing.Size(110, 50);
            this.remark_approval_satus_exact_match_radioBtn.Name = "remark_approval_satus_exact_match_radioBtn";
            this.remark_approval_satus_exact_match_radioBtn.Size = new System.Drawing.Size(110, 50);
            this.remark_approval_satus_exact_match_radioBtn.TabIndex = 24;
            this.remark_approval_satus_exact_match_radioBtn.TabStop = true;
            this.remark_approval_satus_exact_match_radioBtn.Text = "客戶提供\r\n已確認";
            this.remark_approval_satus_exact_match_radioBtn.UseVisualStyleBackColor = true;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(112, 28);
            this.label28.MaximumSize = new System.Drawing.Size(88, 50);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(88, 50);
            this.label28.TabIndex = 33;
            this.label28.Text = "備註同意";
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(112, 86);
            this.label29.MaximumSize = new System.Drawing.Size(88, 50);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(88, 50);
            this.label29.TabIndex = 34;
            this.label29.Text = "備註同意";
            // 
            // pickerTRFReceivedDate
            // 
            this.pickerTRFReceivedDate.Location = new System.Drawing.Point(223, 28);
            this.pickerTRFReceivedDate.Name = "pickerTRFReceivedDate";
            this.pickerTRFReceivedDate.Size = new System.Drawing.Size(246, 24);
            this.pickerTRFReceivedDate.TabIndex = 23;
            // 
            // remark_approval_standard_date_picker
            // 
            this.remark_approval_standard_date_picker.Location = new System.Drawing.Point(223, 86);
            this.remark_approval_standard_date_picker.Name = "remark_approval_standard_date_picker";
            this.remark_approval_standard_date_picker.Size = new System.Drawing.Size(246, 24);
            this.remark_approval_standard_date_picker.TabIndex = 25;
            // 
            // remark_approvalnotok_radioBtn
            // 
            this.remark_approvalnotok_radioBtn.AutoSize = true;
            this.remark_approvalnotok_radioBtn.Location = new System.Drawing.Point(298, 2);
            this.remark_approvalnotok_radioBtn.Name = "remark_approvalnotok_radioBtn";
            this.remark_approvalnotok_radioBtn.Size = new System.Drawing.Size(45, 21);
            this.remark_approvalnotok_radioBtn.TabIndex = 27;
            this.remark_approvalnotok_radioBtn.TabStop = true;
            this.remark_approvalnotok_radioBtn.Text = "重製";
            this.remark_approvalnotok_radioBtn.UseVisualStyleBackColor = true;
            // 
            // remark_approvalok_radioBtn
            // 
            this.remark_approvalok_radioBtn.AutoSize = true;
            this.remark_approvalok_radioBtn.Location = new System.Drawing.Point(236, 1);
            this.remark_approvalok_radioBtn.Name = "remark_approvalok_radioBtn";
            this.remark_approvalok_radioBtn.Size = new System.Drawing.Size(50, 21);
            this.remark_approvalok_radioBtn.TabIndex = 26;
            this.remark_approvalok_radioBtn.TabStop = true;
            this.remark_approvalok_radioBtn.Text = "關樣";
            this.remark_approvalok_radioBtn.UseVisualStyleBackColor = true;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(-3, 4);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(217, 17);
            this.label32.TabIndex = 26;
            this.label32.Text = "準備要調色";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(544, 524);
            this.label10.MaximumSize = new System.Drawing.Size(488, 50);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(488, 50);
            this.label10.TabIndex = 40;
            this.label10.Text = "送驗原料";
            // 
            // btnAddVariant
            // 
            this.btnAddVariant.Location = new System.Drawing.Point(547, 157);
            this.btnAddVariant.Name = "btnAddVariant";
            this.btnAddVariant.Size = new System.Drawing.Size(85, 34);
            this.btnAddVariant.TabIndex = 15;
            this.btnAddVariant.Text = "新增";
            this.btnAddVariant.UseVisualStyleBackColor = true;
            this.btnAddVariant.Click += new System.EventHandler(this.btnAddVariant_Click);
            // 
            // btnEditVariant
            // 
            this.btnEditVariant.Location = new System.Drawing.Point(761, 157);
            this.btnEditVariant.Name = "btnEditVariant";
            this.btnEditVariant.Size = new System.Drawing.Size(85, 34);
            this.btnEditVariant.TabIndex = 17;
            this.btnEditVariant.Text = "編輯";
            this.btnEditVariant.UseVisualStyleBackColor = true;
            this.btnEditVariant.Click += new System.EventHandler(this.btnEditVariant_Click);
            // 
            // btnDeleteVariant
            // 
            this.btnDeleteVariant.Location = new System.Drawing.Point(652, 157);
            this.btnDeleteVariant.Name = "btnDeleteVariant";
            this.btnDeleteVariant.Size = new System.Drawing.Size(85, 34);
            this.btnDeleteVariant.TabIndex = 16;
            this.btnDeleteVariant.Text = "刪除";
            this.btnDeleteVariant.UseVisualStyleBackColor = true;
            this.btnDeleteVariant.Click += new System.EventHandler(this.btnDeleteVariant_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label31);
            this.panel1.Controls.Add(this.remark_match_remake_radioBtn);
            this.panel1.Controls.Add(this.remark_match_radioBtn);
            this.panel1.Location = new System.Drawing.Point(547, 302);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(469, 32);
            this.panel1.TabIndex = 19;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(-3, 8);
            this.label31.MaximumSize = new System.Drawing.Size(131, 50);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(131, 50);
            this.label31.TabIndex = 19;
            this.label31.Text = "標準光:標準色號\r\n異常光:原因";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label27);
            this.panel2.Controls.Add(this.remark_approval_satus_tick_radioBtn);
            this.panel2.Controls.Add(this.remark_approval_satus_exact_match_radioBtn);
            this.panel2.Controls.Add(this.label28);
            this.panel2.Controls.Add(this.label29);
            this.panel2.Controls.Add(this.pickerTRFReceivedDate);
            this.panel2.Controls.Add(this.remark_approval_standard_date_picker);
            this.panel2.Location = new System.Drawing.Point(547, 353);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(469, 122);
            this.panel2.TabIndex = 22;
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(550, 483);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(346, 21);
            this.panel3.TabIndex = 47;
            // 
            // remark_remake_reason_txt
            // 
            this.remark_remake_reason_txt.Location = new System.Drawing.Point(547, 564);
            this.remark_remake_reason_txt.Name = "remark_remake_reason_txt";
            this.remark_remake_reason_txt.Size = new System.Drawing.Size(469, 24);
            this.remark_remake_reason_txt.TabIndex = 28;
            // 
            // label19a
            // 
            this.label19a.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19a.Location = new System.Drawing.Point(51, 610);
            this.label19a.Name = "label19a";
            this.label19a.Size = new System.Drawing.Size(749, 14);
            this.label19a.TabIndex = 49;
            this.label19a.Text = "(系統接單或不接單)訂單號碼與查核抽水序號相同,由Sp2Lab、ERP操作系統產出";
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Verdana", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(900, 594);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(116, 45);
            this.button1.TabIndex = 29;
            this.button1.Text = "產生EXCEL";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // remarks_txt
            // 
            this.remarks_txt.Location = new System.Drawing.Point(238, 81);
            this.remarks_txt.Name = "remarks_txt";
            this.remarks_txt.Size = new System.Drawing.Size(285, 24);
            this.remarks_txt.TabIndex = 2;
            // 
            // scheduled_date_label
            // 
            this.scheduled_date_label.AutoSize = true;
            this.scheduled_date_label.Font = new System.Drawing.Font("Verdana", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scheduled_date_label.Location = new System.Drawing.Point(51, 84);
            this.scheduled_date_label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.scheduled_date_label.Name = "scheduled_date_label";
            this.scheduled_date_label.Size = new System.Drawing.Size(68, 17);
            this.scheduled_date_label.TabIndex = 51;
            this.scheduled_date_label.Text = "備註關重製";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label32);
            this.panel4.Controls.Add(this.remark_approvalok_radioBtn);
            this.panel4.Controls.Add(this.remark_approvalnotok_radioBtn);
            this.panel4.Location = new System.Drawing.Point(550, 481);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(350, 24);
            this.panel4.TabIndex = 26;
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkRate = 500;
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // errorProvider2
            // 
            this.errorProvider2.BlinkRate = 500;
            this.errorProvider2.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider2.ContainerControl = this;
            // 
            // errorProvider3
            // 
            this.errorProvider3.BlinkRate = 500;
            this.errorProvider3.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider3.ContainerControl = this;
            // 
            // errorProvider4
            // 
            this.errorProvider4.BlinkRate = 500;
            this.errorProvider4.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider4.ContainerControl = this;
            // 
            // errorProvider5
            // 
            this.errorProvider5.BlinkRate = 500;
            this.errorProvider5.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider5.ContainerControl = this;
            // 
            // ColourMeasurementEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1056, 651);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.remarks_txt);
            this.Controls.Add(this.scheduled_date_label);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label19a);
            this.Controls.Add(this.remark_remake_reason_txt);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnDeleteVariant);
            this.Controls.Add(this.btnEditVariant);
            this.Controls.Add(this.btnAddVariant);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.txtSeason);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.txtBuyer);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkedDyePositions);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.checkedVariants);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txtArticleCode);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtColourCode);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtVendorColor);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtBrand);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtSalesCode);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtCustomer);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Verdana", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColourMeasurementEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "調色標準基本資料";
            this.Load += new System.EventHandler(this.ColourMeasurementEditor_Load);
            this.Shown += new System.EventHandler(this.ColourMeasurementEditor_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCustomer;
        private System.Windows.Forms.TextBox txtSalesCode;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtBrand;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtVendorColor;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtColourCode;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtArticleCode;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckedListBox checkedVariants;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckedListBox checkedDyePositions;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.TextBox txtBuyer;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtSeason;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.RadioButton remark_match_radioBtn;
        private System.Windows.Forms.RadioButton remark_match_remake_radioBtn;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.RadioButton remark_approval_satus_tick_radioBtn;
        private System.Windows.Forms.RadioButton remark_approval_satus_exact_match_radioBtn;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.DateTimePicker pickerTRFReceivedDate;
        private System.Windows.Forms.DateTimePicker remark_approval_standard_date_picker;
        private System.Windows.Forms.RadioButton remark_approvalnotok_radioBtn;
        private System.Windows.Forms.RadioButton remark_approvalok_radioBtn;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnAddVariant;
        private System.Windows.Forms.Button btnEditVariant;
        private System.Windows.Forms.Button btnDeleteVariant;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox remark_remake_reason_txt;
        private System.Windows.Forms.Label label19a;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox remarks_txt;
        private System.Windows.Forms.Label scheduled_date_label;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ErrorProvider errorProvider2;
        private System.Windows.Forms.ErrorProvider errorProvider3;
        private System.Windows.Forms.ErrorProvider errorProvider4;
        private System.Windows.Forms.ErrorProvider errorProvider5;
    }
}
