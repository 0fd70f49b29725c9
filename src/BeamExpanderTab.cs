/*
 * Drives a two-motor beam expander controller from a tab page. The user sets a magnification on
 * ExpansionBar, where the bar value is the magnification times ten (25 means 2.5x); Calc turns it
 * into one target for each motor for the selected model; ChangeValue hands these to GoTo, which
 * moves one motor at a time. A 300 ms status timer reads GetAllStatus, decodes the motion, homing
 * and limit-switch bits, unlocks the control panels and MainValue only once homed, and sends
 * StopAll when Stop has set its flag. GoHome and GoTo switch that timer off while they work, and
 * GoHome also needs the timer to clear _moving before it can finish. After more than ten ticks in
 * a row with no status, the tab treats the connection as lost.
 */
using Ambiance;
using log4net;
using log4net.Config;
using System;
using System.Diagnostics;
using System.Management;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using iTalk;
using MonoFlat;
using System.Text.RegularExpressions;
using CalteVel.Properties;

namespace CalteVel
{
    public partial class BeamExpanderTab : TabPage
    {
        /// <summary>
        /// log4net logger shared by every instance of this tab; each line also carries the "serial"
        /// global property that several handlers set to this tab's serial.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(BeamExpanderTab));

        // \dPurpose: Main Control form for MBE controller.
        // \dNotes: Initializes the form and controller..
        public CancellationTokenSource HomeCancellation = new CancellationTokenSource();
        /// <summary>
        /// Last status block read from the controller. It is kept between ticks, so a failed read
        /// leaves the previous block in place; it is null only until the first read returns data.
        /// </summary>
        byte[] status;
        /// <summary>
        /// Motor positions as the tick decodes them: the raw int32 from the status block with its
        /// sign flipped, also copied into parameters.Position1/Position2 for GoTo.
        /// </summary>
        public int position1;
        public int position2;
        /// <summary>
        /// Counts status ticks since the last successful read; the tick resets it to 0 and then
        /// adds one, so it only climbs while no status has ever been read.
        /// </summary>
        private int retryCount;
        /// <summary>
        /// Replaced with a new source on every tick; it is cancelled only on the lost-connection
        /// path.
        /// </summary>
        public CancellationTokenSource StatusCancellation = new CancellationTokenSource();
        public int id;
        /// <summary>
        /// True while any motor reports motion bits; the tick writes it, and GoHome sets it to true
        /// and then waits for the tick to clear it.
        /// </summary>
        public bool _moving;
        /// <summary>
        /// Becomes true only after GoHome finishes without error or cancel; until then the tick
        /// keeps MainValue at -1.
        /// </summary>
        public bool _calibrated;
        /// <summary>
        /// Set by the tick from bit 2 of status byte 0 (checked only when nothing is moving); while
        /// true, both control panels stay disabled.
        /// </summary>
        public bool _notHomed = true;
        public bool _LSreached;
        /// <summary>
        /// Request flag from Stop(); the next timer tick sends StopAll and clears it.
        /// </summary>
        private bool _Stop;
        public FakeControllerCOM controller;
        public Parameters parameters;
        public MainWin main;
        /// <summary>
        /// Wait dialog shown during homing. Its ButtonClick goes to HomeButton_Click, so the
        /// dialog's button can cancel a running home.
        /// </summary>
        public Helper_Forms.Please_wait progressForm;

        /// <summary>
        /// consructor
        /// </summary>
        public BeamExpanderTab(FakeControllerCOM controller, Parameters parameters, MainWin main, int id)
        {
            // Controls must exist before the lines below set their values and the status strip
            // text.
            InitializeComponent();
            this.parameters = parameters;
            this.controller = controller;
            this.main = main;
            this.id = id;
            // log4net GlobalContext is process-wide, so this tags later log lines with this
            // device's serial until another tab sets its own.
            GlobalContext.Properties["serial"] = parameters.Serial;
            getStatusTimer.Enabled = false;
            // Model names Calc knows; each of these 18 strings has a matching case in Calc's
            // switch.
            this.parameters.presetList.Add("MBE-1x-6x-532-V2.1");
            this.parameters.presetList.Add("MBE-1x-6x-1064-V2.1.1");
            this.parameters.presetList.Add("MBE-1x-2x-532-V3.3");
            this.parameters.presetList.Add("MBE-1x-5.5x-343-V3.1");
            this.parameters.presetList.Add("MBE-1x-5.5x-515-V3.1");
            this.parameters.presetList.Add("MBE-1x-5.5x-1030-V3.1");
            this.parameters.presetList.Add("MBE-1x-2x-343-V3.4.3");
            this.parameters.presetList.Add("MBE-1x-2x-355-V3.4.3");
            this.parameters.presetList.Add("MBE-1x-2x-515-V3.4.3");
            this.parameters.presetList.Add("MBE-1x-2x-532-V3.4.3");
            this.parameters.presetList.Add("MBE-1x-2x-1030-V3.4.3");
            this.parameters.presetList.Add("MBE-1x-2x-1064-V3.4.3");
            this.parameters.presetList.Add("MBE-1x-5.5x-343-V3.4.3");
            this.parameters.presetList.Add("MBE-1x-5.5x-355-V3.4.3");
            this.parameters.presetList.Add("MBE-1.1x-5.5x-515-V3.4.3");
            this.parameters.presetList.Add("MBE-1.1x-5.5x-532-V3.4.3");
            this.parameters.presetList.Add("MBE-1.1x-5.5x-1030-V3.4.3");
            this.parameters.presetList.Add("MBE-1.1x-5.5x-1064-V3.4.3");
            // An empty model matches no case in Calc, so Calc returns {0, 0} and ChangeValue
            // returns without moving until a model is set.
            this.parameters.Model = "";
            // Panels start locked; only a status tick that sees the motors homed and idle unlocks
            // them.
            MotMainPan.Enabled = false;
            MotMainPan2.Enabled = false;
            MainValue.Enabled = false;
            // -1 is the value the tick also writes while not homed or not calibrated.
            MainValue.Value = -1;
            ExpansionBar.Value = -1;
            StatStripDevName.Text = parameters.DeviceName;
            StatStripSerial.Text = parameters.Serial;
            StatStripPort.Text = parameters.Port;
            InfoLabel.Text = StatStripStatus.Text = "Calibrate!";
            progressForm = new Helper_Forms.Please_wait();
            progressForm.ButtonClick += HomeButton_Click;
            controller.InitializeDev();  //set the controller to allow processing   
        }

