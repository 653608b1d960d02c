using System.ComponentModel;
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
    }
}
