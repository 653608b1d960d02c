namespace ServerAdmin
{
    partial class FormItemSelects
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemSelects));
            this.plTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.plMain = new System.Windows.Forms.Panel();
            this.tblLayout = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rdoBrand = new System.Windows.Forms.RadioButton();
            this.rdoSupcust = new System.Windows.Forms.RadioButton();
            this.rdoCls = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.plClsTree = new PanelEx(this.components);
            this.trvList = new TreeViewEx();
            this.panelEx1 = new PanelEx(this.components);
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnQuery = new ButtonEx(this.components);
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panelEx2 = new PanelEx(this.components);
            this.tlMain = new System.Windows.Forms.ToolStrip();
            this.dgvItem = new DataGridViewEx();
            this.plfooter = new System.Windows.Forms.Panel();
            this.btnChoose = new ButtonEx(this.components);
            this.btnConfirm = new ButtonEx(this.components);
            this.btnClose = new ButtonEx(this.components);
            this.plTitle.SuspendLayout();
            this.plMain.SuspendLayout();
            this.tblLayout.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.plClsTree.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.plfooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // plTitle
            // 
            this.plTitle.BackColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.plTitle.Controls.Add(this.lblTitle);
            this.plTitle.Location = new System.Drawing.Point(0, 1);
            this.plTitle.Name = "plTitle";
            this.plTitle.Size = new System.Drawing.Size(736, 55);
            this.plTitle.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(280, 18);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(93, 20);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "商品选择";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.tblLayout);
            this.plMain.Location = new System.Drawing.Point(0, 57);
            this.plMain.Name = "plMain";
            this.plMain.Size = new System.Drawing.Size(736, 440);
            this.plMain.TabIndex = 1;
            // 
            // tblLayout
            // 
            this.tblLayout.BackColor = System.Drawing.Color.FromArgb(222, 242, 242);
            this.tblLayout.ColumnCount = 2;
            this.tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 169F));
            this.tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout.Controls.Add(this.panel1, 0, 0);
            this.tblLayout.Controls.Add(this.plClsTree, 0, 1);
            this.tblLayout.Controls.Add(this.panelEx1, 1, 0);
            this.tblLayout.Controls.Add(this.panelEx2, 1, 1);
            this.tblLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblLayout.Location = new System.Drawing.Point(0, 0);
            this.tblLayout.Name = "tblLayout";
            this.tblLayout.RowCount = 3;
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tblLayout.Size = new System.Drawing.Size(736, 437);
            this.tblLayout.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(222, 227, 255);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(163, 59);
            this.panel1.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(222, 227, 255);
            this.panel3.Controls.Add(this.rdoBrand);
            this.panel3.Controls.Add(this.rdoSupcust);
            this.panel3.Controls.Add(this.rdoCls);
            this.panel3.Location = new System.Drawing.Point(3, 25);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(159, 28);
            this.panel3.TabIndex = 1;
            // 
            // rdoBrand
            // 
            this.rdoBrand.AutoSize = true;
            this.rdoBrand.BackColor = System.Drawing.Color.Transparent;
            this.rdoBrand.ForeColor = System.Drawing.Color.Black;
            this.rdoBrand.Location = new System.Drawing.Point(46, 5);
            this.rdoBrand.Name = "rdoBrand";
            this.rdoBrand.Size = new System.Drawing.Size(47, 16);
            this.rdoBrand.TabIndex = 13;
            this.rdoBrand.TabStop = true;
            this.rdoBrand.Text = "品牌";
            this.rdoBrand.UseVisualStyleBackColor = false;
            this.rdoBrand.CheckedChanged += new System.EventHandler(this.rdoBrand_CheckedChanged);
            // 
            // rdoSupcust
            // 
            this.rdoSupcust.AutoSize = true;
            this.rdoSupcust.BackColor = System.Drawing.Color.Transparent;
            this.rdoSupcust.ForeColor = System.Drawing.Color.Black;
            this.rdoSupcust.Location = new System.Drawing.Point(94, 4);
            this.rdoSupcust.Name = "rdoSupcust";
            this.rdoSupcust.Size = new System.Drawing.Size(59, 16);
            this.rdoSupcust.TabIndex = 12;
            this.rdoSupcust.TabStop = true;
            this.rdoSupcust.Text = "供应商";
            this.rdoSupcust.UseVisualStyleBackColor = false;
            this.rdoSupcust.CheckedChanged += new System.EventHandler(this.rdoSupcust_CheckedChanged);
            // 
            // rdoCls
            // 
            this.rdoCls.AutoSize = true;
            this.rdoCls.BackColor = System.Drawing.Color.Transparent;
            this.rdoCls.ForeColor = System.Drawing.Color.Black;
            this.rdoCls.Location = new System.Drawing.Point(1, 5);
            this.rdoCls.Name = "rdoCls";
            this.rdoCls.Size = new System.Drawing.Size(47, 16);
            this.rdoCls.TabIndex = 11;
            this.rdoCls.TabStop = true;
            this.rdoCls.Text = "类别";
            this.rdoCls.UseVisualStyleBackColor = false;
            this.rdoCls.CheckedChanged += new System.EventHandler(this.rdoCls_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(222, 227, 231);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(158, 20);
            this.panel2.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "分类信息";
            // 
            // plClsTree
            // 
            this.plClsTree.BackColor = System.Drawing.Color.FromArgb(222, 227, 255);
            this.plClsTree.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.plClsTree.BorderType = System.Windows.Forms.DockStyle.None;
            this.plClsTree.Controls.Add(this.trvList);
            this.plClsTree.Location = new System.Drawing.Point(3, 68);
            this.plClsTree.Name = "plClsTree";
            this.plClsTree.Size = new System.Drawing.Size(163, 358);
            this.plClsTree.TabIndex = 3;
            // 
            // trvList
            // 
            this.trvList.DispalyNo = true;
            this.trvList.ImageIndex = 0;
            this.trvList.Location = new System.Drawing.Point(6, 7);
            this.trvList.Name = "trvList";
            this.trvList.Root = null;
            this.trvList.SelectedImageIndex = 0;
            this.trvList.Size = new System.Drawing.Size(152, 344);
            this.trvList.TabIndex = 0;
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.FromArgb(222, 227, 255);
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.panel6);
            this.panelEx1.Controls.Add(this.panel5);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(172, 3);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(561, 59);
            this.panelEx1.TabIndex = 4;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.btnQuery);
            this.panel6.Controls.Add(this.txtFilter);
            this.panel6.Controls.Add(this.label3);
            this.panel6.Location = new System.Drawing.Point(2, 25);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(558, 28);
            this.panel6.TabIndex = 19;
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(469, 2);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 16;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.ForeColor = System.Drawing.Color.Black;
            this.txtFilter.Location = new System.Drawing.Point(58, 5);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(394, 21);
            this.txtFilter.TabIndex = 15;
            this.txtFilter.Text = "可输入商品编码、自编码、商品名称、类别、品牌、单位、价格等作为关键字进行搜索";
            this.txtFilter.WordWrap = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "关键字：";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(222, 227, 231);
            this.panel5.Controls.Add(this.label2);
            this.panel5.Location = new System.Drawing.Point(0, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(560, 20);
            this.panel5.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "查询商品";
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.FromArgb(222, 227, 255);
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.tlMain);
            this.panelEx2.Controls.Add(this.dgvItem);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(172, 68);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(561, 358);
            this.panelEx2.TabIndex = 5;
            // 
            // tlMain
            // 
            this.tlMain.Location = new System.Drawing.Point(0, 0);
            this.tlMain.Name = "tlMain";
            this.tlMain.Size = new System.Drawing.Size(561, 25);
            this.tlMain.TabIndex = 1;
            this.tlMain.Text = "toolStrip1";
            // 
            // dgvItem
            // 
            this.dgvItem.AllowPaging = false;
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.dgvItem.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(231, 234, 237);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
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
            this.dgvItem.Location = new System.Drawing.Point(2, 28);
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
            this.dgvItem.Size = new System.Drawing.Size(554, 325);
            this.dgvItem.SortName = null;
            this.dgvItem.SummaryRowSpace = 0;
            this.dgvItem.TabIndex = 0;
            this.dgvItem.TotalCount = 0;
            this.dgvItem.UserKeyDowns = false;
            this.dgvItem.Click += new System.EventHandler(this.dgvItem_Click);
            this.dgvItem.DoubleClick += new System.EventHandler(this.dgvItem_DoubleClick);
            this.dgvItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvItem_KeyDown);
            // 
            // plfooter
            // 
            this.plfooter.BackColor = System.Drawing.Color.FromArgb(222, 232, 242);
            this.plfooter.Controls.Add(this.btnChoose);
            this.plfooter.Controls.Add(this.btnConfirm);
            this.plfooter.Controls.Add(this.btnClose);
            this.plfooter.Location = new System.Drawing.Point(1, 500);
            this.plfooter.Name = "plfooter";
            this.plfooter.Size = new System.Drawing.Size(735, 48);
            this.plfooter.TabIndex = 2;
            // 
            // btnChoose
            // 
            this.btnChoose.ForeColor = System.Drawing.Color.Transparent;
            this.btnChoose.Location = new System.Drawing.Point(371, 10);
            this.btnChoose.Name = "btnChoose";
            this.btnChoose.Size = new System.Drawing.Size(75, 23);
            this.btnChoose.TabIndex = 2;
            this.btnChoose.Text = "选择";
            this.btnChoose.UseVisualStyleBackColor = true;
            this.btnChoose.Click += new System.EventHandler(this.btnChoose_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.ForeColor = System.Drawing.Color.Transparent;
            this.btnConfirm.Location = new System.Drawing.Point(485, 10);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnClose
            // 
            this.btnClose.ForeColor = System.Drawing.Color.Transparent;
            this.btnClose.Location = new System.Drawing.Point(600, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "退出";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormItemSelects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            this.ClientSize = new System.Drawing.Size(736, 548);
            this.ControlBox = false;
            this.Controls.Add(this.plfooter);
            this.Controls.Add(this.plMain);
            this.Controls.Add(this.plTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormItemSelects";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "预设商品选择";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormItemSelects_FormClosed);
            this.Load += new System.EventHandler(this.FormItemSelects_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormItemSelects_KeyDown);
            this.plTitle.ResumeLayout(false);
            this.plTitle.PerformLayout();
            this.plMain.ResumeLayout(false);
            this.tblLayout.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.plClsTree.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.plfooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel plTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel plMain;
        private System.Windows.Forms.TableLayoutPanel tblLayout;
        private System.Windows.Forms.Panel plfooter;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rdoBrand;
        private System.Windows.Forms.RadioButton rdoSupcust;
        private System.Windows.Forms.RadioButton rdoCls;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtFilter;
        private PanelEx plClsTree;
        private PanelEx panelEx1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel6;
        private PanelEx panelEx2;
        private ButtonEx btnQuery;
        private ButtonEx btnClose;
        private DataGridViewEx dgvItem;
        private System.Windows.Forms.ToolStrip tlMain;
        private TreeViewEx trvList;
        private ButtonEx btnConfirm;
        private ButtonEx btnChoose;
    }
}