        // \dPurpose: Go home button for Mainpage of MBE controller.
        // \dNotes: Checks button status and run, or stops appropriate process.
        async public void HomeButton_Click(object sender, EventArgs e)
        {
            // Accepts both "STOP" and "Stop", since this handler serves the home button and the
            // wait dialog's button. Cancelling makes GoHome's wait loop throw, and Stop queues
            // StopAll for the next status tick.
            if (((Ambiance_Button_2)sender).Text == "STOP" || ((Ambiance_Button_2)sender).Text == "Stop")
            {
                HomeCancellation.Cancel();
                Stop();
            }
            else
            {
                // The handler is async void, so an exception that escapes it would not reach any
                // caller; errors are logged here instead.
                try
                {
                    await GoHome(sender);
                }
                catch (Exception ae)
                {
                    log.Error("Await GoHome error: " + ae.Message);
                }
            }
        }

        // \dPurpose: Button for  GO function for  MBE controller
        // \dNotes: Checks input then checks other conditions, sends GO command.
        public async void GoButton_Click(object sender, EventArgs e)
        {
            // The same button acts as GO or STOP. Its text is switched by the status tick, GoTo
            // and ChangeValue.
            if (GoStopButton.Text.Equals("GO"))
            {
                log.Info("*** GO button click.");
                InfoLabel.Text = "";
                double val;
                
                // In normal mode the entry is a magnification: "2.5" gives 25, which fits
                // ExpansionBar's 10..60 range (1.0x to 6.0x). Text that does not parse, or a value
                // outside the range, falls through to the checks below.
                if (double.TryParse(ValueBox.Text, out val) && val * 10 >= (this.ExpansionBar.Minimum)
                    && val * 10 <= (this.ExpansionBar.Maximum) && !parameters.isCustomPreset)
                {
                    // Rounding keeps one decimal, so "2.54" becomes bar value 25.
                    ExpansionBar.Value = (int)Math.Round(val * 10, 0);
                    try
                    {
                        await this.ChangeValue(0);
                    }
                    catch (Exception ve)
                    {
                        log.Error("Await ChangeValue error: " + ve.Message);
                    }
                }
                else if (Regex.IsMatch(ValueBox.Text, "^[1-9]?(?:[1][0-1])?$") && parameters.isCustomPreset)
                {
                    // Stores the point number minus one; ChangeValue adds one back when it
                    // searches presetCoord, so entering 3 sets the bar to 2 and selects preset
                    // point 3.
                    ExpansionBar.Value = (int)Math.Round(val - 1, 0);
                    try
                    {
                        await this.ChangeValue(0);
                    }
                    catch (Exception ve)
                    {
                        log.Error("Await ChangeValue error: " + ve.Message);
                    }
                }
                else
                {
                    MessageBox.Show("Entered value is not valid.");
                }

                // Cleared after every GO attempt, valid or not.
                ValueBox.Text = "";
            }
            else { this.Stop(); }
        }

        // \dPurpose: Minus button for MBE controller, moves values down and runs ChangeValue.
        // \dNotes: Runs ChangeValue, moves value positions down.
        async public void MinusButton_Click(object sender, EventArgs e)
        {
            log.Info("*** GO button click.");

            // One step is 0.1x magnification. At the minimum of 10 (1.0x) the click does nothing.
            if (ExpansionBar.Minimum <= ExpansionBar.Value - 1)
            {
                ExpansionBar.Value -= 1;
                try
                {
                    await this.ChangeValue(0);
                }
                catch (Exception me)
                {
                    log.Error("Await ChangeValue error: " + me.Message);
                }
            }
        }

        // \dPurpose: Plus button for MBE controller, moves values up and runs ChangeValue.
        // \dNotes: Runs ChangeValue, moves value positions up.
        async public void PlusButton_Click(object sender, EventArgs e)
        {
            log.Info("*** GO button click.");

            // Mirrors MinusButton_Click: at the maximum of 60 (6.0x) the click does nothing.
            if (ExpansionBar.Maximum >= ExpansionBar.Value + 1)
            {
                ExpansionBar.Value += 1;
                try
                {
                    await this.ChangeValue(0);
                }
                catch (Exception pe)
                {
                    log.Error("Await ChangeValue error: " + pe.Message);
                }
            }
        }

        // \dPurpose: Stops motors.
        private void StopButton_Click(object sender, EventArgs e)
        {
            Stop();
        }

