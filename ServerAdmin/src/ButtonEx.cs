using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ServerAdmin
{
    public class ButtonEx : Button
    {
        public ButtonEx()
        {
        }

        public ButtonEx(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// The designers give ButtonEx a transparent ForeColor: the label is drawn here, centred over
        /// the button face, in the control text colour, or grey when disabled.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? SystemColors.ControlText : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
