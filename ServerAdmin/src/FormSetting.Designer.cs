using Server.Common;

namespace ServerAdmin
{
    partial class FormSetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetting));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.dgvDevice = new System.Windows.Forms.DataGridView();
            this.col_deviceId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_deviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_branchNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_posId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpgSet = new System.Windows.Forms.TabPage();
            this.tbxPrintBranchName = new System.Windows.Forms.TextBox();
            this.lbPrintBranchName = new System.Windows.Forms.Label();
            this.btnRemoveJpg = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnSelectJpg = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.chx_soprintaddrtel = new System.Windows.Forms.CheckBox();
            this.tbxPrtFooter6 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbxPrtFooter5 = new System.Windows.Forms.TextBox();
            this.tbxPrtFooter4 = new System.Windows.Forms.TextBox();
            this.tbxPrtFooter3 = new System.Windows.Forms.TextBox();
            this.tbxPrtFooter2 = new System.Windows.Forms.TextBox();
            this.tbxPrtFooter1 = new System.Windows.Forms.TextBox();
            this.tpgSheetPrint = new System.Windows.Forms.TabPage();
            this.tbx_branchNameSheet = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbx_sixSheet = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.tbx_fiveSheet = new System.Windows.Forms.TextBox();
            this.tbx_fourSheet = new System.Windows.Forms.TextBox();
            this.tbx_threeSheet = new System.Windows.Forms.TextBox();
            this.tbx_twoSheet = new System.Windows.Forms.TextBox();
            this.tbx_oneSheet = new System.Windows.Forms.TextBox();
            this.tpgPluItem = new System.Windows.Forms.TabPage();
            this.tabQRCode = new System.Windows.Forms.TabPage();
            this.labelQRinfo = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.picboxUrl = new System.Windows.Forms.PictureBox();
            this.tabReg = new System.Windows.Forms.TabPage();
            this.btnFile = new System.Windows.Forms.Button();
            this.txtLocal = new System.Windows.Forms.TextBox();
            this.btnReg = new System.Windows.Forms.Button();
            this.txtserialNo = new System.Windows.Forms.TextBox();
            this.txtRegNo = new System.Windows.Forms.TextBox();
            this.lbltips = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tabSetdraw = new System.Windows.Forms.TabPage();
            this.txtVideoOrPIctext = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.tabLabelPrint = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_LabelPrint = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.bindingDevice = new System.Windows.Forms.BindingSource(this.components);
            this.combBranchNo = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxDeviceCheckCode = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.combOddment = new System.Windows.Forms.ComboBox();
            this.cbx_salemanuselast = new System.Windows.Forms.CheckBox();
            this.cbx_scdinput = new System.Windows.Forms.CheckBox();
            this.cbx_onstock = new System.Windows.Forms.CheckBox();
            this.eshopIp = new System.Windows.Forms.TextBox();
            this.lb_eshop = new System.Windows.Forms.Label();
            this.gpPosPrintServer = new System.Windows.Forms.GroupBox();
            this.tabMain = new System.Windows.Forms.TabPage();
            this.label26 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.numSrvPort = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.combServHost = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.btnSavePluitem = new ButtonEx(this.components);
            this.btnKeySelect = new ButtonEx(this.components);
            this.btnKeyDelete = new ButtonEx(this.components);
            this.dgvItem = new DataGridViewEx();
            this.txtUrl = new TextBoxEx(this.components);
            this.btnUrl = new ButtonEx(this.components);
            this.dgvPlay = new DataGridViewEx();
            this.index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevice)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tpgSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tpgSheetPrint.SuspendLayout();
            this.tpgPluItem.SuspendLayout();
            this.tabQRCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picboxUrl)).BeginInit();
            this.tabReg.SuspendLayout();
            this.tabSetdraw.SuspendLayout();
            this.tabLabelPrint.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDevice)).BeginInit();
            this.gpPosPrintServer.SuspendLayout();
            this.tabMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSrvPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlay)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Controls.Add(this.btnRefresh);
            this.groupBox1.Controls.Add(this.dgvDevice);
            this.groupBox1.Location = new System.Drawing.Point(4, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(517, 497);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "终端列表：";
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(424, 463);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(88, 30);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(8, 465);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(88, 30);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // dgvDevice
            // 
            this.dgvDevice.AllowUserToAddRows = false;
            this.dgvDevice.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDevice.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDevice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDevice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_deviceId,
            this.col_deviceName,
            this.col_branchNo,
            this.col_posId,
            this.col_memo});
            this.dgvDevice.Location = new System.Drawing.Point(6, 20);
            this.dgvDevice.MultiSelect = false;
            this.dgvDevice.Name = "dgvDevice";
            this.dgvDevice.ReadOnly = true;
            this.dgvDevice.RowTemplate.Height = 23;
            this.dgvDevice.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDevice.Size = new System.Drawing.Size(507, 441);
            this.dgvDevice.TabIndex = 0;
            this.dgvDevice.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgv_RowPostPaint);
            this.dgvDevice.SelectionChanged += new System.EventHandler(this.dgvDevice_SelectionChanged);
            this.dgvDevice.Click += new System.EventHandler(this.dgvDevice_Click);
            // 
            // col_deviceId
            // 
            this.col_deviceId.DataPropertyName = "deviceId";
            this.col_deviceId.HeaderText = "设备ID";
            this.col_deviceId.Name = "col_deviceId";
            this.col_deviceId.ReadOnly = true;
            this.col_deviceId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_deviceId.Width = 120;
            // 
            // col_deviceName
            // 
            this.col_deviceName.DataPropertyName = "deviceName";
            this.col_deviceName.HeaderText = "设备信息";
            this.col_deviceName.Name = "col_deviceName";
            this.col_deviceName.ReadOnly = true;
            this.col_deviceName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_deviceName.Width = 120;
            // 
            // col_branchNo
            // 
            this.col_branchNo.DataPropertyName = "branchNo";
            this.col_branchNo.HeaderText = "门店仓库";
            this.col_branchNo.Name = "col_branchNo";
            this.col_branchNo.ReadOnly = true;
            this.col_branchNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_branchNo.Width = 70;
            // 
            // col_posId
            // 
            this.col_posId.DataPropertyName = "posId";
            this.col_posId.HeaderText = "POS机号";
            this.col_posId.Name = "col_posId";
            this.col_posId.ReadOnly = true;
            this.col_posId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_posId.Width = 55;
            // 
            // col_memo
            // 
            this.col_memo.DataPropertyName = "memo";
            this.col_memo.HeaderText = "备注";
            this.col_memo.Name = "col_memo";
            this.col_memo.ReadOnly = true;
            this.col_memo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(746, 468);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(123, 30);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabMain);
            this.tabControl1.Controls.Add(this.tpgSet);
            this.tabControl1.Controls.Add(this.tpgSheetPrint);
            this.tabControl1.Controls.Add(this.tpgPluItem);
            this.tabControl1.Controls.Add(this.tabQRCode);
            this.tabControl1.Controls.Add(this.tabReg);
            this.tabControl1.Controls.Add(this.tabSetdraw);
            this.tabControl1.Controls.Add(this.tabLabelPrint);
            this.tabControl1.Location = new System.Drawing.Point(526, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(465, 454);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tpgSet
            // 
            this.tpgSet.Controls.Add(this.tbxPrintBranchName);
            this.tpgSet.Controls.Add(this.lbPrintBranchName);
            this.tpgSet.Controls.Add(this.btnRemoveJpg);
            this.tpgSet.Controls.Add(this.pictureBox1);
            this.tpgSet.Controls.Add(this.btnSelectJpg);
            this.tpgSet.Controls.Add(this.label10);
            this.tpgSet.Controls.Add(this.label14);
            this.tpgSet.Controls.Add(this.chx_soprintaddrtel);
            this.tpgSet.Controls.Add(this.tbxPrtFooter6);
            this.tpgSet.Controls.Add(this.label6);
            this.tpgSet.Controls.Add(this.label5);
            this.tpgSet.Controls.Add(this.label4);
            this.tpgSet.Controls.Add(this.label3);
            this.tpgSet.Controls.Add(this.label8);
            this.tpgSet.Controls.Add(this.label9);
            this.tpgSet.Controls.Add(this.tbxPrtFooter5);
            this.tpgSet.Controls.Add(this.tbxPrtFooter4);
            this.tpgSet.Controls.Add(this.tbxPrtFooter3);
            this.tpgSet.Controls.Add(this.tbxPrtFooter2);
            this.tpgSet.Controls.Add(this.tbxPrtFooter1);
            this.tpgSet.Location = new System.Drawing.Point(4, 22);
            this.tpgSet.Name = "tpgSet";
            this.tpgSet.Padding = new System.Windows.Forms.Padding(3);
            this.tpgSet.Size = new System.Drawing.Size(457, 428);
            this.tpgSet.TabIndex = 3;
            this.tpgSet.Text = "打印设置";
            this.tpgSet.UseVisualStyleBackColor = true;
            // 
            // tbxPrintBranchName
            // 
            this.tbxPrintBranchName.Location = new System.Drawing.Point(136, 20);
            this.tbxPrintBranchName.MaxLength = 18;
            this.tbxPrintBranchName.Name = "tbxPrintBranchName";
            this.tbxPrintBranchName.Size = new System.Drawing.Size(264, 21);
            this.tbxPrintBranchName.TabIndex = 42;
            // 
            // lbPrintBranchName
            // 
            this.lbPrintBranchName.AutoSize = true;
            this.lbPrintBranchName.Location = new System.Drawing.Point(5, 24);
            this.lbPrintBranchName.Name = "lbPrintBranchName";
            this.lbPrintBranchName.Size = new System.Drawing.Size(113, 12);
            this.lbPrintBranchName.TabIndex = 41;
            this.lbPrintBranchName.Text = "小票打印门店名称：";
            // 
            // btnRemoveJpg
            // 
            this.btnRemoveJpg.Location = new System.Drawing.Point(188, 305);
            this.btnRemoveJpg.Name = "btnRemoveJpg";
            this.btnRemoveJpg.Size = new System.Drawing.Size(88, 27);
            this.btnRemoveJpg.TabIndex = 39;
            this.btnRemoveJpg.Text = "删除图片";
            this.btnRemoveJpg.UseVisualStyleBackColor = true;
            this.btnRemoveJpg.Click += new System.EventHandler(this.btnRemoveJpg_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(283, 248);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(150, 150);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 38;
            this.pictureBox1.TabStop = false;
            // 
            // btnSelectJpg
            // 
            this.btnSelectJpg.Location = new System.Drawing.Point(188, 275);
            this.btnSelectJpg.Name = "btnSelectJpg";
            this.btnSelectJpg.Size = new System.Drawing.Size(88, 27);
            this.btnSelectJpg.TabIndex = 37;
            this.btnSelectJpg.Text = "二维码图片";
            this.btnSelectJpg.UseVisualStyleBackColor = true;
            this.btnSelectJpg.Click += new System.EventHandler(this.btnSelectJpg_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Maroon;
            this.label10.Location = new System.Drawing.Point(12, 279);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(155, 12);
            this.label10.TabIndex = 36;
            this.label10.Text = "(仅微POS拉卡拉A8和V8支持)";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(5, 254);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(275, 12);
            this.label14.TabIndex = 35;
            this.label14.Text = "小票页尾打印微信公众号二维码(30cmx30cm图片)：";
            // 
            // chx_soprintaddrtel
            // 
            this.chx_soprintaddrtel.AutoSize = true;
            this.chx_soprintaddrtel.Location = new System.Drawing.Point(14, 351);
            this.chx_soprintaddrtel.Name = "chx_soprintaddrtel";
            this.chx_soprintaddrtel.Size = new System.Drawing.Size(210, 16);
            this.chx_soprintaddrtel.TabIndex = 34;
            this.chx_soprintaddrtel.Text = "微POS批发单票尾打印公司地址电话";
            this.chx_soprintaddrtel.UseVisualStyleBackColor = true;
            // 
            // tbxPrtFooter6
            // 
            this.tbxPrtFooter6.Location = new System.Drawing.Point(107, 206);
            this.tbxPrtFooter6.MaxLength = 50;
            this.tbxPrtFooter6.Name = "tbxPrtFooter6";
            this.tbxPrtFooter6.Size = new System.Drawing.Size(293, 21);
            this.tbxPrtFooter6.TabIndex = 28;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 210);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(95, 12);
            this.label6.TabIndex = 25;
            this.label6.Text = "小票打印页尾6：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 179);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 12);
            this.label5.TabIndex = 24;
            this.label5.Text = "小票打印页尾5：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 148);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 12);
            this.label4.TabIndex = 23;
            this.label4.Text = "小票打印页尾4：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 12);
            this.label3.TabIndex = 22;
            this.label3.Text = "小票打印页尾3：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(5, 86);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(95, 12);
            this.label8.TabIndex = 21;
            this.label8.Text = "小票打印页尾2：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(5, 55);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(95, 12);
            this.label9.TabIndex = 20;
            this.label9.Text = "小票打印页尾1：";
            // 
            // tbxPrtFooter5
            // 
            this.tbxPrtFooter5.Location = new System.Drawing.Point(107, 175);
            this.tbxPrtFooter5.MaxLength = 50;
            this.tbxPrtFooter5.Name = "tbxPrtFooter5";
            this.tbxPrtFooter5.Size = new System.Drawing.Size(293, 21);
            this.tbxPrtFooter5.TabIndex = 19;
            // 
            // tbxPrtFooter4
            // 
            this.tbxPrtFooter4.Location = new System.Drawing.Point(107, 144);
            this.tbxPrtFooter4.MaxLength = 50;
            this.tbxPrtFooter4.Name = "tbxPrtFooter4";
            this.tbxPrtFooter4.Size = new System.Drawing.Size(293, 21);
            this.tbxPrtFooter4.TabIndex = 18;
            // 
            // tbxPrtFooter3
            // 
            this.tbxPrtFooter3.Location = new System.Drawing.Point(107, 113);
            this.tbxPrtFooter3.MaxLength = 50;
            this.tbxPrtFooter3.Name = "tbxPrtFooter3";
            this.tbxPrtFooter3.Size = new System.Drawing.Size(293, 21);
            this.tbxPrtFooter3.TabIndex = 17;
            // 
            // tbxPrtFooter2
            // 
            this.tbxPrtFooter2.Location = new System.Drawing.Point(107, 82);
            this.tbxPrtFooter2.MaxLength = 50;
            this.tbxPrtFooter2.Name = "tbxPrtFooter2";
            this.tbxPrtFooter2.Size = new System.Drawing.Size(293, 21);
            this.tbxPrtFooter2.TabIndex = 16;
            // 
            // tbxPrtFooter1
            // 
            this.tbxPrtFooter1.Location = new System.Drawing.Point(107, 51);
            this.tbxPrtFooter1.MaxLength = 50;
            this.tbxPrtFooter1.Name = "tbxPrtFooter1";
            this.tbxPrtFooter1.Size = new System.Drawing.Size(293, 21);
            this.tbxPrtFooter1.TabIndex = 15;
            // 
            // tpgSheetPrint
            // 
            this.tpgSheetPrint.Controls.Add(this.tbx_branchNameSheet);
            this.tpgSheetPrint.Controls.Add(this.label1);
            this.tpgSheetPrint.Controls.Add(this.tbx_sixSheet);
            this.tpgSheetPrint.Controls.Add(this.label17);
            this.tpgSheetPrint.Controls.Add(this.label18);
            this.tpgSheetPrint.Controls.Add(this.label19);
            this.tpgSheetPrint.Controls.Add(this.label20);
            this.tpgSheetPrint.Controls.Add(this.label21);
            this.tpgSheetPrint.Controls.Add(this.label22);
            this.tpgSheetPrint.Controls.Add(this.tbx_fiveSheet);
            this.tpgSheetPrint.Controls.Add(this.tbx_fourSheet);
            this.tpgSheetPrint.Controls.Add(this.tbx_threeSheet);
            this.tpgSheetPrint.Controls.Add(this.tbx_twoSheet);
            this.tpgSheetPrint.Controls.Add(this.tbx_oneSheet);
            this.tpgSheetPrint.Location = new System.Drawing.Point(4, 22);
            this.tpgSheetPrint.Name = "tpgSheetPrint";
            this.tpgSheetPrint.Size = new System.Drawing.Size(457, 428);
            this.tpgSheetPrint.TabIndex = 7;
            this.tpgSheetPrint.Text = "单据打印设置";
            this.tpgSheetPrint.UseVisualStyleBackColor = true;
            // 
            // tbx_branchNameSheet
            // 
            this.tbx_branchNameSheet.Location = new System.Drawing.Point(134, 20);
            this.tbx_branchNameSheet.MaxLength = 18;
            this.tbx_branchNameSheet.Name = "tbx_branchNameSheet";
            this.tbx_branchNameSheet.Size = new System.Drawing.Size(264, 21);
            this.tbx_branchNameSheet.TabIndex = 56;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 12);
            this.label1.TabIndex = 55;
            this.label1.Text = "单据打印门店名称：";
            // 
            // tbx_sixSheet
            // 
            this.tbx_sixSheet.Location = new System.Drawing.Point(105, 206);
            this.tbx_sixSheet.MaxLength = 50;
            this.tbx_sixSheet.Name = "tbx_sixSheet";
            this.tbx_sixSheet.Size = new System.Drawing.Size(293, 21);
            this.tbx_sixSheet.TabIndex = 54;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(3, 210);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(95, 12);
            this.label17.TabIndex = 53;
            this.label17.Text = "单据打印页尾6：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(3, 179);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(95, 12);
            this.label18.TabIndex = 52;
            this.label18.Text = "单据打印页尾5：";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(3, 148);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(95, 12);
            this.label19.TabIndex = 51;
            this.label19.Text = "单据打印页尾4：";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(3, 117);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(95, 12);
            this.label20.TabIndex = 50;
            this.label20.Text = "单据打印页尾3：";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(3, 86);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(95, 12);
            this.label21.TabIndex = 49;
            this.label21.Text = "单据打印页尾2：";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(3, 55);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(95, 12);
            this.label22.TabIndex = 48;
            this.label22.Text = "单据打印页尾1：";
            // 
            // tbx_fiveSheet
            // 
            this.tbx_fiveSheet.Location = new System.Drawing.Point(105, 175);
            this.tbx_fiveSheet.MaxLength = 50;
            this.tbx_fiveSheet.Name = "tbx_fiveSheet";
            this.tbx_fiveSheet.Size = new System.Drawing.Size(293, 21);
            this.tbx_fiveSheet.TabIndex = 47;
            // 
            // tbx_fourSheet
            // 
            this.tbx_fourSheet.Location = new System.Drawing.Point(105, 144);
            this.tbx_fourSheet.MaxLength = 50;
            this.tbx_fourSheet.Name = "tbx_fourSheet";
            this.tbx_fourSheet.Size = new System.Drawing.Size(293, 21);
            this.tbx_fourSheet.TabIndex = 46;
            // 
            // tbx_threeSheet
            // 
            this.tbx_threeSheet.Location = new System.Drawing.Point(105, 113);
            this.tbx_threeSheet.MaxLength = 50;
            this.tbx_threeSheet.Name = "tbx_threeSheet";
            this.tbx_threeSheet.Size = new System.Drawing.Size(293, 21);
            this.tbx_threeSheet.TabIndex = 45;
            // 
            // tbx_twoSheet
            // 
            this.tbx_twoSheet.Location = new System.Drawing.Point(105, 82);
            this.tbx_twoSheet.MaxLength = 50;
            this.tbx_twoSheet.Name = "tbx_twoSheet";
            this.tbx_twoSheet.Size = new System.Drawing.Size(293, 21);
            this.tbx_twoSheet.TabIndex = 44;
            // 
            // tbx_oneSheet
            // 
            this.tbx_oneSheet.Location = new System.Drawing.Point(105, 51);
            this.tbx_oneSheet.MaxLength = 50;
            this.tbx_oneSheet.Name = "tbx_oneSheet";
            this.tbx_oneSheet.Size = new System.Drawing.Size(293, 21);
            this.tbx_oneSheet.TabIndex = 43;
            // 
            // tpgPluItem
            // 
            this.tpgPluItem.Controls.Add(this.btnSavePluitem);
            this.tpgPluItem.Controls.Add(this.btnKeySelect);
            this.tpgPluItem.Controls.Add(this.btnKeyDelete);
            this.tpgPluItem.Controls.Add(this.dgvItem);
            this.tpgPluItem.Location = new System.Drawing.Point(4, 22);
            this.tpgPluItem.Name = "tpgPluItem";
            this.tpgPluItem.Padding = new System.Windows.Forms.Padding(3);
            this.tpgPluItem.Size = new System.Drawing.Size(457, 428);
            this.tpgPluItem.TabIndex = 4;
            this.tpgPluItem.Text = "预设商品";
            this.tpgPluItem.UseVisualStyleBackColor = true;
            // 
            // tabQRCode
            // 
            this.tabQRCode.Controls.Add(this.labelQRinfo);
            this.tabQRCode.Controls.Add(this.label11);
            this.tabQRCode.Controls.Add(this.picboxUrl);
            this.tabQRCode.Controls.Add(this.txtUrl);
            this.tabQRCode.Controls.Add(this.btnUrl);
            this.tabQRCode.Location = new System.Drawing.Point(4, 22);
            this.tabQRCode.Name = "tabQRCode";
            this.tabQRCode.Size = new System.Drawing.Size(457, 428);
            this.tabQRCode.TabIndex = 5;
            this.tabQRCode.Text = "配置二维码";
            this.tabQRCode.UseVisualStyleBackColor = true;
            // 
            // labelQRinfo
            // 
            this.labelQRinfo.AutoSize = true;
            this.labelQRinfo.Location = new System.Drawing.Point(33, 60);
            this.labelQRinfo.Name = "labelQRinfo";
            this.labelQRinfo.Size = new System.Drawing.Size(53, 12);
            this.labelQRinfo.TabIndex = 8;
            this.labelQRinfo.Text = "端口号：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(24, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(149, 12);
            this.label11.TabIndex = 7;
            this.label11.Text = "服务器外网IP地址或域名：";
            // 
            // picboxUrl
            // 
            this.picboxUrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picboxUrl.Location = new System.Drawing.Point(35, 90);
            this.picboxUrl.Name = "picboxUrl";
            this.picboxUrl.Size = new System.Drawing.Size(380, 320);
            this.picboxUrl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picboxUrl.TabIndex = 5;
            this.picboxUrl.TabStop = false;
            // 
            // tabReg
            // 
            this.tabReg.Controls.Add(this.btnFile);
            this.tabReg.Controls.Add(this.txtLocal);
            this.tabReg.Controls.Add(this.btnReg);
            this.tabReg.Controls.Add(this.txtserialNo);
            this.tabReg.Controls.Add(this.txtRegNo);
            this.tabReg.Controls.Add(this.lbltips);
            this.tabReg.Controls.Add(this.label13);
            this.tabReg.Controls.Add(this.label12);
            this.tabReg.Location = new System.Drawing.Point(4, 22);
            this.tabReg.Name = "tabReg";
            this.tabReg.Padding = new System.Windows.Forms.Padding(3);
            this.tabReg.Size = new System.Drawing.Size(457, 428);
            this.tabReg.TabIndex = 1;
            this.tabReg.Text = "系统注册";
            this.tabReg.UseVisualStyleBackColor = true;
            // 
            // btnFile
            // 
            this.btnFile.Font = new System.Drawing.Font("宋体", 9F);
            this.btnFile.Location = new System.Drawing.Point(18, 381);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(204, 30);
            this.btnFile.TabIndex = 53;
            this.btnFile.Text = "选择注册文件";
            this.btnFile.UseVisualStyleBackColor = true;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // txtLocal
            // 
            this.txtLocal.BackColor = System.Drawing.Color.White;
            this.txtLocal.Location = new System.Drawing.Point(20, 150);
            this.txtLocal.Multiline = true;
            this.txtLocal.Name = "txtLocal";
            this.txtLocal.ReadOnly = true;
            this.txtLocal.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLocal.Size = new System.Drawing.Size(410, 215);
            this.txtLocal.TabIndex = 52;
            // 
            // btnReg
            // 
            this.btnReg.Font = new System.Drawing.Font("宋体", 9F);
            this.btnReg.Location = new System.Drawing.Point(226, 381);
            this.btnReg.Name = "btnReg";
            this.btnReg.Size = new System.Drawing.Size(204, 30);
            this.btnReg.TabIndex = 51;
            this.btnReg.Text = "注册";
            this.btnReg.UseVisualStyleBackColor = true;
            this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
            // 
            // txtserialNo
            // 
            this.txtserialNo.Location = new System.Drawing.Point(86, 106);
            this.txtserialNo.Name = "txtserialNo";
            this.txtserialNo.ReadOnly = true;
            this.txtserialNo.Size = new System.Drawing.Size(340, 21);
            this.txtserialNo.TabIndex = 50;
            // 
            // txtRegNo
            // 
            this.txtRegNo.Location = new System.Drawing.Point(86, 72);
            this.txtRegNo.Name = "txtRegNo";
            this.txtRegNo.ReadOnly = true;
            this.txtRegNo.Size = new System.Drawing.Size(340, 21);
            this.txtRegNo.TabIndex = 49;
            // 
            // lbltips
            // 
            this.lbltips.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbltips.ForeColor = System.Drawing.Color.Red;
            this.lbltips.Location = new System.Drawing.Point(18, 26);
            this.lbltips.Name = "lbltips";
            this.lbltips.Size = new System.Drawing.Size(407, 29);
            this.lbltips.TabIndex = 48;
            this.lbltips.Text = "或者我公司以索取注册方法。";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(13, 109);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(70, 14);
            this.label13.TabIndex = 47;
            this.label13.Text = "序 列 号:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.Location = new System.Drawing.Point(13, 72);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(70, 14);
            this.label12.TabIndex = 46;
            this.label12.Text = "加密狗号:";
            // 
            // tabSetdraw
            // 
            this.tabSetdraw.Controls.Add(this.txtVideoOrPIctext);
            this.tabSetdraw.Controls.Add(this.label16);
            this.tabSetdraw.Controls.Add(this.btnDown);
            this.tabSetdraw.Controls.Add(this.btnUp);
            this.tabSetdraw.Controls.Add(this.btnDel);
            this.tabSetdraw.Controls.Add(this.btnAdd);
            this.tabSetdraw.Controls.Add(this.dgvPlay);
            this.tabSetdraw.Location = new System.Drawing.Point(4, 22);
            this.tabSetdraw.Name = "tabSetdraw";
            this.tabSetdraw.Padding = new System.Windows.Forms.Padding(3);
            this.tabSetdraw.Size = new System.Drawing.Size(457, 428);
            this.tabSetdraw.TabIndex = 6;
            this.tabSetdraw.Text = "副屏广告";
            this.tabSetdraw.UseVisualStyleBackColor = true;
            // 
            // txtVideoOrPIctext
            // 
            this.txtVideoOrPIctext.Location = new System.Drawing.Point(179, 14);
            this.txtVideoOrPIctext.Name = "txtVideoOrPIctext";
            this.txtVideoOrPIctext.Size = new System.Drawing.Size(111, 21);
            this.txtVideoOrPIctext.TabIndex = 45;
            this.txtVideoOrPIctext.Text = "10";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("宋体", 9F);
            this.label16.Location = new System.Drawing.Point(19, 18);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(137, 12);
            this.label16.TabIndex = 44;
            this.label16.Text = "播放图片停留时间(秒)：";
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(344, 384);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(102, 30);
            this.btnDown.TabIndex = 4;
            this.btnDown.Text = "下移";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(233, 384);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(102, 30);
            this.btnUp.TabIndex = 3;
            this.btnUp.Text = "上移";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(122, 384);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(102, 30);
            this.btnDel.TabIndex = 2;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(11, 384);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(102, 30);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // tabLabelPrint
            // 
            this.tabLabelPrint.Controls.Add(this.groupBox2);
            this.tabLabelPrint.Location = new System.Drawing.Point(4, 22);
            this.tabLabelPrint.Name = "tabLabelPrint";
            this.tabLabelPrint.Size = new System.Drawing.Size(457, 428);
            this.tabLabelPrint.TabIndex = 8;
            this.tabLabelPrint.Text = "价签设计";
            this.tabLabelPrint.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_LabelPrint);
            this.groupBox2.Location = new System.Drawing.Point(28, 30);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(400, 111);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "价签设计工具";
            // 
            // btn_LabelPrint
            // 
            this.btn_LabelPrint.Location = new System.Drawing.Point(34, 42);
            this.btn_LabelPrint.Name = "btn_LabelPrint";
            this.btn_LabelPrint.Size = new System.Drawing.Size(89, 30);
            this.btn_LabelPrint.TabIndex = 4;
            this.btn_LabelPrint.Text = "价签设计";
            this.btn_LabelPrint.UseVisualStyleBackColor = true;
            this.btn_LabelPrint.Click += new System.EventHandler(this.btn_LabelPrint_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("宋体", 9F);
            this.btnClose.Location = new System.Drawing.Point(875, 468);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(112, 30);
            this.btnClose.TabIndex = 43;
            this.btnClose.Text = "退出";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // bindingDevice
            // 
            this.bindingDevice.AllowNew = false;
            // 
            // combBranchNo
            // 
            this.combBranchNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combBranchNo.Enabled = false;
            this.combBranchNo.FormattingEnabled = true;
            this.combBranchNo.Location = new System.Drawing.Point(137, 56);
            this.combBranchNo.Name = "combBranchNo";
            this.combBranchNo.Size = new System.Drawing.Size(292, 20);
            this.combBranchNo.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "门店仓库：";
            // 
            // tbxDeviceCheckCode
            // 
            this.tbxDeviceCheckCode.Location = new System.Drawing.Point(245, 18);
            this.tbxDeviceCheckCode.MaxLength = 8;
            this.tbxDeviceCheckCode.Name = "tbxDeviceCheckCode";
            this.tbxDeviceCheckCode.Size = new System.Drawing.Size(184, 21);
            this.tbxDeviceCheckCode.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(18, 93);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(113, 12);
            this.label7.TabIndex = 29;
            this.label7.Text = "交易金额尾数处理：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(18, 21);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(221, 12);
            this.label15.TabIndex = 7;
            this.label15.Text = "POS端设置门店仓库和POS机号的验证码：";
            // 
            // combOddment
            // 
            this.combOddment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combOddment.FormattingEnabled = true;
            this.combOddment.Location = new System.Drawing.Point(137, 90);
            this.combOddment.Name = "combOddment";
            this.combOddment.Size = new System.Drawing.Size(292, 20);
            this.combOddment.TabIndex = 28;
            // 
            // cbx_salemanuselast
            // 
            this.cbx_salemanuselast.AutoSize = true;
            this.cbx_salemanuselast.Location = new System.Drawing.Point(18, 132);
            this.cbx_salemanuselast.Name = "cbx_salemanuselast";
            this.cbx_salemanuselast.Size = new System.Drawing.Size(258, 16);
            this.cbx_salemanuselast.TabIndex = 41;
            this.cbx_salemanuselast.Text = "微POS开单销售默认使用上一笔交易的营业员";
            this.cbx_salemanuselast.UseVisualStyleBackColor = true;
            // 
            // cbx_scdinput
            // 
            this.cbx_scdinput.AutoSize = true;
            this.cbx_scdinput.Location = new System.Drawing.Point(18, 153);
            this.cbx_scdinput.Name = "cbx_scdinput";
            this.cbx_scdinput.Size = new System.Drawing.Size(252, 16);
            this.cbx_scdinput.TabIndex = 42;
            this.cbx_scdinput.Text = "储值卡号不可手工输入（在当前仓库生效）";
            this.cbx_scdinput.UseVisualStyleBackColor = true;
            this.cbx_scdinput.Visible = false;
            // 
            // cbx_onstock
            // 
            this.cbx_onstock.AutoSize = true;
            this.cbx_onstock.Location = new System.Drawing.Point(18, 174);
            this.cbx_onstock.Name = "cbx_onstock";
            this.cbx_onstock.Size = new System.Drawing.Size(288, 16);
            this.cbx_onstock.TabIndex = 43;
            this.cbx_onstock.Text = "商品库存查询实时库存（可能影响前台收银性能）";
            this.cbx_onstock.UseVisualStyleBackColor = true;
            this.cbx_onstock.Visible = false;
            // 
            // eshopIp
            // 
            this.eshopIp.Location = new System.Drawing.Point(137, 196);
            this.eshopIp.Name = "eshopIp";
            this.eshopIp.Size = new System.Drawing.Size(294, 21);
            this.eshopIp.TabIndex = 44;
            // 
            // lb_eshop
            // 
            this.lb_eshop.AutoSize = true;
            this.lb_eshop.Location = new System.Drawing.Point(18, 199);
            this.lb_eshop.Name = "lb_eshop";
            this.lb_eshop.Size = new System.Drawing.Size(113, 12);
            this.lb_eshop.TabIndex = 45;
            this.lb_eshop.Text = "后台系统服务地址：";
            // 
            // gpPosPrintServer
            // 
            this.gpPosPrintServer.Controls.Add(this.label26);
            this.gpPosPrintServer.Controls.Add(this.label24);
            this.gpPosPrintServer.Controls.Add(this.numSrvPort);
            this.gpPosPrintServer.Controls.Add(this.label25);
            this.gpPosPrintServer.Controls.Add(this.combServHost);
            this.gpPosPrintServer.Controls.Add(this.label23);
            this.gpPosPrintServer.Location = new System.Drawing.Point(20, 234);
            this.gpPosPrintServer.Name = "gpPosPrintServer";
            this.gpPosPrintServer.Size = new System.Drawing.Size(409, 153);
            this.gpPosPrintServer.TabIndex = 54;
            this.gpPosPrintServer.TabStop = false;
            this.gpPosPrintServer.Text = "打印服务设置";
            this.gpPosPrintServer.Visible = false;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.gpPosPrintServer);
            this.tabMain.Controls.Add(this.lb_eshop);
            this.tabMain.Controls.Add(this.eshopIp);
            this.tabMain.Controls.Add(this.cbx_onstock);
            this.tabMain.Controls.Add(this.cbx_scdinput);
            this.tabMain.Controls.Add(this.cbx_salemanuselast);
            this.tabMain.Controls.Add(this.combOddment);
            this.tabMain.Controls.Add(this.label15);
            this.tabMain.Controls.Add(this.label7);
            this.tabMain.Controls.Add(this.tbxDeviceCheckCode);
            this.tabMain.Controls.Add(this.label2);
            this.tabMain.Controls.Add(this.combBranchNo);
            this.tabMain.Location = new System.Drawing.Point(4, 22);
            this.tabMain.Name = "tabMain";
            this.tabMain.Padding = new System.Windows.Forms.Padding(3);
            this.tabMain.Size = new System.Drawing.Size(457, 428);
            this.tabMain.TabIndex = 0;
            this.tabMain.Text = "基本设置";
            this.tabMain.UseVisualStyleBackColor = true;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = System.Drawing.Color.Maroon;
            this.label26.Location = new System.Drawing.Point(244, 76);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(89, 12);
            this.label26.TabIndex = 59;
            this.label26.Text = "(5000～100000)";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 73);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(65, 12);
            this.label24.TabIndex = 58;
            this.label24.Text = "通讯端口：";
            // 
            // numSrvPort
            // 
            this.numSrvPort.Location = new System.Drawing.Point(125, 71);
            this.numSrvPort.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numSrvPort.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numSrvPort.Name = "numSrvPort";
            this.numSrvPort.Size = new System.Drawing.Size(113, 21);
            this.numSrvPort.TabIndex = 57;
            this.numSrvPort.Value = new decimal(new int[] {
            18001,
            0,
            0,
            0});
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.ForeColor = System.Drawing.Color.Maroon;
            this.label25.Location = new System.Drawing.Point(6, 49);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(185, 12);
            this.label25.TabIndex = 56;
            this.label25.Text = "(连接打印机PC的IP地址或者域名)";
            // 
            // combServHost
            // 
            this.combServHost.FormattingEnabled = true;
            this.combServHost.Location = new System.Drawing.Point(125, 26);
            this.combServHost.Name = "combServHost";
            this.combServHost.Size = new System.Drawing.Size(131, 20);
            this.combServHost.TabIndex = 55;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 29);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(113, 12);
            this.label23.TabIndex = 54;
            this.label23.Text = "打印服务访问地址：";
            // 
            // btnSavePluitem
            // 
            this.btnSavePluitem.ForeColor = System.Drawing.Color.Transparent;
            this.btnSavePluitem.Location = new System.Drawing.Point(297, 392);
            this.btnSavePluitem.Name = "btnSavePluitem";
            this.btnSavePluitem.Size = new System.Drawing.Size(152, 30);
            this.btnSavePluitem.TabIndex = 7;
            this.btnSavePluitem.Text = "保存";
            this.btnSavePluitem.UseVisualStyleBackColor = true;
            this.btnSavePluitem.Click += new System.EventHandler(this.btnSavePluitem_Click);
            // 
            // btnKeySelect
            // 
            this.btnKeySelect.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeySelect.Location = new System.Drawing.Point(6, 392);
            this.btnKeySelect.Name = "btnKeySelect";
            this.btnKeySelect.Size = new System.Drawing.Size(150, 30);
            this.btnKeySelect.TabIndex = 6;
            this.btnKeySelect.Text = "商品选择";
            this.btnKeySelect.UseVisualStyleBackColor = true;
            this.btnKeySelect.Click += new System.EventHandler(this.btnKeySelect_Click);
            // 
            // btnKeyDelete
            // 
            this.btnKeyDelete.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyDelete.Location = new System.Drawing.Point(160, 392);
            this.btnKeyDelete.Name = "btnKeyDelete";
            this.btnKeyDelete.Size = new System.Drawing.Size(133, 30);
            this.btnKeyDelete.TabIndex = 5;
            this.btnKeyDelete.Text = "删除";
            this.btnKeyDelete.UseVisualStyleBackColor = true;
            this.btnKeyDelete.Click += new System.EventHandler(this.btnKeyDelete_Click);
            // 
            // dgvItem
            // 
            this.dgvItem.AllowPaging = false;
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItem.DefaultColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgvItem.DefaultColumn")));
            this.dgvItem.Direction = null;
            this.dgvItem.DtSource = null;
            this.dgvItem.Editcolor = System.Drawing.Color.Snow;
            this.dgvItem.EnableHeadersVisualStyles = false;
            this.dgvItem.FooterVisible = false;
            this.dgvItem.IsColumnHeaderSort = false;
            this.dgvItem.IsDataLoading = false;
            this.dgvItem.ListColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgvItem.ListColumn")));
            this.dgvItem.Location = new System.Drawing.Point(6, 7);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.NeedReSort = false;
            this.dgvItem.PageCount = 0;
            this.dgvItem.PageIndex = 1;
            this.dgvItem.PageSize = 20;
            this.dgvItem.PageSortMode = PageSortMode.ThisPage;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowNoVisible = true;
            this.dgvItem.RownumWidth = 40;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.Size = new System.Drawing.Size(443, 378);
            this.dgvItem.SortName = null;
            this.dgvItem.SummaryRowSpace = 0;
            this.dgvItem.TabIndex = 4;
            this.dgvItem.TotalCount = 0;
            this.dgvItem.UserKeyDowns = false;
            // 
            // txtUrl
            // 
            this.txtUrl.Location = new System.Drawing.Point(179, 19);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new System.Drawing.Size(240, 21);
            this.txtUrl.TabIndex = 6;
            // 
            // btnUrl
            // 
            this.btnUrl.ForeColor = System.Drawing.Color.Transparent;
            this.btnUrl.Location = new System.Drawing.Point(321, 51);
            this.btnUrl.Name = "btnUrl";
            this.btnUrl.Size = new System.Drawing.Size(100, 30);
            this.btnUrl.TabIndex = 4;
            this.btnUrl.Text = "生成二维码";
            this.btnUrl.UseVisualStyleBackColor = true;
            this.btnUrl.Click += new System.EventHandler(this.btnUrl_Click);
            // 
            // dgvPlay
            // 
            this.dgvPlay.AccessibleDescription = "";
            this.dgvPlay.AllowPaging = false;
            this.dgvPlay.AllowUserToAddRows = false;
            this.dgvPlay.AllowUserToDeleteRows = false;
            this.dgvPlay.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvPlay.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvPlay.BackgroundColor = System.Drawing.Color.White;
            this.dgvPlay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(1);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPlay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvPlay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPlay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.index,
            this.filePath});
            this.dgvPlay.DefaultColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgvPlay.DefaultColumn")));
            this.dgvPlay.Direction = null;
            this.dgvPlay.DtSource = null;
            this.dgvPlay.Editcolor = System.Drawing.Color.Snow;
            this.dgvPlay.EnableHeadersVisualStyles = false;
            this.dgvPlay.FooterVisible = false;
            this.dgvPlay.IsColumnHeaderSort = false;
            this.dgvPlay.IsDataLoading = false;
            this.dgvPlay.ListColumn = ((System.Collections.Generic.List<object>)(resources.GetObject("dgvPlay.ListColumn")));
            this.dgvPlay.Location = new System.Drawing.Point(6, 56);
            this.dgvPlay.Name = "dgvPlay";
            this.dgvPlay.NeedReSort = false;
            this.dgvPlay.PageCount = 0;
            this.dgvPlay.PageIndex = 1;
            this.dgvPlay.PageSize = 20;
            this.dgvPlay.PageSortMode = PageSortMode.ThisPage;
            this.dgvPlay.RowHeadersVisible = false;
            this.dgvPlay.RowNoVisible = true;
            this.dgvPlay.RownumWidth = 40;
            this.dgvPlay.RowTemplate.Height = 23;
            this.dgvPlay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPlay.Size = new System.Drawing.Size(445, 322);
            this.dgvPlay.SortName = null;
            this.dgvPlay.SummaryRowSpace = 0;
            this.dgvPlay.TabIndex = 0;
            this.dgvPlay.TotalCount = 0;
            this.dgvPlay.UserKeyDowns = false;
            // 
            // index
            // 
            this.index.HeaderText = "序号";
            this.index.Name = "index";
            this.index.Width = 80;
            // 
            // filePath
            // 
            this.filePath.HeaderText = "文件路径";
            this.filePath.Name = "filePath";
            this.filePath.Width = 360;
            // 
            // FormSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(998, 514);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "终端设备管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSetting_FormClosing);
            this.Load += new System.EventHandler(this.FormSetting_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevice)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tpgSet.ResumeLayout(false);
            this.tpgSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tpgSheetPrint.ResumeLayout(false);
            this.tpgSheetPrint.PerformLayout();
            this.tpgPluItem.ResumeLayout(false);
            this.tabQRCode.ResumeLayout(false);
            this.tabQRCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picboxUrl)).EndInit();
            this.tabReg.ResumeLayout(false);
            this.tabReg.PerformLayout();
            this.tabSetdraw.ResumeLayout(false);
            this.tabSetdraw.PerformLayout();
            this.tabLabelPrint.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingDevice)).EndInit();
            this.gpPosPrintServer.ResumeLayout(false);
            this.gpPosPrintServer.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tabMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSrvPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlay)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabReg;
        private System.Windows.Forms.DataGridView dgvDevice;
        private System.Windows.Forms.BindingSource bindingDevice;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TabPage tpgSet;
        private System.Windows.Forms.TextBox tbxPrtFooter6;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbxPrtFooter5;
        private System.Windows.Forms.TextBox tbxPrtFooter4;
        private System.Windows.Forms.TextBox tbxPrtFooter3;
        private System.Windows.Forms.TextBox tbxPrtFooter2;
        private System.Windows.Forms.TextBox tbxPrtFooter1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnFile;
        private System.Windows.Forms.TextBox txtLocal;
        private System.Windows.Forms.Button btnReg;
        private System.Windows.Forms.TextBox txtserialNo;
        private System.Windows.Forms.TextBox txtRegNo;
        private System.Windows.Forms.Label lbltips;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_deviceId;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_deviceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_branchNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_posId;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_memo;
        private System.Windows.Forms.Button btnRemoveJpg;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnSelectJpg;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chx_soprintaddrtel;
        private System.Windows.Forms.Label lbPrintBranchName;
        private System.Windows.Forms.TextBox tbxPrintBranchName;
        private System.Windows.Forms.TabPage tpgPluItem;
        private ButtonEx btnSavePluitem;
        private ButtonEx btnKeySelect;
        private ButtonEx btnKeyDelete;
        private DataGridViewEx dgvItem;
        private System.Windows.Forms.TabPage tabQRCode;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.PictureBox picboxUrl;
        private TextBoxEx txtUrl;
        private ButtonEx btnUrl;
        private System.Windows.Forms.Label labelQRinfo;
        private System.Windows.Forms.TabPage tabSetdraw;
        private DataGridViewEx dgvPlay;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.DataGridViewTextBoxColumn index;
        private System.Windows.Forms.DataGridViewTextBoxColumn filePath;
        private System.Windows.Forms.TextBox txtVideoOrPIctext;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TabPage tpgSheetPrint;
        private System.Windows.Forms.TextBox tbx_branchNameSheet;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbx_sixSheet;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox tbx_fiveSheet;
        private System.Windows.Forms.TextBox tbx_fourSheet;
        private System.Windows.Forms.TextBox tbx_threeSheet;
        private System.Windows.Forms.TextBox tbx_twoSheet;
        private System.Windows.Forms.TextBox tbx_oneSheet;
        private System.Windows.Forms.TabPage tabLabelPrint;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btn_LabelPrint;
        private System.Windows.Forms.TabPage tabMain;
        private System.Windows.Forms.GroupBox gpPosPrintServer;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.NumericUpDown numSrvPort;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox combServHost;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lb_eshop;
        private System.Windows.Forms.TextBox eshopIp;
        private System.Windows.Forms.CheckBox cbx_onstock;
        private System.Windows.Forms.CheckBox cbx_scdinput;
        private System.Windows.Forms.CheckBox cbx_salemanuselast;
        private System.Windows.Forms.ComboBox combOddment;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbxDeviceCheckCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox combBranchNo;
    }
}
