/*
 * Paints a one-pixel border in BorderColor after the normal panel painting, either one edge or the
 * whole rectangle as BorderType selects.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ServerAdmin
{
    /// <summary>
    /// 带边框颜色的面板：BorderType 为 Top/Bottom/Left/Right 时只画该边，其余画整个边框
    /// </summary>
    public class PanelEx : Panel
    {
        public Color BorderColor { get; set; }

        /// <summary>
        /// DockStyle is used only to name an edge; None and Fill fall to the default branch and
        /// draw the full rectangle, and since None is the default value a new panel draws all four
        /// sides.
        /// </summary>
        public DockStyle BorderType { get; set; }

        public PanelEx(IContainer container)
        {
            container.Add(this);
            BorderColor = SystemColors.ControlDark;
            // Without ResizeRedraw, growing the panel would repaint only the newly exposed strip
            // and leave the old right and bottom lines inside it.
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // One is subtracted because a pixel at x = Width lies outside the client area; a 100
            // by 50 panel has its right edge at x 99 and its bottom at y 49.
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            using (Pen pen = new Pen(BorderColor))
            {
                switch (BorderType)
                {
                    case DockStyle.Top:
                        e.Graphics.DrawLine(pen, rect.Left, rect.Top, rect.Right, rect.Top);
                        break;
                    case DockStyle.Bottom:
                        e.Graphics.DrawLine(pen, rect.Left, rect.Bottom, rect.Right, rect.Bottom);
                        break;
                    case DockStyle.Left:
                        e.Graphics.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Bottom);
                        break;
                    case DockStyle.Right:
                        e.Graphics.DrawLine(pen, rect.Right, rect.Top, rect.Right, rect.Bottom);
                        break;
                    default:
                        e.Graphics.DrawRectangle(pen, rect);
                        break;
                }
            }
        }
    }
}
