using log4net.Appender;
using log4net.Config;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalteVel.Tests
{
    public class BeamExpanderTabTests
    {
        private static readonly MemoryAppender logged = new MemoryAppender();

        static BeamExpanderTabTests()
        {
            BasicConfigurator.Configure(logged);
        }

        // Pumps the UI thread's messages until the condition holds or 10 s pass.
        private static bool Pump(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        // Starts the program's main window and waits until its tab has read the status.
        private static MainWin Start()
        {
            MainWin win = new MainWin();
            win.Show();
            Assert.True(Pump(() => Tab(win).StatStripStatus.Text == "Ready!"));
            return win;
        }

        private static BeamExpanderTab Tab(MainWin win)
        {
            return (BeamExpanderTab)win.TabControl.SelectedTab;
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        // Chooses a model in the Model menu, types the value, presses GO and waits until the move has ended.
        private static void Go(MainWin win, string model, string value)
        {
            win.ModelMenu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == model).PerformClick();
            Find<TextBox>(Tab(win), "ValueBox").Text = value;
            Button go = Find<Button>(Tab(win), "GoStopButton");
            go.PerformClick();
            Assert.True(Pump(() => go.Text == "GO"));
        }

        [Fact]
        public void StartConnectsPollsAndLogsWithTheSerial()
        {
            using (MainWin win = Start())
            {
                BeamExpanderTab tab = Tab(win);
                Assert.Equal("1MOT12345678", tab.StatStripSerial.Text);
                Assert.Equal("Pos: 0; 0", tab.StatStripPos.Text);
                Assert.Contains(logged.GetEvents(), e => e.RenderedMessage == "Main MBE tab entered."
                    && "1MOT12345678".Equals(e.LookupProperty("serial")?.ToString()));
            }
        }
    
        [Fact]
        public void ModelChosenInTheMenuMovesToCalcPositionsOnGo()
        {
            using (MainWin win = Start())
            {
                Go(win, "MBE-1x-2x-532-V3.3", "1.5");
                // Calc(1.5) of MBE-1x-2x-532-V3.3, worked out by hand from its polynomials.
                Assert.Equal(-219631, Tab(win).controller.GetPosition(1));
                Assert.Equal(-110619, Tab(win).controller.GetPosition(2));
                Assert.Equal("Model: MBE-1x-2x-532-V3.3", Tab(win).ModelLabel.Text);
            }
        }
    
        [Fact]
        public void CustomPresetChosenInTheMenuMovesToThePointOnGo()
        {
            using (MainWin win = Start())
            {
                Go(win, "Custom-example", "2");
                // Point 2 of src/Presets/Custom-example.txt.
                Assert.Equal(-304989, Tab(win).controller.GetPosition(1));
                Assert.Equal(-82428, Tab(win).controller.GetPosition(2));
                Assert.Equal(4, Tab(win).ExpansionBar.Maximum);
            }
        }

        [Fact]
        public void LoadPresetReadsEveryPoint()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "1;-100;-200\n2;-300;-400\n\n3;-500;-600\n");
            Calibration_Mot.LoadPreset(file);
            File.Delete(file);
            Assert.Equal(new[] { (1, -100, -200), (2, -300, -400), (3, -500, -600) }, Calibration_Mot.presetCoord);
        }
    
        [Fact]
        public void ZeroPointCalibrationHomesBothMotorsAndCalibrates()
        {
            using (MainWin win = Start())
            {
                Find<Button>(Tab(win), "HomeButton").PerformClick();
                Assert.True(Pump(() => Tab(win)._calibrated));
                Assert.Equal(-20000, Tab(win).controller.GetPosition(1));
                Assert.Equal(-20000, Tab(win).controller.GetPosition(2));
                Assert.False(Tab(win).controller.IsMoving(1));
                Assert.False(Tab(win).progressForm.Visible);
            }
        }

        [Fact]
        public void StopInThePleaseWaitDialogCancelsHoming()
        {
            using (MainWin win = Start())
            {
                Button home = Find<Button>(Tab(win), "HomeButton");
                System.Windows.Forms.Timer stop = new System.Windows.Forms.Timer { Interval = 500 };
                stop.Tick += (s, e) => { stop.Stop(); Find<Button>(Tab(win).progressForm, "StopButton").PerformClick(); };
                stop.Start();
                home.PerformClick();
                Assert.True(Pump(() => home.Text != "STOP"));
                Assert.False(Tab(win)._calibrated);
                Assert.Contains(logged.GetEvents(), e => e.RenderedMessage == "Home position calibration canceled");
            }
        }
    }
}
