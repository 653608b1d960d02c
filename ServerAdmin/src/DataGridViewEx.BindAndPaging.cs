/*
 * Turns a list of column definitions into grid columns, binds a DataTable, and builds a bottom
 * strip with a totals row and a paging bar. ListColumn is filled first by the Add overloads.
 * SetDataGridViewColumns is called next, then DataBind. DataBind adds any computed columns, totals
 * the sum columns when paging is off, attaches the footer and paging panels inside the wrapper
 * panel, and rebuilds the paging bar. Each paging button updates _PageIndex and raises
 * PagingEvent. It then calls DataBind again, so a handler can reload DtSource for the new page
 * before it is shown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Server.Common;

namespace ServerAdmin
{
	public partial class DataGridViewEx
	{
		#region SetDataGridViewColumns
		/// <summary>
		/// Replaces every grid column with one per ListColumn entry, and throws when the list is
		/// empty. Each entry is cast to DataColumnParm in the foreach. Each column's Name equals
		/// its ColumnName, which DataBind later uses to look the column up. Each Tag holds its
		/// DataColumnParm, which FooterPanelRefresh reads to find sum columns.
		/// </summary>
		public void SetDataGridViewColumns()
		{
			// In the designer no ListColumn exists yet, so the whole build is skipped there.
			if (this.DesignMode == false)
			{
				if (this.ListColumn.Count <= 0)
				{
					throw new System.ArgumentNullException("还没有初始化列表！");
				}
				//默认清空
				this.Columns.Clear();
				// With auto-generation off, binding DtSource shows only the listed fields and not
				// every table column.
				this.AutoGenerateColumns = false;
				// The row-number column must be added first: OnCellPainting writes numbers into
				// column index 0, and Cell_Enter shifts indexes by one when it is present.
				if (this.RowNoVisible)
				{
					// This column has no DataPropertyName, so it stays unbound and its values come
					// only from OnCellPainting.
					this.Columns.Add("rownum", "行号");
					this.Columns["rownum"].Width = this._rownumWidth;
					this.Columns["rownum"].ReadOnly = true;
					this.Columns["rownum"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				}
				foreach (DataColumnParm dcp in this.ListColumn)
				{
					// A combo column needs DtData; the other two branches never touch it.
					if (dcp.ColumnCtl == ColumnControl.CombBox)
					{
						DataGridViewComboBoxColumn col = new DataGridViewComboBoxColumn();
						col.Name = dcp.ColumnName;
						col.DataPropertyName = dcp.ColumnName;
						col.HeaderText = dcp.HeadText;
						col.Visible = dcp.IsVisiable;
						col.ReadOnly = dcp.IsReadonly;
						col.Width = dcp.Width;
						// DtData needs at least two columns, value first and display second; the
						// grid binds the source field ColumnName.
						col.ValueMember = dcp.DtData.Columns[0].ColumnName;
						col.DisplayMember = dcp.DtData.Columns[1].ColumnName;
						col.DataSource = dcp.DtData;
						//去掉下拉列表中的列
						col.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
						//把自定义DataColumnParm对象设置到Tag属性里
						col.Tag = dcp;
						this.Columns.Add(col);
					}
					else if (dcp.ColumnCtl == ColumnControl.CheckBox)
					{
						DataGridViewCheckBoxColumn col = new DataGridViewCheckBoxColumn();
						col.Name = dcp.ColumnName;
						col.DataPropertyName = dcp.ColumnName;
						col.HeaderText = dcp.HeadText;
						col.Visible = dcp.IsVisiable;
						col.ReadOnly = dcp.IsReadonly;
						col.Width = dcp.Width;
						//设置绑定的类型为 string
						col.ValueType = typeof(System.String);
						//指定true值  和 false  值
						col.TrueValue = "1";
						col.FalseValue = "0";
						//把自定义DataColumnParm对象设置到Tag属性里
						col.Tag = dcp;
						this.Columns.Add(col);
					}
					else
					{
						// create column
						DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
						// setting column header
						col.HeaderText = dcp.HeadText;
						// setting column name
						col.Name = dcp.ColumnName;
						col.DataPropertyName = dcp.ColumnName;
						col.Visible = dcp.IsVisiable;
						col.ReadOnly = dcp.IsReadonly;
						col.Width = dcp.Width;
						// AlignmentMethod maps to a middle-row alignment; any unmatched value
						// falls back to left.
						col.DefaultCellStyle.Alignment = GetAlignment(dcp.Direction);
						//把自定义DataColumnParm对象设置到Tag属性里
						col.Tag = dcp;
						// A format string such as "0.00" shows 3 as 3.00 without changing the
						// stored value.
						col.DefaultCellStyle.Format = dcp.GlobalFormatString;
						this.Columns.Add(col);
					}
				}
			}
		}
		#endregion
		#region DataBind
		/// <summary>
		/// DataBind
		/// </summary>
		public void DataBind()
		{
			// Prepares DtSource and shows it together with the footer and paging strip. Every
			// paging button calls this again, so each step below has to tolerate repeated calls.
			if (this.DesignMode == false)
			{
				if (this.DtSource == null)
				{
					throw new System.ArgumentNullException("数据源DtSource未被设置！");
				}
				// Rows.Count is never negative, so this block runs for any non-null table, empty
				// ones included.
				if (this.DtSource.Rows.Count >= 0)
				{
					object obj;
					foreach (DataColumnParm dcp in this.listColumn)
					{
						if (dcp.IsNewColumn)
						{
							//判断表中是否存在这列，不存在则创建
							if (!(this.DtSource.Columns.Contains(dcp.ColumnName)))
							{
								// Adds a decimal expression column using CalculateType as the
								// expression. The Contains check stops repeated binds from adding
								// it twice.
								this.DtSource.Columns.Add(dcp.ColumnName, typeof(decimal), dcp.CalculateType);
							}
						}
						if (dcp.IsSum)
						{
							// Totals are computed only without paging. With paging, SumDec keeps
							// its previous value. For example, values 10.5 and 4.5 give 15; a
							// column with only nulls returns DBNull and gives 0.
							if (this.DtSource.Rows.Count > 0 && !this.AllowPaging)
							{
								obj = this.DtSource.Compute("Sum(" + dcp.ColumnName + ")", "");
								if (obj is DBNull)
								{
									dcp.SumDec = 0m;
								}
								else
								{
									dcp.SumDec = Convert.ToDecimal(obj);
								}
							}
							// Re-tags the built column so FooterPanelRefresh reads this same
							// DataColumnParm and its new SumDec.
							if (Columns.Contains(dcp.ColumnName))
							{
								Columns[dcp.ColumnName].Tag = dcp;
							}
						}
					}
				}
				this.DataSource = this.DtSource;
				//显示层置上
				this.BringToFront();
				//设置底部栏PANEL
				if ((this.AllowPaging == true) || this.FooterVisible == true)
				{
					// Both strips are stacked in one container. With the default FooterHeight of
					// 20, the container becomes 40 pixels high when both are on and 20 when only
					// one is on.
					if (this.AllowPaging && this.FooterVisible)
					{
						this.footerPanelContainer.Height = this.FooterHeight * 2;
					}
					else
					{
						this.footerPanelContainer.Height = this.FooterHeight;
					}
					this.footerPanelContainer.Dock = DockStyle.Bottom;
					this.footerPanelContainer.BackColor = this.FooterColor;
					// panel is the wrapper that ChangeParent puts around the grid, so the
					// container docks under the grid inside it.
					this.panel.Controls.Add(this.footerPanelContainer);
				}
				if (this.FooterVisible == true)
				{
					// The Contains checks make sure each strip is added to the container once,
					// however many times DataBind runs.
					if (!this.footerPanelContainer.Controls.Contains(this.FooterPanel))
					{
						this.FooterPanel.Dock = DockStyle.Fill;
						this.FooterPanel.BackColor = this.FooterColor;
						this.footerPanelContainer.Controls.Add(this.FooterPanel);
					}
				}
				if (this.AllowPaging == true)
				{
					if (!this.footerPanelContainer.Controls.Contains(this.PagingPanel))
					{
						this.PagingPanel.Dock = DockStyle.Bottom;
						this.PagingPanel.BackColor = this.FooterColor;
						this.footerPanelContainer.Controls.Add(this.PagingPanel);
					}
				}
				//刷新Page条
				PagingPanelRefresh(true);
				// After this call every row is Unchanged. Edits made before DataBind can no longer
				// be found through GetChanges.
				DtSource.AcceptChanges();
			}
		}

		#endregion
		#region 辅助功能
		/// <summary>
		/// Converts the custom alignment enum to a middle-row cell alignment; any other value gives
		/// MiddleLeft.
		/// </summary>
		private DataGridViewContentAlignment GetAlignment(AlignmentMethod direction)
		{
			switch (direction)
			{
				case AlignmentMethod.Right:
					return DataGridViewContentAlignment.MiddleRight;

				case AlignmentMethod.Center:
					return DataGridViewContentAlignment.MiddleCenter;

				case AlignmentMethod.Left:
					return DataGridViewContentAlignment.MiddleLeft;
			}
			return DataGridViewContentAlignment.MiddleLeft;
		}
		#endregion
		#region 底部栏
		#region 成员变量
		private bool _allowPaging;
		/// <summary>
		/// Pages are numbered from 1, with 20 rows per page by default.
		/// </summary>
		private int _PageSize = 20;
		private int _PageIndex = 1;
		/// <summary>
		/// PageCount and TotalCount are only set from outside. They feed the paging label and the
		/// clamping in SetPagingControlStatus.
		/// </summary>
		private int _PageCount;
		private int _TotalCount;
		private ButtonEx btnFirst;
		private ButtonEx btnPre;
		private ButtonEx btnNext;
		private ButtonEx btnEnd;
		private System.Windows.Forms.TextBox txtCurrPage;

		#endregion
		#region 底部栏属性
		public bool AllowPaging
		{
			get { return this._allowPaging; }
			set { this._allowPaging = value; }
		}

		public int PageSize
		{
			get { return this._PageSize; }
			set { this._PageSize = value; }
		}

		public int PageIndex
		{
			get { return this._PageIndex; }
			set { this._PageIndex = value; }
		}

		public int PageCount
		{
			get { return this._PageCount; }
			set { this._PageCount = value; }
		}

		public int TotalCount
		{
			get { return this._TotalCount; }
			set { this._TotalCount = value; }
		}
		#endregion
		#region footerPanelEvent
		/// <summary>
		/// 数据刷新
		/// </summary>
		/// <param name="sourceDV"></param>
		public void FooterDataRefresh(DataView sourceDV)
		{
			if (!this.FooterVisible)
			{
				return;
			}
			//底部栏合计
			if (sourceDV.Count > 0)
			{
				for (int i = 0; i < this.listColumn.Count; i++)
				{
					DataColumnParm dcp = (DataColumnParm)this.listColumn[i];
					if (dcp.IsSum)
					{
						if (this.AllowPaging)
						{//如果分页，则总计字段显示无
						}
						else
						{
							// Compute runs on the whole table with RowFilter as its filter. An
							// empty filter sums every row, and the view's sort has no effect on
							// the result.
							var obj = sourceDV.Table.Compute("Sum(" + dcp.ColumnName + ")", sourceDV.RowFilter);
							if (obj is DBNull)
							{
								dcp.SumDec = 0m;
							}
							else
							{
								dcp.SumDec = Convert.ToDecimal(obj);
							}
						}
					}
				}
			}
			else
			{
				// An empty view gives totals of 0 when paging is off.
				for (int i = 0; i < this.listColumn.Count; i++)
				{
					DataColumnParm dcp = (DataColumnParm)this.listColumn[i];
					if (dcp.IsSum)
					{
						if (this.AllowPaging)
						{//如果分页，则总计字段显示无
						}
						else
						{
							dcp.SumDec = 0m;
						}
					}
				}
			}
			this.FooterPanelRefresh(false);
		}

		/// <summary>
		/// 显示刷新
		/// </summary>
		public void FooterPanelRefresh(bool ScrollBarVisibleChange)
		{
			try
			{
				DrawPagingPanelTopLine();
				if (this.FooterVisible)
				{
					this.FooterPanel.Visible = true;
				}
				else
				{
					this.FooterPanel.Visible = false;
					return;
				}
				//调整面板大小
				if (this.HorizontalScrollBar.Visible)
				{
					if (ScrollBarVisibleChange)
					{
						this.FooterPanel.Width = this.Width;
						this.FooterPanel.Height = this.FooterHeight;
					}
				}
				else
				{
					this.FooterPanel.Width = this.Width;
					this.FooterPanel.Height = this.FooterHeight;
				}
				int CurrIndex = 0;
				using (Graphics g = this.FooterPanel.CreateGraphics())
				{
					//背景清理
					g.Clear(this.FooterColor);
					SolidBrush linSb = new SolidBrush(this.GridColor);
					SolidBrush backSb = new System.Drawing.SolidBrush(this.FooterColor);
					Pen linePen = new Pen(linSb);

					// Children are disposed from last to first so the indexes stay valid while the
					// collection shrinks.
					for (int c = this.FooterPanel.Controls.Count - 1; c >= 0; c--)
						this.FooterPanel.Controls[c].Dispose();
					this.FooterPanel.Controls.Clear();
					Label label = new Label();
					label.AutoSize = false;
					this.FooterPanel.Controls.Add(label);
					label.Visible = false;
					g.DrawLine(linePen, new Point(0, 0), new Point(this.FooterPanel.Width, 0));
					Rectangle rect;
					// Cells follow the on-screen rectangle of each visible column, one pixel right
					// and 2 pixels down. The first visible column gets the fixed label. Sum
					// columns get right-aligned values, so 15 is shown as "15.00".
					foreach (DataGridViewColumn dgvc in this.Columns)
					{
						if (dgvc.Visible)
						{
							rect = this.GetColumnDisplayRectangle(dgvc.Index, false);
							rect.X = rect.X + 1;
							rect.Height = this.FooterHeight;
							rect.Y = 2;
							// CurrIndex counts visible columns only, so the label lands in the
							// leftmost visible column, not in column 0.
							if (CurrIndex == 0)
							{
								DrawText(g, backSb, linePen, rect, StringAlignment.Center, "合计");
							}
							else
							{
								if (dgvc.Tag != null)
								{
									DataColumnParm dcp = (DataColumnParm)dgvc.Tag;
									if (dcp.IsSum)
									{
										DrawText(g, backSb, linePen, rect, StringAlignment.Far, dcp.SumDec.ToString("0.00"));
									}
								}
							}
							CurrIndex = CurrIndex + 1;
						}
					}
					linSb.Dispose();
					backSb.Dispose();
					linePen.Dispose();
				}
			}
			catch
			{ }
		}
		#endregion
		#region PagingPanelEvent
		/// <summary>
		/// 显示刷新
		/// </summary>
		public void PagingPanelRefresh(bool ScrollBarVisibleChange)
		{
			if (this.AllowPaging)
			{
				this.PagingPanel.Visible = true;
			}
			else
			{
				this.PagingPanel.Visible = false;
				return;
			}
			//调整面板大小
			if (this.HorizontalScrollBar.Visible)
			{
				if (ScrollBarVisibleChange)
				{
					this.PagingPanel.Width = this.Width;
					this.PagingPanel.Height = this.FooterHeight + 2;
				}
			}
			else
			{
				this.PagingPanel.Width = this.Width;
				this.PagingPanel.Height = this.FooterHeight + 2;
			}
			for (int c = this.PagingPanel.Controls.Count - 1; c >= 0; c--)
				this.PagingPanel.Controls[c].Dispose();
			this.PagingPanel.Controls.Clear();
			DrawPagingPanelTopLine();
			this.PagingPanel.BorderStyle = BorderStyle.None;

			Label labelCount = new Label();
			labelCount.Text = string.Format("共{0}条记录,每页{1}条,共{2}页",
						 this._TotalCount, this._PageSize, this._PageCount);
			labelCount.Top = this.PagingPanel.Top + 1;
			// Centers the count label while leaving 320 pixels for the buttons. With a Width of
			// 800 and a label width of 100, the label starts at (800-100-320)/2 = 190. A negative
			// result is clamped to 0.
			if ((this.Width - labelCount.Width - 320) / 2 < 0)
			{
				labelCount.Left = 0;
			}
			else
			{
				labelCount.Left = (this.Width - labelCount.Width - 320) / 2;
			}
			labelCount.AutoSize = true;
			this.PagingPanel.Controls.Add(labelCount);
			//首页
			this.btnFirst = new ButtonEx();
			this.btnFirst.Top = 1;
			// The buttons are chained left to right, each starting 2 pixels after the previous
			// control's Right.
			this.btnFirst.Left = labelCount.Right + 2;
			this.btnFirst.Text = "首页";
			this.btnFirst.Width = 50;
			this.btnFirst.Height = 21;
			this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
			this.PagingPanel.Controls.Add(this.btnFirst);
			labelCount.Top = this.btnFirst.Top + 4;
			//上页
			this.btnPre = new ButtonEx();
			this.btnPre.Top = 1;
			this.btnPre.Left = btnFirst.Right + 2;
			this.btnPre.Text = "上一页";
			this.btnPre.Width = 50;
			this.btnPre.Height = 21;
			this.btnPre.Click += new System.EventHandler(btnPre_Click);
			this.PagingPanel.Controls.Add(this.btnPre);
			//下页
			this.btnNext = new ButtonEx();
			this.btnNext.Top = 1;
			this.btnNext.Left = btnPre.Right + 2;
			this.btnNext.Text = "下一页";
			this.btnNext.Width = 50;
			this.btnNext.Height = 21;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.PagingPanel.Controls.Add(this.btnNext);
			//末页
			this.btnEnd = new ButtonEx();
			this.btnEnd.Top = 1;
			this.btnEnd.Left = btnNext.Right + 2;
			this.btnEnd.Text = "末页";
			this.btnEnd.Width = 50;
			this.btnEnd.Height = 21;
			this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
			this.PagingPanel.Controls.Add(this.btnEnd);

			//当前页标签
			Label currPageLabel = new Label();
			currPageLabel.Top = this.btnEnd.Top + 4;
			currPageLabel.Left = this.btnEnd.Right + 2;
			currPageLabel.Text = "当前页:";
			currPageLabel.AutoSize = true;
			this.PagingPanel.Controls.Add(currPageLabel);
			//当前页
			this.txtCurrPage = new System.Windows.Forms.TextBox();
			// Multiline is set so the explicit Height of 19 takes effect on the text box.
			this.txtCurrPage.Multiline = true;
			this.txtCurrPage.Top = 2;
			this.txtCurrPage.Left = currPageLabel.Right + 2;
			this.txtCurrPage.Width = 30;
			this.txtCurrPage.Height = 19;
			this.txtCurrPage.Text = this._PageIndex.ToString();
			this.txtCurrPage.KeyDown += new KeyEventHandler(this.txtCurrPage_KeyDown);
			this.PagingPanel.Controls.Add(this.txtCurrPage);
			//第几页
			System.Windows.Forms.Button btnGo = new ButtonEx();
			btnGo.Top = 1;
			btnGo.Left = this.txtCurrPage.Right + 2;
			btnGo.Text = "Go";
			btnGo.Width = 30;
			btnGo.Height = 21;
			btnGo.Click += this.btnGo_Click;
			this.PagingPanel.Controls.Add(btnGo);

			// Runs last because it uses the buttons and the text box created above.
			SetPagingControlStatus();
		}

		/// <summary>
		/// 设置页按钮状态
		/// </summary>
		private void SetPagingControlStatus()
		{
			if (this._PageIndex < 1)
			{
				this._PageIndex = 1;
			}
			else if (this._PageIndex > this.PageCount)
			{
				this._PageIndex = this.PageCount;
			}
			if (this.PageIndex == 1)
			{
				this.btnFirst.Enabled = false;
				this.btnPre.Enabled = false;
			}
			else
			{
				this.btnFirst.Enabled = true;
				this.btnPre.Enabled = true;
			}
			if (this.PageIndex == this.PageCount)
			{
				this.btnNext.Enabled = false;
				this.btnEnd.Enabled = false;
			}
			else
			{
				this.btnNext.Enabled = true;
				this.btnEnd.Enabled = true;
			}
			if (this.PageCount == 0)
			{
				this.PagingPanel.Enabled = false;
			}
			else
			{
				this.PagingPanel.Enabled = true;
			}
			this.txtCurrPage.Text = this.PageIndex.ToString();
		}

		/// <summary>
		/// Clears the paging panel to FooterColor and draws a GridColor line across its top. It
		/// does this only when paging is on and swallows any drawing errors.
		/// </summary>
		private void DrawPagingPanelTopLine()
		{
			try
			{
				if (this.AllowPaging)
				{
					using (Graphics g = this.PagingPanel.CreateGraphics())
					{
						//背景清理
						g.Clear(this.FooterColor);
						using (SolidBrush linSb = new SolidBrush(this.GridColor))
						{
							using (Pen linePen = new Pen(linSb))
							{
								g.DrawLine(linePen, new Point(0, 0), new Point(this.PagingPanel.Width, 0));
							}
						}
					}
				}
			}
			catch { }
		}

		#region 分页按钮事件
		/// <summary>
		/// Go and Enter clamp the typed page before PagingEvent. The other buttons set the index,
		/// raise PagingEvent, clamp, then DataBind, so the event can receive an unclamped value,
		/// such as PageCount+1 from Next on the last page.
		/// </summary>
		private void btnGo_Click(object sender, System.EventArgs e)
		{
			// The typed text is parsed and then clamped before it reaches PagingEvent, so a value
			// of 99 with 5 pages is sent as 5.
			this._PageIndex = SIString.TryInt(this.txtCurrPage.Text);
			SetPagingControlStatus();
			if (this.AllowPaging && this.PagingEvent != null)
			{
				PagingEvent(new PagingEventArg(_PageIndex, SortName, Direction));
			}
			this.DataBind();
		}

		private void txtCurrPage_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				this._PageIndex = SIString.TryInt(this.txtCurrPage.Text);
				SetPagingControlStatus();
				if (this.AllowPaging && this.PagingEvent != null)
				{
					PagingEvent(new PagingEventArg(_PageIndex, SortName, Direction));
				}
				this.DataBind();
			}
		}

		private void btnEnd_Click(object sender, System.EventArgs e)
		{
			// PageCount is sent as it stands, so with 0 pages the event receives 0.
			this._PageIndex = this.PageCount;
			if (this.AllowPaging && this.PagingEvent != null)
			{
				PagingEvent(new PagingEventArg(_PageIndex, SortName, Direction));
			}
			SetPagingControlStatus();
			this.DataBind();
		}

		private void btnFirst_Click(object sender, System.EventArgs e)
		{
			this._PageIndex = 1;
			if (this.AllowPaging && this.PagingEvent != null)
			{
				PagingEvent(new PagingEventArg(_PageIndex, SortName, Direction));
			}
			SetPagingControlStatus();
			this.DataBind();
		}

		private void btnPre_Click(object sender, System.EventArgs e)
		{
			// On page 1 this button is disabled, so a decrement below 1 only happens if it is
			// clicked while enabled.
			this._PageIndex--;
			if (this.AllowPaging && this.PagingEvent != null)
			{
				PagingEvent(new PagingEventArg(_PageIndex, SortName, Direction));
			}
			SetPagingControlStatus();
			this.DataBind();
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			this._PageIndex++;
			if (this.AllowPaging && this.PagingEvent != null)
			{
				PagingEvent(new PagingEventArg(_PageIndex, SortName, Direction));
			}
			SetPagingControlStatus();
			this.DataBind();
		}

		#endregion
		#region 底部栏事件
		/// <summary>
		/// Fills one footer cell, draws its right-edge separator, and writes the text vertically
		/// centered in the grid's font. For example, X 41 with Width 80 puts the separator at x
		/// 120, from y 2 to Height-2.
		/// </summary>
		private void DrawText(Graphics g, SolidBrush backColorBrush, Pen linePen, Rectangle rect, StringAlignment txtAlign, string strText)
		{
			try
			{
				using (StringFormat txtFormat = new StringFormat())
				{
					txtFormat.Alignment = txtAlign;
					txtFormat.LineAlignment = StringAlignment.Center;
					using (SolidBrush sb = new SolidBrush(Color.Black))
					{
						g.FillRectangle(backColorBrush, rect);
						g.DrawLine(linePen, new Point(rect.X + rect.Width - 1, 2), new Point(rect.X + rect.Width - 1, rect.Height - 2));
						g.DrawString(strText, this.Font, sb, rect, txtFormat);
					}
				}
			}
			catch { }
		}
		#endregion
		#endregion
		#endregion
	}
}
