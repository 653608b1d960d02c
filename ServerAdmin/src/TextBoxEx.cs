/*
 * A TextBox that adds itself to the given container, which then disposes it along with its other
 * components.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ServerAdmin
{
    public class TextBoxEx : TextBox
    {
        public TextBoxEx(IContainer container)
        {
            container.Add(this);
        }
    }
}
