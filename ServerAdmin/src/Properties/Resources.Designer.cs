using System.Drawing;
using System.Resources;

namespace ServerAdmin.Properties
{
    /// <summary>
    /// 强类型资源类
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ServerAdmin.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap sheet_detail_select { get { return (Bitmap)ResourceManager.GetObject("sheet_detail_select"); } }
        internal static Bitmap sheet_detail_select2 { get { return (Bitmap)ResourceManager.GetObject("sheet_detail_select2"); } }
        internal static Bitmap control_tree_root { get { return (Bitmap)ResourceManager.GetObject("control_tree_root"); } }
        internal static Bitmap control_tree_node { get { return (Bitmap)ResourceManager.GetObject("control_tree_node"); } }
        internal static Bitmap control_tree_select { get { return (Bitmap)ResourceManager.GetObject("control_tree_select"); } }
    }
}
