/*
 * Drives the item picker as a modal dialog on sample data and checks three things: which rows each
 * tree choice and keyword query leaves in the grid, how each tree is built, and which item numbers
 * reach SelectItemsCallback. A test hands Drive a list of steps. Drive runs those steps from a
 * timer while ShowDialog blocks, and it waits for the grid to finish loading before each one. The
 * window's private controls and handlers are reached through the Field and Invoke helpers that
 * PosServerTests provides. The filter-tree tests build the picker with a key and true, which
 * limits the window to a single dimension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ServerAdmin;
using Xunit;
using static Tests.PosServerTests;

namespace Tests
{
    /// <summary>
    /// The item picker on the sample data, shown as the settings window shows it (modal): its
    /// trees, its threaded queries and its callback. It opens with no dimension chosen, so no
    /// query runs before the window has its handle.
    /// </summary>
    public class ItemPickerTests
    {
        /// <summary>
        /// Runs each step once the query before it is over, and gives the rows shown before the
        /// first step and after each one.
        /// </summary>
        private static List<int> Drive(FormItemSelects picker, params Action[] steps)
        {
            // One entry per grid state: the first is taken before any step runs and one more
            // follows each step. Seven steps that all succeed therefore give eight counts.
            List<int> rows = new List<int>();
            DataGridViewEx items = Field<DataGridViewEx>(picker, "dgvItem");
            int next = 0;
            Exception failure = null;
            // The callback is called on each tick of Modal's 50 ms timer for as long as it returns
            // false. Each call either waits, runs one step, or closes the picker.
            Modal.Run(() => picker.ShowDialog(), other: form =>
            {
                // A step that starts a threaded query leaves the grid loading. Returning false
                // skips this tick, so rows are counted only once the query has filled the grid.
                if (items.IsDataLoading)
                    return false;
                rows.Add(items.Rows.Count);
                try
                {
                    if (next < steps.Length)
                    {
                        // Returning false after a step makes the next tick first wait for that
                        // step's query and then record its row count.
                        steps[next++]();
                        return false;
                    }
                }
                catch (Exception e)
                {
                    // The exception is kept rather than rethrown, because here it would be raised
                    // inside the timer's Tick and not in the test method.
                    failure = e;
                }
                // This is reached when the steps run out or when one fails. Closing ends
                // ShowDialog, and returning true tells Modal to stop offering this form.
                picker.Close();
                return true;
            });
            // The error is rethrown only once ShowDialog has returned, so a failing step fails the
            // test with its own exception.
            if (failure != null)
                throw failure;
            return rows;
        }

        /// <summary>
        /// Gives the texts of the node's direct children only, in tree order.
        /// </summary>
        private static string[] Texts(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        /// <summary>
        /// The row counts trace as follows. The grid starts empty (0). Selecting [01]食品 gives 8,
        /// the keyword query gives 3, and switching to suppliers gives 12. The second supplier
        /// gives 5, switching to brands gives 12, and the third brand gives 2. Choosing the rows
        /// leaves the grid at 2.
        /// </summary>
        [Fact]
        public void TreesFilterTheQueryAndTheChosenRowsAreHandedBack()
        {
            WcfServerInfo info = DatabaseTests.FreshDb("1", sample: true);
            info.AppCode = "hbposev9";
            List<string> chosen = new List<string>();
            List<string[]> trees = new List<string[]>();
            using (FormItemSelects picker = new FormItemSelects(FilterMode.None, string.Empty, false, info))
            {
                // The callback collects the item_no cell of every row it is handed; the test does
                // not rely on their order.
                picker.SelectItemsCallback += (sender, e) =>
                    chosen.AddRange(e.DataGridViewRows.Cast<DataGridViewRow>().Select(r => r.Cells["item_no"].Value.ToString()));
                TreeViewEx tree = Field<TreeViewEx>(picker, "trvList");
                TextBox keyword = Field<TextBox>(picker, "txtFilter");
                List<int> rows = Drive(picker,
                    () =>
                    {
                        // Checking the class radio alone builds the class tree and loads the grid.
                        // Nodes[0] is the root and its first child is [LB]商品类别, which holds the
                        // classes.
                        Field<RadioButton>(picker, "rdoCls").Checked = true;
                        TreeNode all = tree.Nodes[0].Nodes[0];
                        trees.Add(new[] { tree.Nodes[0].Text, all.Text });
                        trees.Add(Texts(all));
                        trees.Add(Texts(all.Nodes[0]));
                        // Selecting the first class filters the grid, and the count is taken on
                        // the next tick.
                        tree.SelectedNode = all.Nodes[0];
                    },
                    () =>
                    {
                        // The keyword applies through the query button, not while the text is
                        // typed.
                        keyword.Text = "康师傅";
                        Invoke(picker, "btnQuery_Click");
                    },
                    () =>
                    {
                        keyword.Text = string.Empty;
                        // The keyword is cleared first so that it does not narrow the supplier
                        // query.
                        Field<RadioButton>(picker, "rdoSupcust").Checked = true;
                    },
                    () =>
                    {
                        trees.Add(Texts(tree.Nodes[0]));
                        // Suppliers hang directly under the root, with no extra level as in the
                        // class tree. Nodes[1] is 达利食品.
                        tree.SelectedNode = tree.Nodes[0].Nodes[1];
                    },
                    () => Field<RadioButton>(picker, "rdoBrand").Checked = true,
                    () =>
                    {
                        trees.Add(Texts(tree.Nodes[0]));
                        // Nodes[2] is 舒肤佳, the third brand.
                        tree.SelectedNode = tree.Nodes[0].Nodes[2];
                    },
                    () =>
                    {
                        // Selects every grid row and then chooses them, which raises
                        // SelectItemsCallback with those rows.
                        Invoke(picker, "tlMain_AllSelect");
                        Invoke(picker, "btnChoose_Click");
                    });
                Assert.Equal(new[] { 0, 8, 3, 12, 5, 12, 2, 2 }, rows);
            }
            Assert.Equal(new[] { "商品类别", "[LB]商品类别" }, trees[0]);
            Assert.Equal(new[] { "[01]食品", "[02]日用品" }, trees[1]);
            Assert.Equal(new[] { "[0101]饮料", "[0102]零食" }, trees[2]);
            Assert.Equal(new[] { "华润饮品", "达利食品" }, trees[3]);
            Assert.Equal(new[] { "可口可乐", "康师傅", "舒肤佳" }, trees[4]);
            // Both items of brand 舒肤佳 are handed back, and the list is sorted before it is
            // compared.
            Assert.Equal(new[] { "6903001", "6903002" }, chosen.OrderBy(s => s));
        }

        /// <summary>
        /// Selecting the class root shows every item. Enter on the fifth grid row then hands back
        /// that single item and closes the picker.
        /// </summary>
        [Fact]
        public void EnterOnAGridRowPicksItAndCloses()
        {
            WcfServerInfo info = DatabaseTests.FreshDb("1", sample: true);
            info.AppCode = "hbposev9";
            List<string> chosen = new List<string>();
            using (FormItemSelects picker = new FormItemSelects(FilterMode.None, string.Empty, false, info))
            {
                picker.SelectItemsCallback += (sender, e) =>
                    chosen.AddRange(e.DataGridViewRows.Cast<DataGridViewRow>().Select(r => r.Cells["item_no"].Value.ToString()));
                DataGridViewEx items = Field<DataGridViewEx>(picker, "dgvItem");
                TreeViewEx tree = Field<TreeViewEx>(picker, "trvList");
                Drive(picker,
                    () =>
                    {
                        Field<RadioButton>(picker, "rdoCls").Checked = true;
                        tree.SelectedNode = tree.Nodes[0];
                    },
                    () =>
                    {
                        items.Focus();
                        // Index 4 is the fifth row, which holds item 6902002 in the sample data.
                        items.CurrentCell = items.Rows[4].Cells["item_no"];
                        // Enter as the keyboard sends it to the focused grid.
                        Type xplat = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
                        Type msg = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
                        // The message is posted through WinForms' internal XplatUI to the grid's
                        // handle. It is handled by the dialog's own message loop after this step
                        // returns, just as a keystroke would be.
                        xplat.GetMethod("PostMessage", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                            .Invoke(null, new object[] { items.Handle, Enum.ToObject(msg, 0x100), (IntPtr)Keys.Enter, IntPtr.Zero });
                    });
                // The Enter alone has closed the picker, so Drive's own Close was not needed to
                // end the dialog.
                Assert.False(picker.Visible);
            }
            Assert.Equal(new[] { "6902002" }, chosen);
        }

        /// <summary>
        /// A key of "01" with true opens the picker in filter-tree mode, where only the class
        /// dimension can be chosen.
        /// </summary>
        [Fact]
        public void FilterTreeModeKeepsToOneDimension()
        {
            WcfServerInfo info = DatabaseTests.FreshDb("1", sample: true);
            info.AppCode = "hbposev9";
            using (FormItemSelects picker = new FormItemSelects(FilterMode.None, "01", true, info))
            {
                TreeViewEx tree = Field<TreeViewEx>(picker, "trvList");
                string root = null;
                // The counts are two: 0 before the step and 12 after selecting the root.
                Assert.Equal(new[] { 0, 12 }, Drive(picker, () =>
                {
                    Field<RadioButton>(picker, "rdoCls").Checked = true;
                    root = tree.Nodes[0].Text;
                    tree.SelectedNode = tree.Nodes[0];
                }));
                // The root is named after the first class found.
                Assert.Equal("食品", root);
                // The other two dimensions are turned off, so the tree cannot leave the class the
                // key names.
                Assert.False(Field<RadioButton>(picker, "rdoBrand").Enabled);
                Assert.False(Field<RadioButton>(picker, "rdoSupcust").Enabled);
            }
        }

        /// <summary>
        /// With a supplier or brand key, the tree shows that single entry. The numbers agree with
        /// the first test, where 达利食品 gave 5 rows and 舒肤佳 gave 2.
        /// </summary>
        [Theory]
        [InlineData("rdoSupcust", "S002", "达利食品", 5)]
        [InlineData("rdoBrand", "B03", "舒肤佳", 2)]
        public void FilterTreeModeShowsTheOneSupplierOrBrand(string radio, string key, string name, int items)
        {
            WcfServerInfo info = DatabaseTests.FreshDb("1", sample: true);
            info.AppCode = "hbposev9";
            using (FormItemSelects picker = new FormItemSelects(FilterMode.None, key, true, info))
            {
                TreeViewEx tree = Field<TreeViewEx>(picker, "trvList");
                string[] under = null;
                // Checking the radio loads 12 rows, and selecting the single child narrows them to
                // the expected count.
                Assert.Equal(new[] { 0, 12, items }, Drive(picker,
                    () => Field<RadioButton>(picker, radio).Checked = true,
                    () =>
                    {
                        under = Texts(tree.Nodes[0]);
                        tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    }));
                // The root holds exactly one child, named after the key.
                Assert.Equal(new[] { name }, under);
                Assert.False(Field<RadioButton>(picker, "rdoCls").Enabled);
            }
        }
    }
}
