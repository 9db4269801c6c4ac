/*
 * A form whose DoShowNormal shows it, un-minimizes it and activates it.
 */
using System.Windows.Forms;

namespace SELVONOR
{
    public class WaitFrm : Form
    {
        public void DoShowNormal()
        {
            Show();
            WindowState = FormWindowState.Normal;
            Activate();
        }
    }
}
