using log4net.Config;
using System;
using System.Windows.Forms;

namespace CalteVel
{
    static class Program
    {
        // \dPurpose: Entry point: configures log4net from the app's config and runs the main window.
        [STAThread]
        static void Main()
        {
            XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWin());
        }
    }
}
