/*
 * Extends the WinForms TreeView to build a tree of coded items from a DataTable under one shared
 * root node. Callers must create the root with newRoot before anything else. Each TreeNodeFill
 * overload then detaches that root, stores the table and column names in fields, rebuilds the
 * children, and re-attaches and expands the root. The overloads build either a flat list, a
 * hierarchy inferred from code length, or a hierarchy from a parent-code column, and all of them
 * create nodes through NewTreeNode. ChangToSimpleModel can then lift the root's children to the
 * top level.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace ServerAdmin
{
    public class TreeViewEx: System.Windows.Forms.TreeView
    {
        #region 
        /// <summary>
        /// Links a tree node to the entry it hangs under, together with the code and name it was
        /// built from; the length-based overload chains these entries so SetNodeMultiLevel can walk
        /// back up to ancestors.
        /// </summary>
        public class NodeContent
        {
            public TreeNode CurNode=null;
            public NodeContent ParentNC = null;
            public string ColumNo = String.Empty;
            public string ColumName = String.Empty;            
            public NodeContent()
            { 

            }
        }
        #endregion
        #region  成员
        /// <summary>
        /// 在tag为“”时，不使用隐藏的树根节点
        /// </summary>
        public bool SimpleRootNodeTagVaild;
        private System.ComponentModel.IContainer components;
        private TreeNode _root=null;
        public TreeNode Root
        {
            get { return _root; }
            set { _root = value; }
        }
        private bool _DispalyNo=true;
        public bool DispalyNo
        {
            get { return _DispalyNo; }
            set { _DispalyNo = value; }
        }
        private System.Data.DataTable _dt=null;

        
        //在采用单表绑定数据时，以下必须绑定
        private string _columNo = string.Empty;
        private string _columName = string.Empty;
        //以下内容绑定的是数据表的第一行加载的根        
        private string _ColumParent = string.Empty;
        
        /// <summary>
        /// Image indices follow the order of the Add calls in the constructor: 0 for the root, 1
        /// for an item node and 2 for a selected item node.
        /// </summary>
        private ImageList _imglist = new ImageList();
        #endregion
        public TreeViewEx()
        {
            _imglist.Images.Add(ServerAdmin.Properties.Resources.control_tree_root);
            _imglist.Images.Add(ServerAdmin.Properties.Resources.control_tree_node);
            _imglist.Images.Add(ServerAdmin.Properties.Resources.control_tree_select);
            this.ImageList = _imglist;            
        }
        #region  构建树
        /// <summary>
        /// Creates the root only once. Every TreeNodeFill overload uses _root directly, so this
        /// must be called before any of them.
        /// </summary>
        public void newRoot()
        {
            if (_root == null)
            {
                _root = new TreeNode("根节点");
                _root.Tag = "";
                _root.ImageIndex = 0;
                _root.SelectedImageIndex = 0;
                this.Nodes.Add(_root);
            }
        }
        /// <summary>
        /// 依照传入的数据集绑定树根节点，并依次加载所有子节点
        /// </summary>
        /// <param name="dt">数据集</param>
        /// <param name="rootName">树根名</param>
        public void TreeNodeFill(System.Data.DataTable dt, string rootName, string ColumNo, string ColumName)
        {
            // The root is detached while its children are rebuilt and only added back inside the
            // row check below, so with an empty table this overload leaves it out of the view.
            this.Nodes.Remove(this._root);
            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;

            _root.Text = rootName;
            _root.Nodes.Clear();

            if (_dt.Rows.Count > 0)
            {
                string ItemNo, ItemName;
                TreeNode tn;
                foreach (System.Data.DataRow dr in _dt.Rows)
                {
                    ItemNo = dr[_columNo].ToString().Trim();
                    ItemName = dr[_columName].ToString().Trim();


                    // Every row becomes a direct child of the root, whatever its code.
                    tn = NewTreeNode(ItemNo, ItemName);
                    tn.ImageIndex = 1;
                    tn.SelectedImageIndex = 2;

                    _root.Nodes.Add(tn);


                }
                this.Nodes.Add(_root);
                this.CollapseAll();
                _root.Expand();
                this.EndUpdate();
            }

        }
         /// <summary>
         /// Builds the hierarchy from code length alone, so rows must arrive with each code after
         /// its parent, as in a depth-first listing. Only codes whose length is a multiple of
         /// ClsLen are used; with ClsLen 2, a code of length 3 is skipped.
         /// </summary>
         public void TreeNodeFill(System.Data.DataTable dt, string rootName, string ColumNo, string ColumName,Int32 ClsLen)
        {
            this.Nodes.Remove(this._root);
            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;

            _root.Text = rootName;
            _root.Nodes.Clear();
            // The seed entry stands for the root with an empty code, so the first accepted code is
            // always longer and becomes a root child.
            NodeContent PreNC = new NodeContent();            
            PreNC.CurNode = _root;
            if (_dt.Rows.Count > 0)
            {
                string ItemNo, ItemName;
                NodeContent NC;
                foreach (System.Data.DataRow dr in _dt.Rows)
                {
                    ItemNo = dr[_columNo].ToString().Trim();
                    ItemName = dr[_columName].ToString().Trim();
                    NC = new NodeContent();
                    NC.ColumNo = ItemNo;
                    NC.ColumName = ItemName;
                    if (ItemNo.Length % ClsLen == 0)
                    {
                        this.SetNodeMultiLevel(PreNC, NC);
                        // Only accepted rows become the previous entry that the next row is
                        // measured against.
                        PreNC = NC;
                    }
                }
            }
            this.Nodes.Add(_root);
            this.CollapseAll();
            _root.Expand();
            this.EndUpdate();
        }

        /// <summary>
        /// Places CurNC relative to the previously placed entry. A longer code makes it a child, an
        /// equal length makes it a sibling, and a shorter code retries against the previous entry's
        /// parent. With ClsLen 2 and rows 01, 0101, 0102, 02: 01 goes under the root, 0101 under
        /// 01, and 0102 beside 0101 under 01. For 02, the code climbs from 0102 to 01, matches its
        /// length and lands under the root.
        /// </summary>
        public void SetNodeMultiLevel( NodeContent PreNC, NodeContent CurNC)
        {
            if (CurNC.ColumNo.Length > PreNC.ColumNo.Length)
            {
                TreeNode tn = NewTreeNode(CurNC.ColumNo, CurNC.ColumName);
                tn.ImageIndex = 1;
                tn.SelectedImageIndex = 2;
                CurNC.CurNode = tn;
                CurNC.ParentNC = PreNC;
                CurNC.ParentNC.CurNode.Nodes.Add(CurNC.CurNode);
            }
            else if (CurNC.ColumNo.Length == PreNC.ColumNo.Length)
            {
                TreeNode tn = NewTreeNode(CurNC.ColumNo, CurNC.ColumName);
                tn.ImageIndex = 1;
                tn.SelectedImageIndex = 2;
                CurNC.CurNode = tn;
                CurNC.ParentNC = PreNC.ParentNC;
                CurNC.ParentNC.CurNode.Nodes.Add(CurNC.CurNode);
            }
            else
            {
                SetNodeMultiLevel(PreNC.ParentNC, CurNC);
            }

        }
       


        /// <summary>
        /// 依照传入的数据集绑定树根节点，并依次加载所有子节点
        /// </summary>
        /// <param name="dt">数据集</param>
        /// <param name="rootName">树根名</param>
        public void TreeNodeFill(System.Data.DataTable dt, string rootName, string ColumNo, string ColumName, string ColumParent)
        {
            this.Nodes.Remove(this._root);
            _dt = dt;
            _columNo = ColumNo;
            _columName = ColumName;
            _ColumParent = ColumParent;
            _root.Text = rootName;
            // Needs at least one row, because the root's Tag takes the value in the second column
            // of the first row.
            _root.Tag = dt.Rows[0].ItemArray[1];
            _root.Nodes.Clear();
            // Starts from the empty parent code, so rows with an empty or null parent value become
            // root children.
            SetNodeMultiLevel(string.Empty, _root);
            this.Nodes.Add(_root);
            this.CollapseAll();
            _root.Expand();
            this.EndUpdate();
        }

        /// <summary>
        /// Attaches every row whose trimmed parent code equals ClsNo under node, then recurses with
        /// that row's own code to fill its children. Each call scans the whole table, so n rows
        /// cost about n scans of n rows.
        /// </summary>
        public void SetNodeMultiLevel(string ClsNo, TreeNode node)
        {
            string ItemNo, ItemName, ItemFatherNo;
            object ParentValue;
            foreach (System.Data.DataRow dr in _dt.Rows)
            {
                ItemNo = dr[_columNo].ToString().Trim();
                ItemName = dr[_columName].ToString().Trim();
                ParentValue = dr[_ColumParent];
                // DBNull converts to an empty string, so a null parent value is treated the same
                // as an empty one.
                if (string.IsNullOrEmpty(ParentValue.ToString()))
                {
                    ItemFatherNo = string.Empty;
                }
                else
                {
                    ItemFatherNo = ParentValue.ToString().Trim();
                }

                if (ItemFatherNo == ClsNo)
                {
                    TreeNode tn = NewTreeNode(ItemNo, ItemName);
                    tn.ImageIndex = 1;
                    tn.SelectedImageIndex = 2;

                    node.Nodes.Add(tn);
                    SetNodeMultiLevel(ItemNo, tn);
                }
            }
        }
        /// <summary>
        /// With DispalyNo true, a row coded 01 named Sales shows as [01]Sales; otherwise it shows
        /// as Sales. The code is kept in Tag either way.
        /// </summary>
        private TreeNode NewTreeNode(string itemNo, string itemName)
        {
            TreeNode tn;
            if (_DispalyNo)
            {
                tn = new TreeNode("[" + itemNo + "]" + itemName);
            }
            else
            {
                tn = new TreeNode(itemName);
            }
            tn.Tag = itemNo;
            return tn;

        }
        /// <summary>
        /// 依照树根下存在的节点数是否超过1来设置简洁模式
        /// 当有多个子树时，显式将其挂载在树根上
        /// 当只有一颗时将树根隐藏
        /// </summary>
        public void ChangToSimpleModel()
        {
            // Removes the root from the view and adds each of its children as a top-level node.
            // When SimpleRootNodeTagVaild is false, the codes in their Tag are cleared.
            this.Nodes.Remove(_root);
            foreach (TreeNode tn in _root.Nodes)
            {
                if (SimpleRootNodeTagVaild == false)                {
                    tn.Tag = string.Empty;
                }
                this.Nodes.Add(tn);
            }
            // A lone remaining subtree takes the root icon in place of the hidden root.
            if (this.Nodes.Count == 1)///如果只有一个子树，则将根节点隐藏；
            {
                this.Nodes[0].ImageIndex = 0;
                this.Nodes[0].SelectedImageIndex = 0;
            }
            this.ExpandAll();
            this.EndUpdate();
        }

        #endregion
        #region  内部使用程序





        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #endregion
    }
}
