/*
 * Extends DataGridView with a list of column definitions, a row-number column, a paging event,
 * sorting modes and footer panels. When ISupportInitialize.EndInit runs, ChangeParent moves the
 * grid into a Panel that takes the grid's old place, so the footer container can dock beneath it.
 * The Add overloads fill ListColumn, which the column-building and binding methods read. The Paint
 * and Resize handlers redraw the footer and the paging bar. OnCellPainting fills in row numbers,
 * and a left click on a header can reorder DtSource's rows in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace ServerAdmin
{
	public partial class DataGridViewEx : DataGridView, ISupportInitialize
	{
		public delegate void PagingEventHandler(PagingEventArg e);
		#region 定义变量
		/// <summary>
		/// Entries are typed as object, but every reader casts them to DataColumnParm, so anything
		/// else added here fails at that cast.
		/// </summary>
		private List<object> listColumn = new List<object>();
		private List<object> _defaultColumn = new List<object>();
		private bool rowNoVisible = true;
		[Browsable(true)]
		[DefaultValue(40)]
		[Description("行号列的宽度")]
		[Category("扩展")]
		private int _rownumWidth = 40;
		private Color _editcolor = Color.Snow;
		private bool _enterToNextCell;
		/// <summary>
		/// Starts in ThisPage mode, where Sort falls through to the base sort.
		/// </summary>
		private PageSortMode _pageSortMode = PageSortMode.ThisPage;
		private int summaryRowSpace;
		private bool _userKeyDowns;
		[Browsable(true)]
		[Description("自定义的DataTable类型数据源")]
		[Category("扩展")]
		private DataTable _dtSource;
		/// <summary>
		/// panel is the wrapper set up in ChangeParent; footerPanelContainer is docked at its
		/// bottom by DataBind.
		/// </summary>
		private Panel panel;
		private Panel spacePanel;
		private Panel footerPanelContainer;
		private bool _isDataLoading;
		private bool _isColumnHeaderSort;
		private bool _footerVisible;
		private IContainer components;
		/// <summary>
		/// Public fields that DataBind places into footerPanelContainer. FooterPanel shows the
		/// totals and PagingPanel shows the navigation.
		/// </summary>
		public Panel FooterPanel = new Panel();
		public Panel PagingPanel = new Panel();
		/// <summary>
		/// Sets the footer height, the container height (doubled when both strips show), and the
		/// paging panel height (this value plus 2).
		/// </summary>
		public int FooterHeight = 20;
		public Color FooterColor = Color.FromArgb(231, 234, 237);

		/// <summary>
		/// Raised by the paging controls right before DataBind. A handler that replaces DtSource,
		/// PageCount and TotalCount will have those values shown.
		/// </summary>
		public event PagingEventHandler PagingEvent;

		#endregion
		#region 公共属性
		public virtual List<object> ListColumn
		{
			get { return this.listColumn; }
			set { this.listColumn = value; }
		}

		public virtual List<object> DefaultColumn
		{
			get { return this._defaultColumn; }
			set { this._defaultColumn = value; }
		}

		public virtual bool RowNoVisible
		{
			get { return this.rowNoVisible; }
			set { this.rowNoVisible = value; }
		}

		public virtual Color Editcolor
		{
			get { return this._editcolor; }
			set { this._editcolor = value; }
		}

		[Description("是否Enter定位下一格")]
		[DefaultValue(true)]
		public virtual bool EnterToNextCell
		{
			get { return this._enterToNextCell; }
			// Invalidates only when the value actually changes.
			set
			{
				if (this._enterToNextCell != value)
				{
					this.Invalidate();
				}
				this._enterToNextCell = value;
			}
		}

		[Category("Summary")]
		[Browsable(true)]
		public virtual int SummaryRowSpace
		{
			get { return this.summaryRowSpace; }
			set { summaryRowSpace = value; }
		}

		[Description("是否用户自定义keydown事件")]
		[DefaultValue(true)]
		public virtual bool UserKeyDowns
		{
			get { return this._userKeyDowns; }
			set
			{
				if (this._userKeyDowns != value)
				{
					this.Invalidate();
				}

				this._userKeyDowns = value;
			}
		}

		public virtual DataTable DtSource
		{
			get { return this._dtSource; }
			set { this._dtSource = value; }
		}

		public bool IsDataLoading
		{
			get { return this._isDataLoading; }
			set { this._isDataLoading = value; }
		}

		public virtual int RownumWidth
		{
			get { return this._rownumWidth; }
			// Negative widths are ignored, and 0 is accepted.
			set
			{
				if (value > -1)
				{
					this._rownumWidth = value;
				}
			}
		}

		public bool IsColumnHeaderSort
		{
			get { return this._isColumnHeaderSort; }
			set { this._isColumnHeaderSort = value; }
		}
		#endregion
		#region 构造方法
		/// <summary>
		/// 构造方法
		/// </summary>
		public DataGridViewEx()
		{
			this._userKeyDowns = false;
			this._enterToNextCell = true;
			this.panel = new Panel();
			this.spacePanel = new Panel();
			this.footerPanelContainer = new Panel();
			this.AllowUserToAddRows = false;
			this.AllowUserToDeleteRows = false;
			this.RowHeadersVisible = false;
			this.EnableHeadersVisualStyles = false;
			this.BorderStyle = SIGListVar.DgvBorderStyle;
			this.BackgroundColor = SIGListVar.DgvBackColor;
			this.AlternatingRowsDefaultCellStyle.BackColor = SIGListVar.DgvRowColor;
			this.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(231, 234, 237);
			this.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.AllowUserToResizeRows = false;
			this.DataError += DataGridViewList_DataError;
			Paint += DataGridViewEx_Paint;
			Resize += DataGridViewEx_Resize;
			this.HorizontalScrollBar.VisibleChanged += HorizontalScrollBar_VisibleChanged;
			this.HorizontalScrollBar.Scroll += HorizontalScrollBar_Scroll;
			CellEnter += Cell_Enter;
			ColumnHeaderMouseClick += DataGridViewEx_ColumnHeaderMouseClick;
		}
		#endregion 构造方法
		#region 重载方法
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region 事件处理
		#region ProcessCmdKey
		#endregion
		#region DataGridViewList_DataError
		/// <summary>
		/// The early return covers errors reported outside any column. A message box is shown only
		/// for columns without a Tag, that is, those not built from ListColumn, such as the
		/// row-number column.
		/// </summary>
		public void DataGridViewList_DataError(object sender,
			   DataGridViewDataErrorEventArgs e)
		{
			e.Cancel = false;
			bool error = false;
			if ((e.ColumnIndex < 0) || (e.ColumnIndex >= this.ColumnCount))
			{
				return;
			}
			if (Columns[e.ColumnIndex].Tag == null)
			{
				error = true;
			}
			if (error && CurrentCell != null && CurrentCell.ColumnIndex >= 0)
			{
				MessageBox.Show("[" + Columns[e.ColumnIndex].HeaderText + "]输入的数值的格式或范围不对！\n请按照系统要求的正确数字格式或数值范围输入，或按ESC键取消！");
			}
		}
		#endregion
		#region DataGridViewEx_Paint,DataGridViewEx_Resize
		#endregion
		#region DataBind
		#endregion
		#region 排序相关
		[Description("排序字段名")]
		public string SortName { get; set; }
		public string Direction { get; set; }
		public PageSortMode PageSortMode
		{
			get { return this._pageSortMode; }
			set { this._pageSortMode = value; }
		}

		/// <summary>
		/// 是否需要重新排序，在当页进行排序的时候有效
		/// </summary>
		public bool NeedReSort { get; set; }

		/// <summary>
		/// NoSort ignores every request. Otherwise the clicked column's Name and "asc" or "desc"
		/// are stored for PagingEvent. A null column re-applies the stored SortName, or does
		/// nothing when none is stored. ThisPage and AllPage both sort the bound rows locally.
		/// </summary>
		public override void Sort(DataGridViewColumn dataGridViewColumn, ListSortDirection direction)
		{
			if (this._pageSortMode == PageSortMode.NoSort)
			{
				return;
			}
			if (dataGridViewColumn == null && string.IsNullOrEmpty(SortName))
			{
				return;
			}
			if (dataGridViewColumn != null)
			{
				SortName = dataGridViewColumn.Name;
				Direction = direction == ListSortDirection.Ascending ? "asc" : "desc";
			}
			if (this._pageSortMode == PageSortMode.ThisPage)
			{
				base.Sort(dataGridViewColumn ?? Columns[SortName], direction);
			}
			else if (this._pageSortMode == PageSortMode.AllPage)
			{
				base.Sort(dataGridViewColumn ?? Columns[SortName], direction);
			}
		}

		#endregion
		#region AddColumn
		/// <summary>
		/// Each overload appends one new DataColumnParm, with unset fields left at that type's
		/// defaults. These must run before SetDataGridViewColumns, which reads the list.
		/// </summary>
		public void Add(string columnName, string headerText)
		{
			DataColumnParm dataColumnParm = new DataColumnParm();
			dataColumnParm.ColumnName = columnName;
			dataColumnParm.HeadText = headerText;
			dataColumnParm.Direction = AlignmentMethod.Left;
			this.listColumn.Add(dataColumnParm);
		}

		public void Add(string columnName, string headerText, int width)
		{
			DataColumnParm dataColumnParm = new DataColumnParm();
			dataColumnParm.ColumnName = columnName;
			dataColumnParm.HeadText = headerText;
			dataColumnParm.Width = width;
			dataColumnParm.Direction = AlignmentMethod.Left;
			this.listColumn.Add(dataColumnParm);
		}

		/// <summary>
		/// A sum column without an explicit alignment is right-aligned so totals line up with their
		/// values.
		/// </summary>
		public void Add(string columnName, string headerText, bool isSum)
		{
			DataColumnParm dataColumnParm = new DataColumnParm();
			dataColumnParm.ColumnName = columnName;
			dataColumnParm.HeadText = headerText;
			dataColumnParm.Direction = AlignmentMethod.Right;
			dataColumnParm.IsSum = isSum;
			this.listColumn.Add(dataColumnParm);
		}

		public void Add(string columnName, string headerText, int width, GlobalFormatType globalFormatType)
		{
			DataColumnParm dataColumnParm = new DataColumnParm();
			dataColumnParm.ColumnName = columnName;
			dataColumnParm.HeadText = headerText;
			dataColumnParm.Width = width;
			dataColumnParm.GlobalFormat = globalFormatType;
			this.listColumn.Add(dataColumnParm);
		}

		public void Add(string columnName, string headerText, bool isStatus, string statusText)
		{
			DataColumnParm dataColumnParm = new DataColumnParm();
			dataColumnParm.ColumnName = columnName;
			dataColumnParm.HeadText = headerText;
			dataColumnParm.IsStatus = isStatus;
			dataColumnParm.StatusText = statusText;
			this.listColumn.Add(dataColumnParm);
		}

		public void Add(string columnName, string headerText, bool Isvisiable, bool Isreadonly)
		{
			DataColumnParm dataColumnParm = new DataColumnParm();
			dataColumnParm.ColumnName = columnName;
			dataColumnParm.HeadText = headerText;
			dataColumnParm.IsVisiable = Isvisiable;
			dataColumnParm.IsReadonly = Isreadonly;
			this.listColumn.Add(dataColumnParm);
		}

		public void Add(string columnName, string headerText, int width, ColumnControl columnCtl)
		{
			DataColumnParm dataColumnParm = new DataColumnParm();
			dataColumnParm.ColumnName = columnName;
			dataColumnParm.HeadText = headerText;
			dataColumnParm.Width = width;
			dataColumnParm.ColumnCtl = columnCtl;
			this.listColumn.Add(dataColumnParm);
		}

		/// <summary>
		/// Needed for combo columns: DtData supplies values from its first column and display text
		/// from its second.
		/// </summary>
		public void Add(string columnName, string headerText, int width, ColumnControl columnCtl, DataTable dtData)
		{
			DataColumnParm dataColumnParm = new DataColumnParm();
			dataColumnParm.ColumnName = columnName;
			dataColumnParm.HeadText = headerText;
			dataColumnParm.Width = width;
			dataColumnParm.ColumnCtl = columnCtl;
			dataColumnParm.DtData = dtData;
			this.listColumn.Add(dataColumnParm);
		}

		public void Add(string columnName, string headerText, bool Isvisiable, bool Isreadonly, int width, AlignmentMethod direction)
		{
			DataColumnParm dataColumnParm = new DataColumnParm();
			dataColumnParm.ColumnName = columnName;
			dataColumnParm.HeadText = headerText;
			dataColumnParm.IsVisiable = Isvisiable;
			dataColumnParm.IsReadonly = Isreadonly;
			dataColumnParm.Width = width;
			dataColumnParm.Direction = direction;
			this.listColumn.Add(dataColumnParm);
		}

		public void Add(string columnName, string headerText, bool Isvisiable, bool Isreadonly, int width, AlignmentMethod direction, bool isSum)
		{
			DataColumnParm dataColumnParm = new DataColumnParm();
			dataColumnParm.ColumnName = columnName;
			dataColumnParm.HeadText = headerText;
			dataColumnParm.IsVisiable = Isvisiable;
			dataColumnParm.IsReadonly = Isreadonly;
			dataColumnParm.Width = width;
			dataColumnParm.Direction = direction;
			dataColumnParm.IsSum = isSum;
			this.listColumn.Add(dataColumnParm);
		}

		public void Add(string columnName, string headerText, int width, AlignmentMethod direction, bool isSum, string strFormat)
		{
			DataColumnParm dataColumnParm = new DataColumnParm();
			dataColumnParm.ColumnName = columnName;
			dataColumnParm.HeadText = headerText;
			dataColumnParm.Width = width;
			dataColumnParm.Direction = direction;
			dataColumnParm.IsSum = isSum;
			dataColumnParm.GlobalFormatString = strFormat;
			this.listColumn.Add(dataColumnParm);
		}

		public void Add(string columnName, string headerText, int width, AlignmentMethod direction, bool isSum, GlobalFormatType globalFormatType, PriceGrantType priceGrandType)
		{
			DataColumnParm dataColumnParm = new DataColumnParm();
			dataColumnParm.ColumnName = columnName;
			dataColumnParm.HeadText = headerText;
			dataColumnParm.Width = width;
			dataColumnParm.Direction = direction;
			dataColumnParm.IsSum = isSum;
			dataColumnParm.GlobalFormat = globalFormatType;
			dataColumnParm.PriceGrant = priceGrandType;
			this.listColumn.Add(dataColumnParm);
		}

		/// <summary>
		/// With isNewColumn true, DataBind adds a decimal column named columnName whose expression
		/// is calculateType, such as "Price * Qty", unless the table already has that column.
		/// </summary>
		public void Add(string columnName, string HeadText, bool Isvisiable, int width, AlignmentMethod direction, bool isNewColumn, string calculateType)
		{
			DataColumnParm dataColumnParm = new DataColumnParm();
			dataColumnParm.ColumnName = columnName;
			dataColumnParm.HeadText = HeadText;
			dataColumnParm.IsVisiable = Isvisiable;
			dataColumnParm.Width = width;
			dataColumnParm.Direction = direction;
			dataColumnParm.IsNewColumn = isNewColumn;
			dataColumnParm.CalculateType = calculateType;
			this.listColumn.Add(dataColumnParm);
		}

		public void Add(string columnName, string HeadText, bool Isvisiable, int width, AlignmentMethod direction, bool isNewColumn, string calculateType, bool isSum)
		{
			DataColumnParm dataColumnParm = new DataColumnParm();
			dataColumnParm.ColumnName = columnName;
			dataColumnParm.HeadText = HeadText;
			dataColumnParm.IsVisiable = Isvisiable;
			dataColumnParm.Width = width;
			dataColumnParm.Direction = direction;
			dataColumnParm.IsNewColumn = isNewColumn;
			dataColumnParm.CalculateType = calculateType;
			dataColumnParm.IsSum = isSum;
			this.listColumn.Add(dataColumnParm);
		}

		#endregion
		#region DataGridViewList_RowStateChanged
		private void HorizontalScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
		}
		#endregion

		#region HorizontalScrollBar_VisibleChanged

		private void HorizontalScrollBar_VisibleChanged(object sender, EventArgs e)
		{
		}
		#endregion

		#region DataGridViewEx_Resize
		/// <summary>
		/// A resize changes the column rectangles and the grid width, so both strips are redrawn
		/// and the paging controls are rebuilt.
		/// </summary>
		private void DataGridViewEx_Resize(object sender, EventArgs e)
		{
			FooterPanelRefresh(true);
			PagingPanelRefresh(true);
		}
		#endregion
		#region DataGridViewEx_Paint
		/// <summary>
		/// While _isDataLoading is true, a loading message is drawn offset from the center, at x
		/// (600-100)/2 = 250 for a width of 600. Otherwise the footer totals and paging line, which
		/// are drawn outside the paint cycle, are painted again.
		/// </summary>
		private void DataGridViewEx_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				if (this._isDataLoading)
				{
					using (SolidBrush brush = new SolidBrush(Color.Blue))
					using (Font font = new Font("宋体", 13.6f, FontStyle.Regular))
					{
						e.Graphics.DrawString("正在加载数据，请稍等.....",
							font, brush, new Point((Width - 100) / 2, (Height - 100) / 2));
					}
				}
				else
				{
					FooterPanelRefresh(true);
					DrawPagingPanelTopLine();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Keeps repainting during loading so the message stays on screen.
		/// </summary>
		private void OnFrameChanged(object o, EventArgs e)
		{
			if (this._isDataLoading)
			{
				this.Invalidate();
			}
		}
		#endregion
		#region 底部栏
		#region 底部栏属性
		public bool FooterVisible
		{
			get { return this._footerVisible; }
			set { this._footerVisible = value; }
		}
		#endregion

		#endregion
		#region OnCellPainting
		/// <summary>
		/// Writes the row number into column 0 before the base paint. With paging, it counts on
		/// from earlier pages: PageSize 20, PageIndex 3 and RowIndex 0 give 20*2+0+1 = 41.
		/// Exceptions are swallowed so painting continues.
		/// </summary>
		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			try
			{
				if (this.rowNoVisible)
				{
					if (e.RowIndex > -1 && e.ColumnIndex == 0)
					{
						string rowNo;
						if (this.AllowPaging)
						{
							rowNo = (this.PageSize * (this.PageIndex - 1) + e.RowIndex + 1).ToString();
						}
						else
						{
							rowNo = (e.RowIndex + 1).ToString();
						}
						// Only a changed number is written: setting Value repaints the cell.
						if (rowNo != Convert.ToString(this.Rows[e.RowIndex].Cells[0].Value)) this.Rows[e.RowIndex].Cells[0].Value = rowNo;
					}
				}
				base.OnCellPainting(e);
			}
			catch
			{ }
		}
		#endregion OnCellPainting
		#region FooterPanelEvent
		/// <summary>
		/// Places FooterPanel directly below the grid, summaryRowSpace pixels down, with the grid's
		/// left edge and width.
		/// </summary>
		private void AdjustFooterPanelToGrid()
		{
			if (FooterVisible)
			{
				this.FooterPanel.Top = this.Height + this.summaryRowSpace;
				this.FooterPanel.Left = this.Left;
				this.FooterPanel.Width = this.Width;
				this.FooterPanel.Height = this.FooterHeight;
			}
		}
		#endregion
		/// <summary>
		/// datagridview控件外部加一层容器
		/// </summary>
		private void ChangeParent()
		{
			if (this.DesignMode == false && this.Parent != null)
			{
				panel.Bounds = Bounds;
				panel.BackColor = BackgroundColor;
				panel.Dock = Dock;
				panel.Anchor = Anchor;
				panel.Padding = Padding;
				panel.Margin = Margin;
				panel.Top = Top;
				panel.Left = Left;
				panel.BorderStyle = BorderStyle;
				Margin = new System.Windows.Forms.Padding(0);
				Padding = new System.Windows.Forms.Padding(0);
				Top = 0;
				Left = 0;
				Dock = System.Windows.Forms.DockStyle.Fill;
				if (this.Parent is TableLayoutPanel)
				{
					int rowSpan, colSpan;
					TableLayoutPanel tlp = this.Parent as TableLayoutPanel;
					TableLayoutPanelCellPosition n;
					n = tlp.GetCellPosition(this);
					rowSpan = tlp.GetRowSpan(this);
					colSpan = tlp.GetColumnSpan(this);
					// The panel goes into the grid's old cell, and the spans are set again because
					// a newly added control starts with a span of 1.
					tlp.Controls.Remove(this);
					tlp.Controls.Add(this.panel, n.Column, n.Row);
					tlp.SetRowSpan(this.panel, rowSpan);
					tlp.SetColumnSpan(this.panel, colSpan);
				}
				else
				{
					Control ctl = Parent;
					ctl.Controls.Remove(this);
					ctl.Controls.Add(this.panel);
				}
				// The border moves to the panel so it is drawn only once, around grid and footer
				// together.
				BorderStyle = BorderStyle.None;
				panel.BringToFront();
				panel.Controls.Add(this);
			}
		}

		/// <summary>
		/// Starts editing at once on entering an editable text cell, but only when the input layout
		/// name contains the first fixed text and not the second.
		/// </summary>
		private void Cell_Enter(object obj, DataGridViewCellEventArgs e)
		{
			InputLanguage lang = InputLanguage.CurrentInputLanguage;
			if (lang != null)
			{
				if (lang.LayoutName.IndexOf("中文") >= 0 && lang.LayoutName.IndexOf("搜狗") < 0)
				{
					if (this.Rows.Count > 0)
					{
						if (this.CurrentCell != null)
						{
							if (!this.CurrentCell.ReadOnly)
							{
								if (this.CurrentCell.Visible)
								{
									if (this.CurrentCell is DataGridViewTextBoxCell)
									{
										DataGridViewTextBoxCell textboxCell = (DataGridViewTextBoxCell)this.CurrentCell;
										// Converts the grid column to its ListColumn index by
										// skipping the row-number column when it is shown, so grid
										// column 3 maps to entry 2.
										int index = textboxCell.ColumnIndex - 1;
										if (!this.RowNoVisible)
										{
											index = textboxCell.ColumnIndex;
										}
										if (index >= 0 && index < this.listColumn.Count && this.listColumn[index] != null && this.listColumn[index] is DataColumnParm)
										{
											DataColumnParm dcp = (DataColumnParm)this.listColumn[index];
											// && binds tighter than ||, so IsVisiable limits only
											// the Quantity case; Money, Price and Rate cells start
											// editing regardless.
											if (dcp.IsVisiable && dcp.GlobalFormat == GlobalFormatType.Quantity
												|| dcp.GlobalFormat == GlobalFormatType.Money || dcp.GlobalFormat == GlobalFormatType.Price || dcp.GlobalFormat == GlobalFormatType.Rate)
											{
												this.BeginEdit(true);
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// When IsColumnHeaderSort is on, rewrites DtSource's rows in the header's current
		/// sort-glyph order and then rebinds. The rows are copied, selected in sorted order,
		/// cleared and imported back, so the same DataTable instance is kept. With no glyph, only
		/// the name is passed, which Select sorts ascending.
		/// </summary>
		private void DataGridViewEx_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				if (this._isColumnHeaderSort)
				{
					string strText = this.Columns[e.ColumnIndex].Name;
					if (_dtSource.Columns.Contains(strText))
					{
						SortOrder sortOrder = this.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection;
						if (sortOrder == SortOrder.Ascending)
						{
							strText = strText + " asc";
						}
						else if (sortOrder == SortOrder.Descending)
						{
							strText = strText + " desc";
						}
						DataTable dt = _dtSource.Copy();
						DataRow[] dr = dt.Select(string.Empty, strText);
						_dtSource.Clear();
						foreach (DataRow item in dr)
						{
							_dtSource.ImportRow(item);
						}
						DataSource = _dtSource;
					}
				}
			}
		}
		#endregion
		#region ISupportInitialize 成员

		void ISupportInitialize.BeginInit()
		{
		}

		/// <summary>
		/// The form designer calls EndInit after adding the grid to its parent, so ChangeParent can
		/// find Parent here.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			//换父节点
			this.ChangeParent();
		}
		#endregion
		#region InitializeComponent
		/// <summary>
		/// Sets the header style, a fixed header height of 20 and a row height of 23. It wraps
		/// these changes in the control's own BeginInit/EndInit, so EndInit also runs ChangeParent.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
			((ISupportInitialize)this).BeginInit();
			this.SuspendLayout();
			this.AllowUserToResizeRows = false;
			headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			headerCellStyle.BackColor = Color.FromArgb(241, 244, 247);
			headerCellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			headerCellStyle.ForeColor = SystemColors.WindowText;
			headerCellStyle.SelectionBackColor = SystemColors.Highlight;
			headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
			headerCellStyle.WrapMode = DataGridViewTriState.True;
			this.ColumnHeadersDefaultCellStyle = headerCellStyle;
			this.ColumnHeadersHeight = 20;
			this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.RowTemplate.Height = 23;
			((ISupportInitialize)this).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