        // \dPurpose: Getting position and updating Main form elements.
        // \dNotes: Mages controller to get status, updates Main form.
        private async void GetStatusTimer_Tick(object sender, EventArgs e)
        {
            // A fresh source on each tick means a cancel from an earlier tick does not block this
            // read.
            StatusCancellation = new CancellationTokenSource();

            //Stop btn
            if (_Stop)
            {
                controller.StopAll();
                _Stop = false;
            }

            try
            {
                // The serial read runs on a pool thread so the UI stays responsive. The 30 ms
                // pause adds a gap after each read.
                await Task.Factory.StartNew(() =>
                {
                    StatusCancellation.Token.ThrowIfCancellationRequested();
                    status = controller.GetAllStatus();
                    Thread.Sleep(30);
                });
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception gs_ex)
            {
                log.Error("Status Exception: " + gs_ex.Message + "***  \n" + gs_ex.StackTrace);
            }

            // This is also true when the read above failed but an earlier read succeeded; the
            // previous block is then decoded again.
            if (this.status != null)
            {
                // The status block holds two 8-byte groups, one per motor: a flag byte at offsets
                // 0 and 8, and a little-endian int32 position at offsets 4 and 12. Both positions
                // are negated before they are stored.
                this.position1 = this.parameters.Position1 = -BitConverter.ToInt32(this.status, 4);
                this.position2 = this.parameters.Position2 = -BitConverter.ToInt32(this.status, 12);
                // Bits 0 and 1 of either motor's first flag byte count as motion. The status text
                // changes to "Moving!" and is logged only when it moves from "Ready!".
                if (IsBitSet(this.status[0], 0) || IsBitSet(this.status[0], 1) || IsBitSet(this.status[8], 0) || IsBitSet(this.status[8], 1))
                {
                    this._moving = true;
                    if (StatStripStatus.Text.Equals("Ready!"))
                    {
                        log.Info("----- Moving!");
                    }
                    StatStripStatus.Text = "Moving!";
                }
                else if (!IsBitSet(this.status[0], 0) && !IsBitSet(this.status[0], 1) && !IsBitSet(this.status[8], 0) && !IsBitSet(this.status[8], 1))
                {
                    this._moving = false;
                    if (StatStripStatus.Text.Equals("Moving!"))
                    {
                        log.Info("----- Stopped!");
                    }
                    StatStripStatus.Text = "Ready!";
                }
                // While homing, the home button shows "STOP", so GO/STOP is left alone; otherwise
                // motion turns it into a red STOP.
                if (this._moving && !this.HomeButton.Text.Equals("STOP"))
                {
                    this.GoStopButton.Text = "STOP";
                    this.GoStopButton.ForeColor = Color.FromArgb(178, 24, 25);
                }
                else if (!this._moving && GoStopButton.Text.Equals("STOP"))
                {
                    log.Info("Motors moved to: " + -this.position1 + "; " + -this.position2);
                    this.GoStopButton.Text = "GO";
                    this.GoStopButton.ForeColor = Color.FromArgb(154, 163, 172);
                }
                // Bit 2 of byte 0 counts as "not homed" only while idle. While that holds, each
                // 300 ms tick calls BlinkChange, so InfoLabel flashes.
                if (IsBitSet(this.status[0], 2) && !_moving)
                {
                    this._notHomed = true;
                    this.InfoLabel.Visible = true;
                    this.BlinkChange();
                }
                else
                {
                    this._notHomed = false;
                }

                // This is where the panels are unlocked again after GoHome or GoTo locked them:
                // only when the motors are homed and idle.
                if (this._notHomed || this._moving)
                {
                    this.MotMainPan.Enabled = false;
                    this.MotMainPan2.Enabled = false;
                }
                else
                {
                    this.MotMainPan.Enabled = true;
                    this.MotMainPan2.Enabled = true;
                }

                // Limit-switch bits: bit 2 of the second byte and bit 3 of the third byte in each
                // motor's group. "LS reached!" replaces the text set above, and the tick logs it
                // as an error on every tick while a switch stays active.
                if (IsBitSet(this.status[1], 2) || IsBitSet(this.status[2], 3) || IsBitSet(this.status[9], 2) || IsBitSet(this.status[10], 3))
                {
                    this._LSreached = true;
                    StatStripStatus.Text = "LS reached!";
                    StatStripStatus.ForeColor = Color.FromArgb(178, 24, 25);
                    log.Error("---- LS reached! *LS: " + IsBitSet(this.status[1], 2) + ";" + IsBitSet(this.status[2], 3) + ";" + IsBitSet(this.status[9], 2) + ";" + IsBitSet(this.status[10], 3));
                }
                else
                {
                    this._LSreached = false;
                    StatStripStatus.ForeColor = Color.FromArgb(154, 163, 172);
                }
                StatStripPos.Text = "Pos: " + this.position1 + "; " + this.position2;
                // Resetting here and adding one below leaves the counter at 1 after any tick that
                // has a status.
                this.retryCount = 0;
            }
            else
            {
                log.Error("Status was not read. Status read: " + (this.status != null));
            }
            this.retryCount++;
            if (retryCount > 2) log.Info("Retrying to get status...");
            // MainValue shows the bar setting only once homing has finished and the motors report
            // homed; -1 otherwise.
            if (!this._notHomed && this._calibrated) MainValue.Value = ExpansionBar.Value;
            else MainValue.Value = -1;
            // With 300 ms ticks, this fires after roughly 3.3 s of ticks with no status at all
            // (eleven in a row).
            if (retryCount > 10)
            {
                // The timer is stopped first, so the close/reconnect and the blocking message box
                // below do not retrigger this branch.
                getStatusTimer.Enabled = false;
                StatusCancellation.Cancel();
                Thread.Sleep(200);
                log.Error("Connection to the controller is lost: " + StatStripPort.Text);
                // Depending on the tab count of the main window, either the whole window is closed
                // or the main window's ConnectAction is called with "Connect" and this port.
                if (main.TabControl.TabCount < 6)
                {
                    main.Close();
                }
                else
                {
                    main.ConnectAction("Connect", parameters.Port);
                }
                MessageBox.Show("Connection to the controller is lost. Please check cables and reconnect the device.");
            }
        }

        // \dPurpose: Set up code for MBE mainpage when entering MBE connection tab.
        // \dNotes: Opens the port and starts Get Status polling from controller.
        private void MBE_Enter(object sender, EventArgs e)
        {
            // Every time the tab is entered, the port is opened and polling starts again;
            // retryCount is cleared so earlier misses do not count toward the lost-connection
            // limit.
            controller.OpenPort();
            getStatusTimer.Enabled = true;
            retryCount = 0;
            // Tags later log lines with this device's serial again, since another tab may have
            // changed the process-wide property.
            GlobalContext.Properties["serial"] = parameters.Serial;
            log.Info("Main MBE tab entered.");
            log.Info("Preset: " + parameters.Model);
        }

        // \dPurpose: Works when mouse button takes focus off Expansion Bar
        // \dNotes: Runs ChageValue() when Expansion Bar mouse button
        async private void ExpansionBar_MouseUp(object sender, MouseEventArgs e)
        {
            log.Info("*** Expansion bar click.");
            try
            {
                // The bar already holds the released value; ChangeValue(0) moves to the plain
                // fitted position for it.
                await this.ChangeValue(0);
            }
            catch (Exception ee)
            {
                log.Error("Await ChangeValue error: " + ee.Message);
            }
            // Resets the divergence slider after the move, so an offset chosen for the old
            // magnification does not appear to apply to the new one.
            DivergenceAdjust.Value = 0;
        }

