/*
 * Shared, writable grid styling values; assigning one changes it for every later reader. The row
 * colour is a light blue-grey, RGB 245, 247, 250.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ServerAdmin
{
    /// <summary>
    /// 列表的全局样式
    /// </summary>
    public static class SIGListVar
    {
        public static BorderStyle DgvBorderStyle = BorderStyle.FixedSingle;
        public static Color DgvBackColor = Color.White;
        public static Color DgvRowColor = Color.FromArgb(245, 247, 250);
    }
}
