using log4net;
using System;
using System.IO;
using System.Windows.Forms;
using CalteVel.Properties;

namespace CalteVel
{
    public partial class MainWin : Form
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(MainWin));

        // \dPurpose: Main window holding the device tabs.
        // \dNotes: Connects the device on the serial port named in the settings.
        public MainWin()
        {
            InitializeComponent();
            ConnectAction("Connect", Settings.Default.Port);
        }

        // \dPurpose: Connects the device on the given port and shows its tab.
        // \dNotes: A tab already there for that port is replaced (reconnect after a lost connection).
        public void ConnectAction(string action, string port)
        {
            if (action != "Connect") return;
            log.Info("Connecting to " + port);
            FakeControllerCOM controller = new FakeControllerCOM(port, "MBE");
            controller.OpenPort();
            Parameters parameters = new Parameters { Port = port, Serial = controller.GetSerial(), DeviceName = controller.GetName() };
            foreach (TabPage page in TabControl.TabPages)
            {
                if (page is BeamExpanderTab old && old.parameters.Port == port)
                {
                    TabControl.TabPages.Remove(old);
                    old.Dispose();
                    break;
                }
            }
            BeamExpanderTab tab = new BeamExpanderTab(controller, parameters, this, TabControl.TabCount);
            TabControl.TabPages.Add(tab);
            TabControl.SelectedTab = tab;
            ModelMenu.DropDownItems.Clear();
            foreach (string model in parameters.presetList)
            {
                ModelMenu.DropDownItems.Add(model, null, Model_Click);
            }
            string presets = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Presets");
            foreach (string file in Directory.Exists(presets) ? Directory.GetFiles(presets) : new string[0])
            {
                ModelMenu.DropDownItems.Add(Path.GetFileNameWithoutExtension(file), null, Model_Click).Tag = file;
            }
        }

        // \dPurpose: Sets the model chosen in the Model menu on the current tab.
        // \dNotes: A custom preset loads its points; the expansion bar then steps through them.
        private void Model_Click(object sender, EventArgs e)
        {
            string model = ((ToolStripItem)sender).Text;
            string file = ((ToolStripItem)sender).Tag as string;
            BeamExpanderTab tab = (BeamExpanderTab)TabControl.SelectedTab;
            if (file != null)
            {
                Calibration_Mot.LoadPreset(file);
                tab.ExpansionBar.Minimum = 0;
                tab.ExpansionBar.Maximum = Calibration_Mot.presetCoord.Count - 1;
            }
            else
            {
                tab.ExpansionBar.Minimum = 10;
                tab.ExpansionBar.Maximum = 60;
            }
            tab.parameters.Model = model;
            tab.parameters.isCustomPreset = file != null;
            tab.ModelLabel.Text = "Model: " + model;
            log.Info("Model chosen: " + model);
        }
    }
}