        // \dPurpose: Code for MBE mainpage when leaving MBE connection tab.
        // \dNotes: Logs leaving of the tab.
        private void MBE_Leave(object sender, EventArgs e)
        {
            log.Info("Main MBE tab left.");
        }

        // \dPurpose: unfocus all form elements when clicked at the form background
        private void panel1_Click(object sender, EventArgs e)
        {
            // Moving focus to the panel takes it away from the text box and sliders.
            panel1.Focus();
            log.Info("Clicked at " + sender.GetType()?.ToString());
            Console.WriteLine("Clicked at " + sender.GetType()?.ToString());
        }

        // \dPurpose: Runs change value with divergence correction when slid control is released
        // \dNotes: Runs function with if conditions.
        async private void DivergenceAdjust_MouseUp(object sender, MouseEventArgs e)
        {
            int DivAdjust = 0;
            // The percentage from DivergenceAdjust (-30..30) is scaled by a factor that shrinks as
            // magnification grows. Example: bar 20 (2.0x) with slider 10 gives 10 * 300000 / 100 =
            // 30000, and ChangeValue receives -30000. Bar values outside 1..59, such as 60, leave
            // the offset at 0. The largest product, 30 * 700000, fits in an int.
            if (ExpansionBar.Value > 0 && ExpansionBar.Value <= 15)
            {
                DivAdjust = (DivergenceAdjust.Value * 700000) / 100;
            }
            else if (ExpansionBar.Value > 15 && ExpansionBar.Value <= 25)
            {
                DivAdjust = (DivergenceAdjust.Value * 300000) / 100;
            }
            else if (ExpansionBar.Value > 25 && ExpansionBar.Value <= 35)
            {
                DivAdjust = (DivergenceAdjust.Value * 140000) / 100;
            }
            else if (ExpansionBar.Value > 35 && ExpansionBar.Value <= 45)
            {
                DivAdjust = (DivergenceAdjust.Value * 85000) / 100;
            }
            else if (ExpansionBar.Value > 45 && ExpansionBar.Value <= 55)
            {
                DivAdjust = (DivergenceAdjust.Value * 65000) / 100;
            }
            else if (ExpansionBar.Value > 55 && ExpansionBar.Value <= 59)
            {
                DivAdjust = (DivergenceAdjust.Value * 55000) / 100;
            }
            
            try
            {
                // The offset is negated and added to Calc's divergence target. ChangeValue ignores
                // it in custom-preset mode.
                await this.ChangeValue(-DivAdjust);
            }
            catch (Exception dae)
            {
                log.Error("Await ChangeValue error: " + dae.Message);
            }
        }
        
        // \dPurpose: Check and update GlobalContext.
        private void Panel1_MouseEnter(object sender, EventArgs e)
        {
            GlobalContext.Properties["serial"] = parameters.Serial;
        }

        // \dPurpose: LogWrite of mouse clicks into the logger
        private void MBE_MouseClick(object sender, MouseEventArgs e)
        {
            // Matches on the full runtime type name, so only the three listed control types are
            // logged; text boxes and labels reach the default case and log nothing.
            switch ((sender as Control).GetType().ToString())
            {
                case "Ambiance.Ambiance_Button_2":
                    log.Info("Clicked at button - " + (sender as Ambiance_Button_2).Name);
                    break;
                case "MonoFlat.MonoFlat_TrackBarMotex2":
                    log.Info("Clicked at button - " + (sender as MonoFlat_TrackBarMotex2).Name);
                    break;
                case "MonoFlat.MonoFlat_TrackBarMotexDiv":
                    log.Info("Clicked at button - " + (sender as MonoFlat_TrackBarMotexDiv).Name);
                    break;
                default:
                    break;
            }
        }
        
        // \dPurpose: Load all params for controller - load parameters into parameters class
        public void LoadParams()
        {
            // Refreshes the status strip after the caller has changed parameters.
            StatStripDevName.Text = parameters.DeviceName;
            StatStripSerial.Text = parameters.Serial;
            StatStripPort.Text = parameters.Port;
        }

