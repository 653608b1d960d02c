/*
 * Runs a product-picker dialog: three radio buttons choose whether the left tree lists classes,
 * brands or suppliers, and the tree node plus the keyword box drive a product query into dgvItem.
 * QueryData reads the controls on the UI thread into a t_bd_item_info_select model, then GetData
 * runs either on a new worker thread or inline, turns the model into % patterns, calls
 * MicrPOS.GetSelectPluItemInfo, and hands the table to RefreshStatus, which moves back to the UI
 * thread to bind the grid and re-enable the controls. The rows the user selects reach subscribers
 * through SelectItemsCallback, raised by Confirm from the toolbar, the buttons, Enter and cell
 * double-click. The four-argument constructor has to be used: it sets up the grid columns, the
 * toolbar and the tree, and it sets the starting radio button, which fills the tree and can start
 * the first query. _thread, _lockObj and _isDispose are shared between the UI thread and the query
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using PosServer.Model;
using ServerAdmin.Properties;
using Server.Common;
using System.Drawing.Design;

namespace ServerAdmin
{
    /// <summary>
    /// 商品选择
    /// </summary>
    public partial class FormItemSelects : Form
    {
        #region 定义

        //线程对象声明(线程是为了用户界面操作流畅，但有Windows的线程合并限制,没有高速显示时间间隔)
        private Thread _thread;
        //是否是查询,非访问
        private bool isQuery = false;
        /// <summary>
        /// 线程锁
        /// </summary>
        private object _lockObj = new object();
        /// <summary>
        /// 服务器信息
        /// </summary>
        private WcfServerInfo _wcfServerInfo;

        //窗体是否已关闭-从CS窗体关闭程序上判断的判别
        private bool _isDispose = false;

        //商品选择过滤模式
        private FilterMode _filterMode;
        //过渡商品选择-Tree的过滤值
        private string _filterValue = string.Empty;

        /// <summary>
        /// 树形结构切换的商品选择
        /// true:是树形结构切换的商品选择
        /// false:不是树形结构切换的商品选择
        /// </summary>
        private bool _isFilterTree = false;


        #endregion

        #region 自定义事件相关

        #region SelectItemsCallback

        /// <summary>
        /// 自定义事件对象.
        /// </summary>
        /// <param name="sender">来源对象.</param>
        /// <param name="e">事件参数.</param>
        public delegate void SelectItemsCallbackHandler(object sender, SelectItemEventArgs e);
        /// <summary>
        /// 商品选择的回调事件
        /// </summary>
        public event SelectItemsCallbackHandler SelectItemsCallback;

        #endregion

        #endregion

        #region 构造函数


        /// <summary>
        /// 构造
        /// </summary>
        public FormItemSelects()
        {
            // Creates every control; the four-argument constructor chains here through : this(),
            // so the grid, tree and radio buttons exist before it configures them.
            InitializeComponent();
        }

        /// <summary>
        /// 构造 含4个参数
        /// </summary>
        /// <param name="filterMode">过滤模式</param>
        /// <param name="filterValue">过滤值</param>
        /// <param name="isFilterTree">是否是树形结构切换的商品选择</param>
        /// <param name="wcfServerInfo">服务器信息</param>
        public FormItemSelects(FilterMode filterMode, string filterValue, bool isFilterTree, WcfServerInfo wcfServerInfo)
            : this()
        {
            //过滤模式
            _filterMode = filterMode;
            //过滤值
            _filterValue = SIString.TryStr(filterValue);
            //是否是树形结构切换的商品选择
            _isFilterTree = isFilterTree;
            //保存服务器信息
            _wcfServerInfo = wcfServerInfo;

            //商品选择-列表列
            dgvItem.ListColumn = GetSelectItemColums();
            //选择列表控件列初始化
            SetDataGridViewColumns(dgvItem, Name, 1);
            //导航树-去除Tab
            trvList.TabStop = false;
            panel1.TabStop = false;

            //加载工具栏
            LoadToolBar();

            //导航树-商品类别
            trvList.newRoot();

            // Removing the handler before adding it keeps exactly one subscription. From here on,
            // every node selection, including the programmatic ones in the switch below, runs
            // QueryData(true, true).
            trvList.AfterSelect -= new TreeViewEventHandler(trvList_AfterSelect);
            trvList.AfterSelect += new TreeViewEventHandler(trvList_AfterSelect);

            //商品列表-整行选择
            dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            //商品列表-可多选
            dgvItem.MultiSelect = true;
            //绑定双击事件
            dgvItem.CellDoubleClick -= dgvItem_CellDoubleClick;
            // Same remove-then-add pattern. A cell double-click raises Confirm, while the
            // designer's DoubleClick handler only moves focus back to the keyword box.
            dgvItem.CellDoubleClick += dgvItem_CellDoubleClick;
            //不显示提示
            dgvItem.ShowCellToolTips = false;

            //根据过滤模式填写选择项
            switch (_filterMode)
            {
                // Checking the radio raises rdoSupcust_CheckedChanged, which refills the tree and
                // selects its root, and that selection already starts a threaded query. A matching
                // child selected below starts a second query, which aborts the first if it is
                // still in the Running state.
                case FilterMode.Supplier:
                    rdoSupcust.Checked = true;
                    //Supplier
                    if (trvList.Nodes[0].Nodes.Count > 0)
                    {
                        // Only the direct children of the root are searched, so a supplier deeper
                        // in the tree is never preselected and the root stays selected.
                        foreach (TreeNode tn in trvList.Nodes[0].Nodes)
                        {
                            if (tn.Tag != null)
                            {
                                // Both sides pass through SIString.TryStr, and the first node
                                // whose tag matches wins because of the break.
                                if (SIString.TryStr(tn.Tag) == _filterValue)
                                {
                                    trvList.SelectedNode = tn;
                                    break;
                                }
                            }
                        }
                    }
                    break;
                case FilterMode.Brand:
                    rdoBrand.Checked = true;
                    //Brand
                    if (trvList.Nodes[0].Nodes.Count > 0)
                    {
                        foreach (TreeNode tn in trvList.Nodes[0].Nodes)
                        {
                            if (tn.Tag != null)
                            {
                                // Unlike the supplier case, the tag is trimmed here, so a tag of
                                // "B01 " still matches a filter value of "B01".
                                if (tn.Tag.ToString().Trim() == _filterValue)
                                {
                                    trvList.SelectedNode = tn;
                                    break;
                                }
                            }
                        }
                    }

                    break;
                // The keyword box is filled before the radio is checked. As a result the root-node
                // query started by the selection below already uses this keyword, and
                // FormItemSelects_Load later sees a non-placeholder keyword and runs its own
                // inline query. If _filterValue is empty the box becomes "", and Load skips its
                // query.
                case FilterMode.Cls:
                    //查询商品
                    txtFilter.Text = _filterValue;
                    isQuery = true;
                    rdoCls.Checked = true;
                    //商品类别树选择根
                    trvList.SelectedNode = trvList.Nodes[0];
                    return;
                // No radio button is checked here, so GetSelectType yields NONE until the user
                // picks a mode.
                default:
                    txtFilter.Focus();
                    break;
            }
        }

        #endregion

        #region 事件处理

        /// <summary>
        /// Close raises FormClosed, which sets _isDispose so that late query results are dropped.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            //关闭
            Close();            
        }

        /// <summary>
        /// 快捷查询
        /// </summary>
        /// <param name="IsNodeSelect">是否是树查询</param>
        /// <param name="IsThread">是否使用线程</param>
        public void QueryData(bool IsNodeSelect, bool IsThread)
        {
            // IsNodeSelect is true only for tree selections, and IsThread is false only for the
            // inline query from Load. For example, btnQuery passes (false, true): the keyword is
            // combined with whatever node is selected, and the work runs on a new thread.
            try
            {
                //线程正在运行的情况下先终止
                if (IsThread)
                {
                    // Only a thread in the Running state is aborted. A thread in any other state,
                    // such as one blocked on _lockObj or inside the server call, is left alone,
                    // and the lock in GetData makes the next one wait for it.
                    if (_thread != null && _thread.ThreadState == System.Threading.ThreadState.Running)
                    {
                        _thread.Abort();
                        // Blocks the calling thread, normally the UI thread, for 1000 ms after an
                        // abort before the next query is set up.
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                //加载中显示
                DataLoadingStatus(true);

                // Every control is read here on the calling thread, so GetData works only from
                // this model and never touches a control directly.
                t_bd_item_info_select model = new t_bd_item_info_select();
                model.SelectType = GetSelectType();
                string selectValue = string.Empty;
                // Level 0 is the root node. Selecting the root leaves selectValue empty, which
                // GetData turns into "%" for the chosen mode; a deeper node contributes its Tag,
                // such as a class code.
                if (trvList.SelectedNode != null && trvList.SelectedNode.Level != 0)
                {
                    selectValue = SIString.TryStr(trvList.SelectedNode.Tag);
                }

                model.StrSelect = selectValue;
                model.IsSelectWhere = !IsNodeSelect;

                // The designer's placeholder text counts as no keyword. The same literal is
                // checked in FormItemSelects_Load, so all three places must stay identical.
                if (txtFilter.Text.Trim() == "可输入商品编码、自编码、商品名称、类别、品牌、单位、价格等作为关键字进行搜索")
                {
                    model.StrWhere = "";
                }
                else
                {
                    model.StrWhere = txtFilter.Text.Trim();
                }

                model.IsSelectSingle = false;
                // On the threaded path, Start returns at once and the model reaches GetData as its
                // object argument. Inline, GetData and RefreshStatus run to completion on the UI
                // thread before QueryData returns.
                if (IsThread)
                {
                    _thread = new Thread(GetData);
                    _thread.Start(model);
                }
                else
                {
                    GetData(model);
                }
            }
            catch (Exception ex)
            {
                // Only failures before or during Start land here, because exceptions inside the
                // worker thread are not caught by this block. The rethrow carries just the
                // original message in a new Exception.
                DataLoadingStatus(false);
                if (IsThread)
                {
                    if (_thread != null && _thread.ThreadState == System.Threading.ThreadState.Running)
                    {
                        _thread.Abort();
                    }
                }
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 查询时列表禁用与查询时禁用
        /// </summary>
        /// <param name="isLoading">isLoading=true 开始查询</param>
        private void DataLoadingStatus(bool isLoading)
        {
            //开始查询
            if (isLoading)
            {
                //查询时禁用
                plClsTree.Enabled = false;
                //查询时禁用
                btnQuery.Enabled = false;
                //查询时列表禁用
                dgvItem.IsDataLoading = true;
                //禁用按钮
                tlMain.Items[0].Enabled = false;
                //禁用按钮
                tlMain.Items[1].Enabled = false;
                // Items[0] and Items[1] are the two buttons LoadToolBar adds, so LoadToolBar must
                // run before any query. Clearing the bound table empties the grid while the query
                // runs.
                if (dgvItem.DtSource != null)
                    dgvItem.DtSource.Clear();
                dgvItem.Refresh();
            }
            //完成查询
            else
            {
                //查询后启用
                plClsTree.Enabled = true;
                //查询后启用
                btnQuery.Enabled = true;
                //启用按钮
                tlMain.Items[0].Enabled = true;
                //启用按钮
                tlMain.Items[1].Enabled = true;
                //查询后列表启用
                dgvItem.IsDataLoading = false;
                // No rebinding happens here; RefreshStatus binds the new table before calling
                // this.
                dgvItem.Refresh();
                
            }
        }


        /// <summary>
        /// 根据导航树选择节点的类型,获得对应的出参类型
        /// </summary>
        /// <returns>出参类型的</returns>
        private ItemSelectType GetSelectType()
        {
            // The three radio buttons share panel3, so at most one is checked, and they are tested
            // in the order class, brand, supplier.
            if (rdoCls.Checked)
            {
                return ItemSelectType.ItemCls;
            }
            else if (rdoBrand.Checked)
            {
                return ItemSelectType.ItemBrand;
            }
            else if (rdoSupcust.Checked)
            {
                return ItemSelectType.ItemSupcust;
            }
            // With NONE, GetData skips all three branches and passes empty strings, not "%", as
            // the class, brand and supplier codes.
            return ItemSelectType.NONE;
        }

        /// <summary>
        /// 加载工具栏
        /// </summary>
        private void LoadToolBar()
        {
            //工具栏
            tlMain.Items.Add("全部选择(&A)", Resources.sheet_detail_select, tlMain_AllSelect);
            // Added second, so it is Items[1]. The & marks Alt+E as the mnemonic, just as "&A"
            // gives Alt+A to the first item.
            tlMain.Items.Add("选择(&E)", Resources.sheet_detail_select2, tlMain_Select);
        }

        /// <summary>
        /// 全部选择
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void tlMain_AllSelect(object sender, EventArgs e)
        {
            // The constructor sets FullRowSelect and MultiSelect, so this marks every row as
            // selected; it does not raise the callback.
            foreach (DataGridViewRow row in dgvItem.Rows)
            {
                row.Selected = true;
            }
        }

        /// <summary>
        /// 选择
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void tlMain_Select(object sender, EventArgs e)
        {
            Confirm();
        }

        private void Confirm()
        {
            // dgvItem.SelectedRows is passed directly with null for the first two arguments. The
            // event is raised even when no row is selected, in which case subscribers get an empty
            // collection.
            SelectItemEventArgs e = new SelectItemEventArgs(null, null, dgvItem.SelectedRows);
            // With no subscriber, Confirm does nothing, and btnConfirm still closes the form.
            if (SelectItemsCallback != null)
            {
                SelectItemsCallback(this, e);
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="obj">t_bd_item_info_select</param>
        public void GetData(object obj)
        {

           
            // Serialises queries: an inline query and a worker thread, or two worker threads,
            // never call the server at the same time; a later caller waits here.
            lock (_lockObj)
            {
                if (obj == null)
                {
                    return;
                }

                //计时
                Stopwatch sw = new Stopwatch();
                sw.Start();

                string clsNo = string.Empty;
                string brandNo = string.Empty;
                string supcustNo = string.Empty;
                string rem = string.Empty;


                t_bd_item_info_select itemInfoSelect = obj as t_bd_item_info_select;

                // Example: in class mode with node tag "0102", clsNo becomes "0102%" while brandNo
                // and supcustNo become "%". With the root selected, all three become "%".
                if (itemInfoSelect.SelectType == ItemSelectType.ItemCls)
                {
                    if (itemInfoSelect.StrSelect == string.Empty)
                    {
                        clsNo = "%";
                    }
                    else
                    {
                        clsNo = itemInfoSelect.StrSelect + "%";
                    }
                    brandNo = "%";
                    supcustNo = "%";
                }
                else if (itemInfoSelect.SelectType == ItemSelectType.ItemBrand)
                {
                    if (itemInfoSelect.StrSelect == string.Empty)
                    {
                        brandNo = "%";
                    }
                    else
                    {
                        brandNo = itemInfoSelect.StrSelect + "%";
                    }
                    clsNo = "%";
                    supcustNo = "%";
                }
                else if (itemInfoSelect.SelectType == ItemSelectType.ItemSupcust)
                {
                    if (itemInfoSelect.StrSelect == string.Empty)
                    {
                        supcustNo = "%";
                    }
                    else
                    {
                        supcustNo = itemInfoSelect.StrSelect + "%";
                    }
                    clsNo = "%";
                    brandNo = "%";
                }
                rem = itemInfoSelect.StrWhere;

                // Example: keyword "milk" becomes "%milk%", and an empty or null keyword becomes
                // "%".
                rem = string.IsNullOrEmpty(rem) ? "%" : "%" + rem + "%";
                //取得商品信息
                DataSet dtsItem = MicrPOS.GetSelectPluItemInfo(this._wcfServerInfo, clsNo, brandNo, supcustNo, rem);

                //计时
                sw.Stop();

                // The stopwatch stops before this point, so the reported milliseconds cover
                // pattern building and the MicrPOS call but not the grid binding.
                ControlRefresh cr = new ControlRefresh();
                cr.DtSource = dtsItem.Tables[0];
                cr.ListTitleText = "列表信息" + "[耗时:" + sw.ElapsedMilliseconds + "毫秒]";
                //修改列表显示
                RefreshStatus(cr);

                // isQuery ends up true when the last query returned no rows and false otherwise.
                if (dtsItem.Tables[0].Rows.Count > 0)
                {
                    isQuery = false;
                }
                else
                {
                    isQuery = true;
                }
            }
            
        }


        /// <summary>
        /// 属性表格的属性
        /// </summary>
        public class ControlRefresh
        {
            /// <summary>
            /// 标题
            /// </summary>
            public string ListTitleText { get; set; }
            /// <summary>
            /// 属性表格的属性
            /// </summary>
            public DataTable DtSource { get; set; }

        }

        /// <summary>
        /// Has the same signature as RefreshStatus, so the method can re-post itself to the UI
        /// thread.
        /// </summary>
        private delegate void RefreshEvent(ControlRefresh model);
        /// <summary>
        /// 刷新状态
        /// </summary>
        /// <param name="model">属性表格的属性</param>
        public void RefreshStatus(ControlRefresh model)
        {
            //多线程情况下修改控件状态
            if (dgvItem.InvokeRequired)
            {
                // BeginInvoke returns without waiting. The worker then leaves GetData and releases
                // the lock, possibly before the grid has been bound on the UI thread.
                RefreshEvent re = new RefreshEvent(RefreshStatus);
                BeginInvoke(re, model);
                return;
            }

            //窗体已关闭时就不用继续了
            if (_isDispose)
            {
                // _isDispose is set in FormClosed, so results that arrive after the dialog closes
                // are dropped and the controls stay disabled.
                return;
            }

            //判断是否设置列表数据源
            if (model.DtSource != null)
            {
                // Only a non-null table replaces the grid source and rebinds. With null, the old
                // source stays and the controls are still re-enabled below.
                dgvItem.DtSource = model.DtSource;
                //窗体已关闭时就不用继续了
                if (_isDispose)
                {
                    return;
                }
                dgvItem.DataBind();
                if (dgvItem.RowCount > 0)
                {
                    // Selecting the first row means Enter, Choose or Confirm right after a query
                    // returns that row.
                    dgvItem.Rows[0].Selected = true;
                }
            }

            //完成查询
            DataLoadingStatus(false);
        }

        /// <summary>
        /// 载入时
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void FormItemSelects_Load(object sender, EventArgs e)
        {


            // In Cls mode the constructor has already started a threaded query. This inline call
            // does not abort that thread, because IsThread is false; the lock in GetData makes the
            // two run one after the other.
            txtFilter.Focus();
            if (txtFilter.Text.Trim() != "" && txtFilter.Text.Trim() != "可输入商品编码、自编码、商品名称、类别、品牌、单位、价格等作为关键字进行搜索")
            {
                //获取数据
                QueryData(false, false);
                // Selecting the keyword lets the next typed text replace it.
                txtFilter.SelectAll();
            }
        }

       

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">FormClosedEventArgs</param>
        private void FormItemSelects_FormClosed(object sender, FormClosedEventArgs e)
        {
            //窗体已关闭
            _isDispose = true;
        }

        /// <summary>
        /// 改变节点后触发
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">TreeViewEventArgs</param>
        private void trvList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //获取数据
            QueryData(true, true);


        }

        /// <summary>
        /// 商品选择-列表列初始化
        /// </summary>
        public List<object> GetSelectItemColums()
        {
            //商品选择-列表列初始化
            return new List<object>()
                    {
                        new DataColumnParm("item_no", "货号", 120),            // 货号
                        new DataColumnParm("item_subno", "自编码"),      // 自编码
                        new DataColumnParm("item_name", "品名",150),         // 品名
                        new DataColumnParm("sale_price", "零售价",60,AlignmentMethod.Right,false, GlobalFormatType.Price, PriceGrantType.SalePrice), // 零售价
                        new DataColumnParm("vip_price", "会员价",60, AlignmentMethod.Right, false, GlobalFormatType.Price, PriceGrantType.VipPrice), // 会员价
                        new DataColumnParm("unit_no", "单位", 60), // 单位
                        new DataColumnParm("item_size", "规格", 60), // 规格
                        new DataColumnParm("item_rem", "助记码"), // 助记码
                        new DataColumnParm("item_brand", "品牌编码",120), // 品牌编码
                        new DataColumnParm("item_brandname", "品牌名称"), // 品牌名称
                        new DataColumnParm("item_clsno", "类别编码",120), // 类别编码
                        new DataColumnParm("item_clsname", "类别名称"), // 类别名称
                        new DataColumnParm("main_supcust", "主供应商",120), // 主供应商
                        new DataColumnParm("sup_name", "主供应商名称",180), // 主供应商名称
                    };
        }

        /// <summary>
        /// 列表控件初始化
        /// </summary>
        /// <param name="grid">列表</param>
        /// <param name="frmId">窗体编号</param>
        /// <param name="tableId">表格编号</param>
        public void SetDataGridViewColumns(DataGridViewEx grid, string frmId, int tableId)
        {
            // In design mode the columns are not cleared and no row-number column is added, but
            // ResetColumns still runs for every ListColumn entry below.
            if (!DesignMode)
            {
                //列表数据
                if (grid.ListColumn.Count <= 0) throw new ArgumentNullException("还没有初始化列表！");

                // Clearing first and turning off auto-generation means only the listed columns
                // appear; table columns that are not in ListColumn stay hidden after DataBind.
                grid.Columns.Clear();
                grid.AutoGenerateColumns = false;

                //显示行号
                if (grid.RowNoVisible)
                {
                    // This row-number column has no DataPropertyName, so it is not bound to any
                    // table column, and it always comes first.
                    grid.Columns.Add("rownum", "行号");
                    grid.Columns["rownum"].Width = 60;
                    grid.Columns["rownum"].ReadOnly = true;
                    grid.Columns["rownum"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                }
            }

            //列表静态和自定义列表全部加载
            foreach (DataColumnParm li in grid.ListColumn)
            {
                // Columns are added in list order, so the grid order follows GetSelectItemColums.
                // Each element is cast to DataColumnParm by the foreach.
                ResetColumns(grid, li);
            }


        }

        /// <summary>
        /// 列表初始化
        /// </summary>
        /// <param name="grid">列表</param>
        /// <param name="li">列对象</param>
        private void ResetColumns(DataGridViewEx grid, DataColumnParm li)
        {

            // ColumnCtl picks the column type; any value other than CombBox or CheckBox gives a
            // text column.
            if (li.ColumnCtl == ColumnControl.CombBox)
            {
                DataGridViewComboBoxColumn cbo = new DataGridViewComboBoxColumn();
                cbo.Name = li.ColumnName;
                cbo.DataPropertyName = li.ColumnName;
                cbo.HeaderText = li.HeadText;
                cbo.Visible = li.IsVisiable;
                cbo.ReadOnly = li.IsReadonly;
                cbo.Width = li.Width;

                // DtData must have at least two columns. Its first column is the value, and its
                // second is displayed.
                cbo.ValueMember = li.DtData.Columns[0].ColumnName;
                cbo.DisplayMember = li.DtData.Columns[1].ColumnName;
                cbo.DataSource = li.DtData;
                // Cells draw without a drop-down button. The Tag keeps the DataColumnParm with the
                // column, as it does for the other two column types.
                cbo.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                cbo.Tag = li;
                grid.Columns.Add(cbo);
            }
            else if (li.ColumnCtl == ColumnControl.CheckBox)
            {
                DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
                chk.Name = li.ColumnName;
                chk.DataPropertyName = li.ColumnName;
                chk.HeaderText = li.HeadText;
                chk.Visible = li.IsVisiable;
                chk.ReadOnly = li.IsReadonly;
                chk.Width = li.Width;
                // The check box reads and writes the strings "1" and "0", so the bound column must
                // hold those string values.
                chk.ValueType = typeof(String);
                chk.TrueValue = "1";
                chk.FalseValue = "0";
                chk.Tag = li;
                grid.Columns.Add(chk);
            }
            else
            {
                DataGridViewTextBoxColumn txt = new DataGridViewTextBoxColumn();
                txt.HeaderText = li.HeadText;
                txt.Name = li.ColumnName;
                txt.DataPropertyName = li.ColumnName;
                txt.ReadOnly = li.IsReadonly;
                txt.Width = li.Width;
                txt.DefaultCellStyle.Alignment = GetAlignment(li.Direction);
                txt.Tag = li;
                txt.Visible = li.IsVisiable;

                // Editable text columns get grid.Editcolor, which the designer sets to Snow, as
                // their background; read-only columns keep the default colour.
                if (txt.ReadOnly == false)
                {
                    txt.DefaultCellStyle.BackColor = grid.Editcolor;
                }

                //格式化
                txt.DefaultCellStyle.Format = li.GlobalFormatString;

                grid.Columns.Add(txt);
            }

        }

        /// <summary>
        /// 对齐方式
        /// </summary>
        /// <param name="direction">对齐方式</param>
        private DataGridViewContentAlignment GetAlignment(AlignmentMethod direction)
        {
            // Only Right and Center map explicitly, and any other value aligns left. The two price
            // columns use Right.
            if (direction == AlignmentMethod.Right)
            {
                return DataGridViewContentAlignment.MiddleRight;
            }
            else if (direction == AlignmentMethod.Center)
            {
                return DataGridViewContentAlignment.MiddleCenter;
            }
            else
            {
                //default left
                return DataGridViewContentAlignment.MiddleLeft;
            }
        }

        

        /// <summary>
        /// 双击列表时回调函数，返回选择值
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void dgvItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            
           // Confirm ignores the event arguments, so double-clicking a header cell also raises the
           // callback with the current selection.
           Confirm();

        }

        private void rdoCls_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the radio turning on and for the one turning off, and
            // only the checked one rebuilds the tree.
            if (rdoCls.Checked)
            {
                trvList.Nodes.Clear();
                // DispalyNo is true only in class mode; the supplier and brand handlers set it to
                // false.
                trvList.DispalyNo = true;


                // In filtered-tree mode the user cannot switch modes, because the other two radio
                // buttons are disabled.
                if (_isFilterTree)
                {
                    rdoBrand.Enabled =  false;
                    rdoCls.Enabled = true;
                    rdoSupcust.Enabled = false;

                    //取得商品类别信息
                    DataSet dtsCls = MicrPOS.GetClsData(_wcfServerInfo, _filterValue);

                    // The root text comes from the third column of the first row, so an empty
                    // class table makes Rows[0] throw here.
                    trvList.TreeNodeFill(dtsCls.Tables[0],
                                    dtsCls.Tables[0].Rows[0].ItemArray[2].ToString(),
                                    "item_clsno", "item_clsname", "cls_row_id");
                }
                else
                {
                    //取得商品类别信息
                    DataSet dtsCls = MicrPOS.GetClsDataAll(_wcfServerInfo);
                    //拿到数据集
                    DataTable dt = dtsCls.Tables[0];
                    //循环找了所有类别编码为"LB"的项,这些项为最底层的根类别,且父类别编号不为空的,修改为父类别编码为空的,
                    //使这些项为最底层
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Rows are edited in place in the fetched table before the fill, so the
                        // tree sees the cleared parent.
                        if (SIString.TryStr(dr["item_clsno"]) == "LB" && SIString.TryStr(dr["cls_parent"]) != string.Empty)
                        {
                            dr["cls_parent"] = string.Empty;
                        }
                    }
                    //将总类别做顶级根加入树形结构
                    trvList.TreeNodeFill(dt, "商品类别","item_clsno", "item_clsname", "cls_parent");
                }


            }

            // Unlike the supplier and brand handlers, no node is selected here, so switching to
            // classes starts no query; the constructor's Cls case selects the root itself. The
            // focus call also runs for the radio that is turning off.
            txtFilter.Focus();
        }

        private void rdoSupcust_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoSupcust.Checked)
            {
                trvList.Nodes.Clear();
                trvList.DispalyNo = false;

                // The filtered fetch passes _filterValue to GetSupData, while the unfiltered
                // branch loads every supplier.
                if (_isFilterTree)
                {
                    rdoBrand.Enabled = false;
                    rdoCls.Enabled = false;
                    rdoSupcust.Enabled = true;
                    //取得供应信息
                    DataSet dtsCls = MicrPOS.GetSupData(_wcfServerInfo, _filterValue);

                    trvList.TreeNodeFill(dtsCls.Tables[0], 
                        "供应商", "supcust_no", "sup_name");
                }
                else
                {
                    //取得供应信息
                    DataSet dtsCls = MicrPOS.GetSupDataAll(_wcfServerInfo);

                    trvList.TreeNodeFill(dtsCls.Tables[0],
                        "供应商", "supcust_no", "sup_name");
                } 


                // Selecting the root fires AfterSelect, which runs QueryData(true, true) with an
                // empty StrSelect. Switching to suppliers therefore lists all items, narrowed only
                // by the current keyword.
                trvList.SelectedNode = trvList.Nodes[0];
            }
        }

        private void rdoBrand_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoBrand.Checked)
            {
                trvList.Nodes.Clear();
                trvList.DispalyNo = false;

                if (_isFilterTree)
                {
                    rdoBrand.Enabled = true;
                    rdoCls.Enabled = false;
                    rdoSupcust.Enabled = false;

                    // AppCode chooses the fetch: an exact "eshop5" is tested first, then any
                    // AppCode containing "isszmv", and everything else uses GetBrandData.
                    DataSet dtsBrand;

                    //ESHOP
                    if (_wcfServerInfo.AppCode == "eshop5")
                    {
                        dtsBrand = MicrPOS.GetBrandDataEshop(this._wcfServerInfo, _filterValue);
                    }
                    //周末会员
                    else if (_wcfServerInfo.AppCode.Contains("isszmv"))
                    {
                        dtsBrand = MicrPOS.GetBrandDataZm(this._wcfServerInfo, _filterValue);
                    }
                    else
                    {
                        dtsBrand = MicrPOS.GetBrandData(this._wcfServerInfo, _filterValue);
                    }

                    trvList.TreeNodeFill(dtsBrand.Tables[0], 
                    "品牌", "code_id", "code_name");
                }
                else
                {
                    // Uses the same AppCode choice as the filtered branch, but with the fetch
                    // methods that take no filter value.
                    DataSet dtsBrand;
                    //ESHOP
                    if (_wcfServerInfo.AppCode == "eshop5")
                    {
                        dtsBrand = MicrPOS.GetBrandDataAllEshop(this._wcfServerInfo);
                    }
                    //周末会员
                    else if (_wcfServerInfo.AppCode.Contains("isszmv"))
                    {
                        dtsBrand = MicrPOS.GetBrandDataAllZm(this._wcfServerInfo);
                    }
                    else
                    {
                        dtsBrand  = MicrPOS.GetBrandDataAll(this._wcfServerInfo);
                    }

                    trvList.TreeNodeFill(dtsBrand.Tables[0],
                        "品牌", "code_id", "code_name");
                }

                // As with suppliers, this root selection immediately starts a threaded query for
                // all brands.
                trvList.SelectedNode = trvList.Nodes[0];
            }

        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Combines the keyword with the selected node on a worker thread. Selecting the
            // keyword lets the next search be typed straight over it.
            QueryData(false, true);
            txtFilter.SelectAll();
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Raises the callback and then closes the dialog, whereas btnChoose only raises it, so
            // the user can keep picking more items.
            Confirm();
            Close();
        }

        private void btnChoose_Click(object sender, EventArgs e)
        {
            Confirm();
        }

        /// <summary>
        /// Clicking still selects the row first; focus then returns to the keyword box so the user
        /// can keep typing.
        /// </summary>
        private void dgvItem_Click(object sender, EventArgs e)
        {
            txtFilter.Focus();
        }

        private void dgvItem_DoubleClick(object sender, EventArgs e)
        {
            txtFilter.Focus();
        }

        private void dgvItem_KeyDown(object sender, KeyEventArgs e)
        {
            // The form's KeyPreview handler sees this Enter first but skips its query because the
            // grid has focus. Here Enter picks the selection through btnChoose and then closes the
            // form.
            if (e.KeyCode == Keys.Enter)
            {
                btnChoose.PerformClick();
                Close();
            }
            else if (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down)
            {
                // The Up and Down arrows keep focus in the grid for row navigation, and any other
                // key moves focus to the keyword box.
                txtFilter.Focus();
            }
        }

        private void FormItemSelects_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so this runs for Enter pressed in any control before that
            // control's own KeyDown handler. Enter in the grid picks the row instead.
            if (e.KeyCode == Keys.Enter && !dgvItem.Focused)
            {
                // Runs the same threaded keyword query as the button, including SelectAll. e is
                // not marked as handled, so the focused control still receives the key afterwards.
                btnQuery_Click(null,null);
            }
        }

        #endregion
    }
}
