using log4net;
using System;
using System.Windows.Forms;

namespace CalteVel.Helper_Forms
{
    public partial class Please_wait : Form
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Please_wait));

        public event EventHandler ButtonClick;

        // \dPurpose: Modal "Please wait" dialog shown while the motors home.
        public Please_wait()
        {
            InitializeComponent();
        }

        // \dPurpose: Passes the Stop button's click on to the subscribers, with the button as sender.
        private void StopButton_Click(object sender, EventArgs e)
        {
            log.Info("*** Please wait Stop button click.");
            ButtonClick?.Invoke(sender, e);
        }
    }
}