        // \dPurpose: Home position sequence for all homing button provocations
        // \dNotes: Changes the title of the homing button, shows the progress form, then in a new task disables the main and secondary
        // control panels and sends the homing command. After that it waits until the motors have stopped or cancellation is requested.
        public async Task GoHome(object sender)
        {
            log.Info("*** Home procedure started!");

            // The button's original text is kept so the finally block can restore it; while homing
            // the button reads "STOP", so a second click on it cancels.
            string buttonText = ((Ambiance_Button_2)sender).Text;
            ((Ambiance_Button_2)sender).Text = "STOP";
            ((Ambiance_Button_2)sender).ForeColor = Color.FromArgb(178, 24, 25);
            // A new source per run. The finally block sets it to null, and the button handler
            // cancels this field.
            HomeCancellation = new CancellationTokenSource();
            
            try
            {
                // The dialog is started from a separate thread. Invoke runs ShowDialog on the UI
                // thread and blocks that helper thread until the dialog closes, so this method can
                // keep going.
                new Thread(delegate ()
                {
                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate ()
                        {
                            progressForm.ShowDialog(main);
                        }));
                    }
                }).Start();
                // Inside this pool-thread task InvokeRequired is true, so each control change
                // below is marshalled to the UI thread.
                await Task.Factory.StartNew(() =>
                {
                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate ()
                        {
                            // Polling is paused so a status read does not overlap the sending of
                            // the home command.
                            getStatusTimer.Enabled = false;
                        }));
                    }
                    Thread.Sleep(100);

                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate ()
                        {
                            MotMainPan.Enabled = false;
                        }));
                    }

                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate ()
                        {
                            MotMainPan2.Enabled = false;
                        }));
                    }

                    // A false result is thrown as a general exception, which is caught below; that
                    // path closes the dialog and calls Stop.
                    if (!controller.HomeAll())
                    {
                        throw new Exception("Sending home command failed");
                    }
                    Thread.Sleep(100);

                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate ()
                        {
                            // Polling must be back on before the wait loop: only the tick clears
                            // _moving when the motors become idle.
                            getStatusTimer.Enabled = true;
                        }));
                    }
                    Thread.Sleep(200);
                    // Set to true here so a stale false from before homing does not end the loop
                    // before the tick has seen the motion.
                    _moving = true;
                    while (_moving)
                    {
                        // Checked every 100 ms. A cancel from the STOP button throws
                        // OperationCanceledException and ends the wait.
                        HomeCancellation.Token.ThrowIfCancellationRequested();
                        Thread.Sleep(100);
                    }
                }, HomeCancellation.Token);

                // The dialog belongs to the UI thread, so it is closed through its own Invoke.
                progressForm.Invoke(new MethodInvoker(delegate ()
                {
                    progressForm.Close();
                }));
                log.Info("Home position reached");
                _calibrated = true;
            }
            catch (OperationCanceledException)
            {
                log.Info("Home position calibration canceled");
                progressForm.Invoke(new MethodInvoker(delegate ()
                {
                    progressForm.Close();
                }));
            }
            catch (Exception hp_e)
            {
                log.Error("Homing failed: " + StatStripPort.Text + "\nExecption: " + hp_e.Message);
                this.progressForm.Invoke(new MethodInvoker(delegate ()
                {
                    progressForm.Close();
                }));
                this.Stop();
            }
            finally
            {
                // The finally block runs on every outcome: it restores the button's text and color
                // and clears the cancellation source.
                HomeCancellation = null;
                ((Ambiance_Button_2)sender).Text = buttonText;
                ((Ambiance_Button_2)sender).ForeColor = Color.FromArgb(154, 163, 172);
            }
        }
        
        // \dPurpose: Motor moving procedure for both motors
        public async Task GoTo(int position1, int position2)
        {
            // Polling stops for the whole move, so the tick does not overlap the controller calls
            // below. parameters.Position1/2 therefore hold the last values read before this call.
            getStatusTimer.Enabled = false;
            // This sleep runs on the caller's thread, which is the UI thread when reached from a
            // button handler.
            Thread.Sleep(100);
            GoStopButton.Text = "STOP";
            GoStopButton.ForeColor = Color.FromArgb(178, 24, 25);

            try
            {
                await Task.Factory.StartNew(() =>
                {                   
                    // The else branches cover a call from the UI thread, where Invoke is not
                    // required.
                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate ()
                        {
                            MotMainPan.Enabled = false;
                        }));
                    }
                    else { MotMainPan.Enabled = false; }

                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate ()
                        {
                            MotMainPan2.Enabled = false;
                        }));
                    }
                    else { MotMainPan2.Enabled = false; }

                    // Motors always move one at a time, and the order depends on where each one is
                    // compared with its target. If both are at or above their targets, motor 2
                    // moves first. If both are below, motor 1 moves first. Mixed cases go by motor
                    // 1 alone: at or above, motor 1 first; below, motor 2 first. Each move waits
                    // for IsMoving to turn false, polled every 200 ms.
                    if (this.parameters.Position1 >= -position1 && this.parameters.Position2 >= -position2)
                    {
                        this.controller.MoveTo(2, position2);
                        while (this.controller.IsMoving(2))
                        {
                            Thread.Sleep(200);
                        }
                        this.controller.MoveTo(1, position1);
                        while (this.controller.IsMoving(1))
                        {
                            Thread.Sleep(200);
                        }
                    }
                    else if (this.parameters.Position1 < -position1 && this.parameters.Position2 < -position2)
                    {
                        this.controller.MoveTo(1, position1);
                        while (this.controller.IsMoving(1))
                        {
                            Thread.Sleep(200);
                        }
                        this.controller.MoveTo(2, position2);
                        while (this.controller.IsMoving(2))
                        {
                            Thread.Sleep(200);
                        }
                    }
                    else if (this.parameters.Position1 >= -position1)
                    {
                        this.controller.MoveTo(1, position1);
                        while (this.controller.IsMoving(1))
                        {
                            Thread.Sleep(200);
                        }
                        this.controller.MoveTo(2, position2);
                        while (this.controller.IsMoving(2))
                        {
                            Thread.Sleep(200);
                        }
                    }
                    else if (this.parameters.Position1 < -position1)
                    {
                        this.controller.MoveTo(2, position2);
                        while (this.controller.IsMoving(2))
                        {
                            Thread.Sleep(200);
                        }
                        this.controller.MoveTo(1, position1);
                        while (this.controller.IsMoving(1))
                        {
                            Thread.Sleep(200);
                        }
                    }
                    // Short pause after the second move before polling resumes.
                    Thread.Sleep(100);
                });
            }
            catch (Exception e)
            {
                // Errors are logged here and not rethrown, so ChangeValue's own catch around this
                // call sees no failure from a move.
                log.Error("Await MoveTo error: " + e.Message);
            }
            finally
            {
                // Polling resumes whether the move worked or not; the next tick puts GO back and
                // unlocks the panels.
                this.getStatusTimer.Enabled = true;
            }

            this.getStatusTimer.Enabled = true;
        }

        // \dPurpose: Stopping all motors at any stage of the process
        // \dNotes: Sets the stop flag, which the status timer handles by stopping all motors.
        public void Stop()
        {
            // Only records the request; it is carried out on the next getStatusTimer tick, which
            // sends StopAll.
            _Stop = true;
            log.Error("Motors were stopped. When moving?: " + _moving);
        }

        // \dPurpose: Function to call function Calc to use servo values to set the motors positions
        // \dNotes: Makes new task run GoTo function, which is tied to motors, uses the this.Calc().
        public async Task ChangeValue(int DivAdjust)
        {
            // A new source replaces any earlier one; the button handler can cancel it through
            // HomeCancellation.
            HomeCancellation = new CancellationTokenSource();
            // If the method returns early below, the button still reads "STOP"; the next idle
            // status tick changes it back to "GO".
            GoStopButton.Text = "STOP";
            int expansion = 0;
            int divergence = 0;
            if (!parameters.isCustomPreset)
            {
                // Bar value to magnification: 25 becomes 2.5.
                double mag = ExpansionBar.Value / 10.0;
                int[] magRes = Calc(mag);
                // A result of {0, 0} only comes from Calc's default case, meaning the model is
                // unknown or empty, and no move is started.
                if (magRes[0] != 0 || magRes[1] != 0)
                {
                    expansion = magRes[0];
                    divergence = magRes[1] + DivAdjust;
                }
                else
                {
                    return;
                }
            }
            else if (!string.IsNullOrWhiteSpace(parameters.Model))
            {
                // The preset point is the bar value plus one. If several entries match, the last
                // one wins. If none match, both targets stay 0 and GoTo is called with 0, 0.
                foreach (var preset in Calibration_Mot.presetCoord)
                {
                    if (preset.PointNumber == ExpansionBar.Value + 1)
                    {
                        expansion = preset.Expansion;
                        divergence = preset.Divergence;
                    }
                }
            } 
            else
            {
                // Custom-preset mode with no model set does nothing.
                return;
            }

            try
            {
                // Shows the requested setting right away, before the motors have moved.
                MainValue.Value = ExpansionBar.Value;
                log.Info("Trying to change lens values. Exp: " + expansion + "; Div: " + divergence);
                try
                {
                    // Expansion goes to motor 1 and divergence to motor 2.
                    await this.GoTo(expansion, divergence);
                }
                catch (Exception ge)
                {
                    log.Error("Await GoTo error: " + ge.Message);
                }
                HomeCancellation = null;
            }
            catch (Exception ve)
            {
                MessageBox.Show("Error: Could not set divergence and expansion values. Original error: " + ve.Message);
                log.Error("Error: Could not set divergence and expansion values. Original error: " + ve.Message);
            }
        }

        // \dPurpose: Converting expansion number to useful motor values
        // \dNotes: Uses expansion magnification to convert into usefull values of motors.
        public int Mag2value(double mag)
        {
            // Magnification to bar value: 1.5 gives 15, and 2.54 rounds to 25.
            return (int)Math.Round(mag * 10, 0);
        }

        // \dPurpose: Recalculating mag value to 10x
        public double Value2mag(double value)
        {
            // Inverse of Mag2value: 15 gives 1.5.
            return value / 10;
        }

        // \dPurpose: Changes labl color when motors are not homed
        // \dNotes: Uses timer and linked labels
        private void BlinkChange()
        {
            // Swaps between Black and DarkRed on each call. The designer color Firebrick is not
            // Black, so the first call sets Black.
            InfoLabel.ForeColor = InfoLabel.ForeColor == System.Drawing.Color.Black ? System.Drawing.Color.DarkRed : System.Drawing.Color.Black;
        }

        // \dPurpose: Checks if status bit is set
        // \dNotes: Controller associated function
        private bool IsBitSet(byte b, int pos)
        {
            // Tests bit pos, counting from the least significant bit: for b = 4 (binary 100) and
            // pos = 2, 4 & 4 is not zero, so the result is true.
            return (b & (1 << pos)) != 0;
        }

        // \dPurpose: Provide motor positions.
        // \dNotes: Converting from basic expansion number into motors positions.
        public int[] Calc(double value)
        {
            // Element 0 is the motor 1 (expansion) target and element 1 the motor 2 (divergence)
            // target. Both stay 0 when the model matches no case.
            int[] magValues = new int[2];

            // Each model has its own fitted polynomials in the magnification. Older fits are
            // scaled inside each case (by 100 and 512, by 51200, or by 51200/4); the V3.4.3 fits
            // already give the final values. Every result is rounded, cast to int and negated.
            switch (parameters.Model)
            {
                case "MBE-1x-6x-532-V2.1":
                    // Worked at value 2.0: 27.376 - 4.5862 * 2 = 18.2036, times 100 is 1820.36,
                    // which rounds to 1820; negated and times 512 that gives -931840. The minus
                    // sign applies to the rounded value before the 512 multiplier.
                    magValues[0] = -(int)Math.Round(100 * (27.376 - 4.5862 * (value))) * 512;
                    magValues[1] = -(int)Math.Round(100 * (0.033423354 * Math.Pow((value), 5) - 0.7138137373 * Math.Pow((value), 4) + 6.165473071 * Math.Pow((value), 3) - 27.40515797 * Math.Pow((value), 2) + 65.40736669 * (value) - 45.2664136));
                    // Moves the result 10% toward zero, truncating, before scaling: -1000 gets +
                    // 100, giving -900, and times 512 that is -460800.
                    magValues[1] = (magValues[1] + (int)(-magValues[1] * 0.1)) * 512;
                    break;
                case "MBE-1x-6x-1064-V2.1.1":
                    // A bar value of 12 gives 12 / 10.0, which equals the literal 1.2 exactly, so
                    // that step is evaluated at 1.21 instead.
                    if (value == 1.2) value = 1.21;
                    magValues[0] = -(int)Math.Round((0.009464279767 * Math.Pow((value), 5) - 0.1951722415 * Math.Pow((value), 4) + 1.583399673 * Math.Pow((value), 3) - 6.128287452 * Math.Pow((value), 2) + 6.149344457 * (value) + 21.99042164) * 51200);
                    magValues[1] = -(int)Math.Round((0.01856077803 * Math.Pow((value), 5) - 0.420087947 * Math.Pow((value), 4) + 3.878744106 * Math.Pow((value), 3) - 18.80458621 * Math.Pow((value), 2) + 50.42273179 * (value) - 39.24897213) * 51200);
                    break;
                case "MBE-1x-2x-532-V3.3":
                    // The whole polynomial is multiplied by 51200 and divided by 4 in double
                    // arithmetic before rounding.
                    magValues[0] = -(int)Math.Round((-0.3907318399 * Math.Pow((value), 4) + 1.574494742 * Math.Pow((value), 3) + 2.716174208 * Math.Pow((value), 2) - 39.00240979 * (value) + 66.21503945) * 51200 / 4);
                    magValues[1] = -(int)Math.Round((-4.003696776 * Math.Pow((value), 4) + 30.38726349 * Math.Pow((value), 3) - 90.10741511 * Math.Pow((value), 2) + 125.7537826 * (value) - 59.53520842) * 51200 / 4);
                    break;
                case "MBE-1x-5.5x-343-V3.1":
                    magValues[0] = -(int)Math.Round((0.007382436996 * Math.Pow((value), 5) - 0.1531578627 * Math.Pow((value), 4) + 1.266929885 * Math.Pow((value), 3) - 5.034058981 * Math.Pow((value), 2) + 4.771907558 * (value) + 19.00968533) * 51200 / 4);
                    magValues[1] = -(int)Math.Round((0.005239989103 * Math.Pow((value), 7) - 0.1324345503 * Math.Pow((value), 6) + 1.416346634 * Math.Pow((value), 5) - 8.369981055 * Math.Pow((value), 4) + 30.02143179 * Math.Pow((value), 3) - 67.96830618 * Math.Pow((value), 2) + 98.15648339 * (value) - 52.5562607) * 51200 / 4);
                    break;
                case "MBE-1x-5.5x-515-V3.1":
                    magValues[0] = -(int)Math.Round((-0.001981363743 * Math.Pow((value), 6) + 0.04673997972 * Math.Pow((value), 5) - 0.4640425821 * Math.Pow((value), 4) + 2.508011552 * Math.Pow((value), 3) - 7.655444506 * Math.Pow((value), 2) + 7.434402622 * value + 18.86587524) * 51200 / 4);
                    magValues[1] = -(int)Math.Round((-0.001088738883 * Math.Pow((value), 7) + 0.01784193213 * Math.Pow((value), 6) - 0.06488081672 * Math.Pow((value), 5) - 0.5427878787 * Math.Pow((value), 4) + 6.1839942 * Math.Pow((value), 3) - 26.3993627 * Math.Pow((value), 2) + 60.19196009 * (value) - 41.07044595) * 51200 / 4);
                    break;
                case "MBE-1x-5.5x-1030-V3.1":
                    magValues[0] = -(int)Math.Round((-0.002497117639 * Math.Pow((value), 6) + 0.05749635151 * Math.Pow((value), 5) - 0.5568769478 * Math.Pow((value), 4) + 2.938227715 * Math.Pow((value), 3) - 8.785558913 * Math.Pow((value), 2) + 8.745649467 * value + 19.24184438) * 51200 / 4);
                    magValues[1] = -(int)Math.Round((0.004819866699 * Math.Pow((value), 7) - 0.1229588571 * Math.Pow((value), 6) + 1.32974546 * Math.Pow((value), 5) - 7.965706984 * Math.Pow((value), 4) + 29.06324804 * Math.Pow((value), 3) - 67.27014544 * Math.Pow((value), 2) + 99.91179598 * (value) - 56.53713462) * 51200 / 4);
                    break;

                // The V3.4.3 fits below are rounded as they are, with no scale factor.
                case "MBE-1x-2x-343-V3.4.3":
                    //y1=-3722.666925x4 + 12581.33482x3 + 48576.66279x2 - 494148.328x + 818078.9978
                    magValues[0] = -(int)Math.Round((-3722.666925) * Math.Pow((value), 4) + 12581.33482 * Math.Pow((value), 3) + 48576.66279 * Math.Pow((value), 2) - 494148.328 * (value) + 818078.9978);

                    //y2=-49237.33395x4 + 373408.0037x3 - 1106570.674x2 + 1543794.005x - 720220.0011
                    magValues[1] = -(int)Math.Round((-49237.33395) * Math.Pow((value), 4) + 373408.0037 * Math.Pow((value), 3) - 1106570.674 * Math.Pow((value), 2) + 1543794.005 * (value) - 720220.0011);
                    break;

                case "MBE-1x-2x-355-V3.4.3":
                    magValues[0] = -(int)Math.Round((-4799.999832) * Math.Pow((value), 4) + 19423.99893 * Math.Pow((value), 3) + 32940.00378 * Math.Pow((value), 2) - 480810.0053 * (value) + 816186.0029);
                    magValues[1] = -(int)Math.Round((-48853.33395) * Math.Pow((value), 4) + 371360.0036 * Math.Pow((value), 3) - 1103242.674 * Math.Pow((value), 2) + 1542848.005 * (value) - 718901.001);
                    break;

                case "MBE-1x-2x-515-V3.4.3":
                    magValues[0] = -(int)Math.Round((-32821.3334) * Math.Pow((value), 4) + 201072.0002 * Math.Pow((value), 3) - 402300.6655 * Math.Pow((value), 2) - 33707.00348 * (value) + 662675.0021);
                    magValues[1] = -(int)Math.Round((-31584.0005) * Math.Pow((value), 4) + 260965.3362 * Math.Pow((value), 3) - 843802.0054 * Math.Pow((value), 2) + 1279865.67 * (value) - 633323.0007);
                    break;

                case "MBE-1x-2x-532-V3.4.3":
                    //y1=-4949.333605x4 + 19840.00142x3 + 35461.32927x2 - 499899.9944x + 847801.9977
                    magValues[0] = -(int)Math.Round((-4949.333605) * Math.Pow((value), 4) + 19840.00142 * Math.Pow((value), 3) + 35461.32927 * Math.Pow((value), 2) - 499899.9944 * (value) + 847801.9977);

                    magValues[1] = -(int)Math.Round((-51242.66553) * Math.Pow((value), 4) + 388927.9931 * Math.Pow((value), 3) - 1.153309319E6 * Math.Pow((value), 2) + 1.609583987E6 * (value) - 762807.9957);
                    break;

                case "MBE-1x-2x-1030-V3.4.3":
                    magValues[0] = -(int)Math.Round((-3872.000266) * Math.Pow((value), 4) + 12666.66815 * Math.Pow((value), 3) + 54537.99613 * Math.Pow((value), 2) - 528261.661 * (value) + 874814.9976);
                    magValues[1] = -(int)Math.Round((-52341.33401) * Math.Pow((value), 4) + 397072.004 * Math.Pow((value), 3) - 1176672.675 * Math.Pow((value), 2) + 1642133.006 * (value) - 794513.0015);
                    break;

                case "MBE-1x-2x-1064-V3.4.3":
                    magValues[0] = -(int)Math.Round((-8533.333578) * Math.Pow((value), 4) + 42933.33445 * Math.Pow((value), 3) - 18314.66997 * Math.Pow((value), 2) - 451655.3283 * (value) + 845401.9978);
                    magValues[1] = -(int)Math.Round((-49269.33219) * Math.Pow((value), 4) + 377189.3264 * Math.Pow((value), 3) - 1129016.652 * Math.Pow((value), 2) + 1592085.653 * (value) - 774561.9957);
                    break;

                // These 5.5x V3.4.3 fits list their terms in rising powers up to the seventh.
                case "MBE-1x-5.5x-343-V3.4.3":
                    magValues[0] = -(int)Math.Round((222612.5075018112 + 116338.14604132647 * (value) - 123126.44243445665 * Math.Pow((value), 2) + 48752.59664517337 * Math.Pow((value), 3) - 12202.51841088042 * Math.Pow((value), 4) + 1931.6801282883637 * Math.Pow((value), 5) - 174.7387060437501 * Math.Pow((value), 6) + 6.8303598162913834 * Math.Pow((value), 7)));
                    magValues[1] = -(int)Math.Round((-549256.125281121 + 919193.720407134 * (value) - 505603.43015423376 * Math.Pow((value), 2) + 176437.2421004807 * Math.Pow((value), 3) - 39111.286314282785 * Math.Pow((value), 4) + 5290.727349915663 * Math.Pow((value), 5) - 396.10803765751666 * Math.Pow((value), 6) + 12.515820696636341 * Math.Pow((value), 7)));
                    break;

                case "MBE-1x-5.5x-355-V3.4.3":
                    magValues[0] = -(int)Math.Round((234930.55186421506 + 89105.96929695852 * (value) - 93256.12660448713 * Math.Pow((value), 2) + 31351.16373685375 * Math.Pow((value), 3) - 6458.041921183554 * Math.Pow((value), 4) + 845.2336153674819 * Math.Pow((value), 5) - 64.88462002083983 * Math.Pow((value), 6) + 2.2250984312981683 * Math.Pow((value), 7)));
                    // This divergence fit stops at the sixth power.
                    magValues[1] = -(int)Math.Round((-607912.8808701161 + 1041040.0526131813 * (value) - 593381.0654328086 * Math.Pow((value), 2) + 204000.2844506544 * Math.Pow((value), 3) - 41258.62994819561 * Math.Pow((value), 4) + 4487.120812386362 * Math.Pow((value), 5) - 201.75768010442147 * Math.Pow((value), 6)));
                    break;

                case "MBE-1.1x-5.5x-515-V3.4.3":
                    magValues[0] = -(int)Math.Round((215660.66386513328 + 165468.25239881926 * (value) - 176743.66558976003 * Math.Pow((value), 2) + 78990.58847181211 * Math.Pow((value), 3) - 21986.66557200866 * Math.Pow((value), 4) + 3758.676061497054 * Math.Pow((value), 5) - 357.846942341336 * Math.Pow((value), 6) + 14.456776371434968 * Math.Pow((value), 7)));
                    magValues[1] = -(int)Math.Round((-384110.8799374209 + 394231.98009898287 * (value) + 62313.24348685785 * Math.Pow((value), 2) - 146360.65502809818 * Math.Pow((value), 3) + 66070.93408150197 * Math.Pow((value), 4) - 14471.671520681546 * Math.Pow((value), 5) + 1595.0728503453904 * Math.Pow((value), 6) - 70.78333217919106 * Math.Pow((value), 7)));
                    break;

                case "MBE-1.1x-5.5x-532-V3.4.3":
                    magValues[0] = -(int)Math.Round((229833.28066997605 + 130818.1234496314 * (value) - 139648.25700561982 * Math.Pow((value), 2) + 57877.37091021916 * Math.Pow((value), 3) - 15102.525898205762 * Math.Pow((value), 4) + 2465.172090975322 * Math.Pow((value), 5) - 227.53119833502322 * Math.Pow((value), 6) + 9.005332586473017 * Math.Pow((value), 7)));
                    magValues[1] = -(int)Math.Round((-501909.6518370655 + 702038.8204439383 * (value) - 262813.1889403464 * Math.Pow((value), 2) + 36688.30071303593 * Math.Pow((value), 3) + 6694.470428614424 * Math.Pow((value), 4) - 3341.935047478959 * Math.Pow((value), 5) + 475.13690237878393 * Math.Pow((value), 6) - 23.96566858054626 * Math.Pow((value), 7)));
                    break;

                case "MBE-1.1x-5.5x-1030-V3.4.3":
                    magValues[0] = -(int)Math.Round((255819.3118309728 + 89119.08895310831 * (value) - 93593.46128292782 * Math.Pow((value), 2) + 30531.918820673473 * Math.Pow((value), 3) - 6014.324960019797 * Math.Pow((value), 4) + 745.7941153888507 * Math.Pow((value), 5) - 54.0522807883042 * Math.Pow((value), 6) + 1.753905281849264 * Math.Pow((value), 7)));
                    magValues[1] = -(int)Math.Round((-718177.6930048392 + 1265976.0672711234 * (value) - 850131.5856155345 * Math.Pow((value), 2) + 366558.5071937985 * Math.Pow((value), 3) - 100313.62398533037 * Math.Pow((value), 4) + 16725.271249621324 * Math.Pow((value), 5) - 1544.9898097620462 * Math.Pow((value), 6) + 60.5103625442041 * Math.Pow((value), 7)));
                    break;

                case "MBE-1.1x-5.5x-1064-V3.4.3":
                    magValues[0] = -(int)Math.Round((256108.60853185548 + 89531.5430741532 * (value) - 93881.8101686572 * Math.Pow((value), 2) + 30605.450713193135 * Math.Pow((value), 3) - 6028.273735599906 * Math.Pow((value), 4) + 748.412148518861 * Math.Pow((value), 5) - 54.39711848443141 * Math.Pow((value), 6) + 1.772980568487751 * Math.Pow((value), 7)));
                    magValues[1] = -(int)Math.Round((-718376.6798752104 + 1267453.5680985837 * (value) - 850925.8566865673 * Math.Pow((value), 2) + 366909.41950612003 * Math.Pow((value), 3) - 100421.72190294426 * Math.Pow((value), 4) + 16745.53227812024 * Math.Pow((value), 5) - 1547.0465442975085 * Math.Pow((value), 6) + 60.5969929112955 * Math.Pow((value), 7)));
                    break;

                // An unknown or empty model leaves {0, 0}, which ChangeValue treats as a signal
                // not to move.
                default:
                    break;
            }
            return magValues;
        }
    }
}
