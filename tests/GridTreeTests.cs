/*
 * Drives DataGridViewEx and TreeViewEx on their own. Grid declares columns with Add, turns them
 * into grid columns with SetDataGridViewColumns and then assigns DtSource. DataBind then shows the
 * rows, fills the expression columns and, when the footer is on, fills per-column sums that each
 * column's DataColumnParm tag holds. Private handlers for paging buttons and header clicks are
 * reached by name through reflection, either with the Invoke helper imported from PosServerTests
 * or with GetMethod. The tree tests fill TreeViewEx from code tables, either by code length or by
 * parent column, and then switch it to simple mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ServerAdmin;
using Xunit;
using static Tests.PosServerTests;

namespace Tests
{
    /// <summary>
    /// The grid (DataGridViewEx) and tree (TreeViewEx) controls on their own.
    /// </summary>
    public class GridTreeTests
    {
        private static DataGridViewEx Grid(params object[][] rows)
        {
            // The grid sits on no form here, so a BindingContext is given to let data binding
            // work.
            DataGridViewEx grid = new DataGridViewEx { BindingContext = new BindingContext() };
            grid.Add("item_no", "货号", 120);
            grid.Add("qty", "数量", true);
            grid.Add("price", "单价", 80, GlobalFormatType.Price);
            // Its values come from the expression qty*price. The rows 2×1.5 and 3×2 give 3 and 6,
            // and the footer sum is 9.
            grid.Add("amount", "金额", true, 80, AlignmentMethod.Right, true, "qty*price", true);
            grid.Add("flag", "选", 40, ColumnControl.CheckBox);
            grid.SetDataGridViewColumns();
            DataTable table = new DataTable();
            table.Columns.Add("item_no");
            table.Columns.Add("qty", typeof(decimal));
            table.Columns.Add("price", typeof(decimal));
            table.Columns.Add("flag");
            foreach (object[] row in rows)
                table.Rows.Add(row);
            grid.DtSource = table;
            return grid;
        }

        private static decimal Sum(DataGridViewEx grid, string column)
        {
            // The footer total for a column is held in that column's Tag, as a DataColumnParm's
            // SumDec.
            return ((DataColumnParm)grid.Columns[column].Tag).SumDec;
        }

        [Fact]
        public void ColumnsSumsAndExpressionColumns()
        {
            using (DataGridViewEx grid = Grid(new object[] { "A", 2m, 1.5m, "1" }, new object[] { "B", 3m, 2m, "0" }))
            {
                // The grid puts a rownum column ahead of the declared columns.
                Assert.Equal("rownum,item_no,qty,price,amount,flag", string.Join(",", grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name)));
                Assert.IsType<DataGridViewCheckBoxColumn>(grid.Columns["flag"]);
                // The GlobalFormatType.Price column is shown with the format "0.00".
                Assert.Equal("0.00", grid.Columns["price"].DefaultCellStyle.Format);

                grid.FooterVisible = true;
                grid.DataBind();
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(new[] { 3m, 6m }, grid.DtSource.Rows.Cast<DataRow>().Select(r => (decimal)r["amount"]));
                Assert.Equal(5m, Sum(grid, "qty"));
                Assert.Equal(9m, Sum(grid, "amount"));
                // The footer sums the rows that a filtered view shows.
                grid.DtSource.DefaultView.RowFilter = "item_no = 'B'";
                // With only row B in the view, the qty sum is 3. After all rows are cleared, it is
                // 0.
                grid.FooterDataRefresh(grid.DtSource.DefaultView);
                Assert.Equal(3m, Sum(grid, "qty"));

                grid.DtSource.Rows.Clear();
                grid.FooterDataRefresh(grid.DtSource.DefaultView);
                Assert.Equal(0m, Sum(grid, "qty"));
            }
            // A combo column binds its own field; the lookup's first column is the value.
            using (DataGridViewEx grid = new DataGridViewEx { BindingContext = new BindingContext() })
            {
                DataTable brands = new DataTable();
                brands.Columns.Add("code_id");
                brands.Columns.Add("code_name");
                brands.Rows.Add("B01", "可口可乐");
                grid.Add("item_brand", "品牌", 80, ColumnControl.CombBox, brands);
                grid.SetDataGridViewColumns();
                DataTable items = new DataTable();
                items.Columns.Add("item_brand");
                items.Rows.Add("B01");
                grid.DtSource = items;
                grid.DataBind();
                Assert.Equal("B01", grid.Rows[0].Cells["item_brand"].Value);
                Assert.Equal("code_id", ((DataGridViewComboBoxColumn)grid.Columns["item_brand"]).ValueMember);
            }
        }

        [Fact]
        public void RowNumbersAreWrittenOnceSoAShownGridGoesIdle()
        {
            using (DataGridViewEx grid = Grid(new object[] { "A", 2m, 1.5m, "1" }, new object[] { "B", 3m, 2m, "0" }))
            using (Form form = new Form())
            {
                form.Controls.Add(grid);
                grid.DataBind();
                // idlePaints starts at -1, so if the check never reaches its 40th call the
                // assertion below fails.
                int paints = 0, ticks = 0, idlePaints = -1;
                grid.CellPainting += delegate { paints++; };
                // The window's own message loop: a second to draw it, then a second idle.
                Modal.Run(() => form.ShowDialog(), other: shown =>
                {
                    if (++ticks == 20)
                        paints = 0;
                    if (ticks < 40)
                        return false;
                    idlePaints = paints;
                    shown.Close();
                    return true;
                });
                Assert.Equal(new[] { "1", "2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                Assert.Equal(0, idlePaints);
            }
        }

        [Fact]
        public void PagingButtonsRaiseTheEventAndClampThePage()
        {
            using (DataGridViewEx grid = Grid(new object[] { "A", 2m, 1.5m, "1" }))
            {
                List<int> asked = new List<int>();
                List<int> shown = new List<int>();
                grid.AllowPaging = true;
                grid.PageCount = 3;
                grid.PagingEvent += e => asked.Add(e.PageIndex);
                grid.DataBind();
                // With paging on, DataBind leaves the qty footer sum at 0.
                Assert.Equal(0m, Sum(grid, "qty"));
                foreach (string button in new[] { "btnNext_Click", "btnEnd_Click", "btnNext_Click", "btnPre_Click", "btnFirst_Click", "btnPre_Click" })
                {
                    Invoke(grid, button);
                    shown.Add(grid.PageIndex);
                }
                // Starting from page 1, the clicks ask for 2, 3, 4, 2, 1 and 0. The event receives
                // each requested index unchecked, while PageIndex stays within 1 to PageCount: it
                // stays at 3 after the request for 4 and at 1 after the request for 0.
                Assert.Equal(new[] { 2, 3, 4, 2, 1, 0 }, asked);
                Assert.Equal(new[] { 2, 3, 3, 2, 1, 1 }, shown);
            }
        }

        [Fact]
        public void HeaderClickSortsTheSourceTable()
        {
            using (DataGridViewEx grid = Grid(new object[] { "B", 3m, 2m, "0" }, new object[] { "A", 2m, 1.5m, "1" }, new object[] { "C", 1m, 1m, "0" }))
            {
                grid.DataBind();
                DataGridViewCellMouseEventArgs click = new DataGridViewCellMouseEventArgs(grid.Columns["item_no"].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Action header = () => grid.GetType().GetMethod("DataGridViewEx_ColumnHeaderMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(grid, new object[] { grid, click });
                // While IsColumnHeaderSort is off, a header click leaves the table in the order
                // B,A,C.
                header();
                Assert.Equal("B,A,C", string.Join(",", grid.DtSource.Rows.Cast<DataRow>().Select(r => r["item_no"])));

                grid.IsColumnHeaderSort = true;
                // With header sorting on, a click sorts ascending. After Sort has set a descending
                // order, the next click writes C,B,A into DtSource itself, not just into the view.
                header();
                Assert.Equal("A,B,C", string.Join(",", grid.DtSource.Rows.Cast<DataRow>().Select(r => r["item_no"])));
                grid.Sort(grid.Columns["item_no"], ListSortDirection.Descending);
                // SortName and Direction record the last sort as "item_no" and "desc".
                Assert.Equal("item_no desc", grid.SortName + " " + grid.Direction);
                header();
                Assert.Equal("C,B,A", string.Join(",", grid.DtSource.Rows.Cast<DataRow>().Select(r => r["item_no"])));
                // No column: sorts again by the stored SortName.
                grid.Sort(null, ListSortDirection.Ascending);
                Assert.Equal("A", grid.Rows[0].Cells["item_no"].Value);
            }
        }

        private static DataTable Codes(params string[] rows)
        {
            DataTable table = new DataTable();
            table.Columns.Add("no");
            table.Columns.Add("name");
            table.Columns.Add("parent");
            foreach (string row in rows)
                table.Rows.Add(row.Split(','));
            return table;
        }

        private static string Shape(TreeNodeCollection nodes)
        {
            // Writes each node's Tag, followed by its children in parentheses, with spaces between
            // siblings. The root has an empty Tag, so the result begins with "(".
            return string.Join(" ", nodes.Cast<TreeNode>().Select(n => n.Tag + (n.Nodes.Count > 0 ? "(" + Shape(n.Nodes) + ")" : "")));
        }

        [Fact]
        public void TreeFillsAndSimpleMode()
        {
            using (TreeViewEx tree = new TreeViewEx())
            {
                tree.newRoot();
                // With a code step of 2, two-character codes become top nodes and four-character
                // codes go under their two-character prefix. "123" fits neither level and gets no
                // node.
                tree.TreeNodeFill(Codes("01,食品,", "0101,饮料,01", "0102,零食,01", "02,日用品,", "123,错位,"), "类别", "no", "name", 2);
                Assert.Equal("类别", tree.Nodes[0].Text);
                Assert.Equal("(01(0101 0102) 02)", Shape(tree.Nodes));

                tree.TreeNodeFill(Codes("0101,饮料,01", "01,食品,", "02,日用品,"), "类别", "no", "name", "parent");
                Assert.Equal("饮料(01(0101) 02)", Shape(tree.Nodes));

                // With DispalyNo off, a node's text is the name alone, without the code.
                tree.DispalyNo = false;
                tree.TreeNodeFill(Codes("S001,华润饮品,"), "供应商", "no", "name");
                Assert.Equal("华润饮品", tree.Nodes[0].Nodes[0].Text);
                tree.ChangToSimpleModel();
                Assert.Equal(1, tree.Nodes.Count);
                Assert.Equal("", tree.Nodes[0].Tag);
                Assert.Equal(0, tree.Nodes[0].ImageIndex);
            }
            // With SimpleRootNodeTagVaild set, an empty table adds no nodes at all, not even a
            // root. Simple mode then leaves the filled codes S001 and S002 at the top level.
            using (TreeViewEx tree = new TreeViewEx { SimpleRootNodeTagVaild = true })
            {
                tree.newRoot();
                tree.TreeNodeFill(Codes(), "供应商", "no", "name");
                Assert.Empty(tree.Nodes);
                tree.TreeNodeFill(Codes("S001,华润饮品,", "S002,达利食品,"), "供应商", "no", "name");
                tree.ChangToSimpleModel();
                Assert.Equal("S001 S002", Shape(tree.Nodes));
            }
        }
    }
}
