using System.Windows.Forms;

namespace WirelessDepthTracker
{
    public partial class SerialSearchNotificationForm : Form
    {
        /// <summary>
        /// Shown modally while the serial ports are probed. It has no buttons; MainForm closes it
        /// when the search ends.
        /// </summary>
        public SerialSearchNotificationForm()
        {
            InitializeComponent();
        }
    }
}
