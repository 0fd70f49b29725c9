using log4net.Appender;
using log4net.Config;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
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

        private static void Choose(MainWin win, string model)
        {
            win.ModelMenu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == model).PerformClick();
        }

        // Does what the user does and waits until the move it starts has ended (the GO button reads GO again).
        private static void AndWait(MainWin win, Action action)
        {
            Button go = Find<Button>(Tab(win), "GoStopButton");
            action();
            Assert.True(Pump(() => go.Text == "GO"));
        }

        // Chooses a model in the Model menu, types the value, presses GO and waits until the move has ended.
        private static void Go(MainWin win, string model, string value)
        {
            Choose(win, model);
            Find<TextBox>(Tab(win), "ValueBox").Text = value;
            AndWait(win, () => Find<Button>(Tab(win), "GoStopButton").PerformClick());
        }

        // Releases the mouse button over a slider.
        private static void Release(Control bar)
        {
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(bar, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
        }

        private static void AssertPositions(MainWin win, int expansion, int divergence)
        {
            Assert.Equal(expansion, Tab(win).controller.GetPosition(1));
            Assert.Equal(divergence, Tab(win).controller.GetPosition(2));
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
                AssertPositions(win, -219631, -110619);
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
                AssertPositions(win, -304989, -82428);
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
                AssertPositions(win, -20000, -20000);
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

        [Fact]
        public void PlusAndMinusStepOneTenthAndMinusStopsAtTheMinimum()
        {
            using (MainWin win = Start())
            {
                BeamExpanderTab tab = Tab(win);
                Go(win, "MBE-1x-2x-532-V3.3", "1.5");
                AndWait(win, () => Find<Button>(tab, "PlusButton").PerformClick());
                Assert.Equal(16, tab.ExpansionBar.Value);
                AssertPositions(win, tab.Calc(1.6)[0], tab.Calc(1.6)[1]);
                AndWait(win, () => Find<Button>(tab, "MinusButton").PerformClick());
                Assert.Equal(15, tab.ExpansionBar.Value);
                AssertPositions(win, -219631, -110619);
                tab.ExpansionBar.Value = tab.ExpansionBar.Minimum;
                AndWait(win, () => Find<Button>(tab, "MinusButton").PerformClick());
                Assert.Equal(tab.ExpansionBar.Minimum, tab.ExpansionBar.Value);
                AssertPositions(win, -219631, -110619);
            }
        }

        [Fact]
        public void ReleasingTheExpansionBarMovesToItsValue()
        {
            using (MainWin win = Start())
            {
                BeamExpanderTab tab = Tab(win);
                Choose(win, "MBE-1x-2x-532-V3.3");
                tab.ExpansionBar.Value = 30;
                AndWait(win, () => Release(tab.ExpansionBar));
                AssertPositions(win, tab.Calc(3.0)[0], tab.Calc(3.0)[1]);
            }
        }

        [Fact]
        public void ReleasingTheDivergenceSliderCorrectsTheDivergenceMotorByItsBand()
        {
            using (MainWin win = Start())
            {
                BeamExpanderTab tab = Tab(win);
                Choose(win, "MBE-1x-2x-532-V3.3");
                tab.ExpansionBar.Value = 20;
                tab.DivergenceAdjust.Value = 10;
                AndWait(win, () => Release(tab.DivergenceAdjust));
                // 1.6x..2.5x band: 10 % of 300000 steps.
                AssertPositions(win, tab.Calc(2.0)[0], tab.Calc(2.0)[1] - 30000);
            }
        }

        [Fact]
        public void GoButtonReadingStopStopsAllMotorsAtTheNextStatusRead()
        {
            using (MainWin win = Start())
            {
                Button go = Find<Button>(Tab(win), "GoStopButton");
                Stopwatch moving = Stopwatch.StartNew();
                _ = Tab(win).controller.MoveAllTo(-1000, -1000);
                Assert.True(Pump(() => go.Text == "STOP"));
                go.PerformClick();
                Assert.True(Pump(() => go.Text == "GO"));
                // The simulated move alone lasts 2 s.
                Assert.True(moving.ElapsedMilliseconds < 1500, moving.ElapsedMilliseconds + " ms");
                Assert.False(Tab(win).controller.IsMoving(1));
            }
        }

        [Fact]
        public void StatusReadShowsThePositionsNegatedAndMovingThenReady()
        {
            using (MainWin win = Start())
            {
                BeamExpanderTab tab = Tab(win);
                _ = tab.controller.MoveAllTo(-1234, -5678);
                Assert.True(Pump(() => tab.StatStripStatus.Text == "Moving!"));
                Assert.Equal("Pos: 1234; 5678", tab.StatStripPos.Text);
                Assert.True(Pump(() => tab.StatStripStatus.Text == "Ready!"));
            }
        }

        [Fact]
        public void CalcGivesTheModelsPolynomialAndZeroForAnUnknownModel()
        {
            using (MainWin win = new MainWin())
            {
                BeamExpanderTab tab = Tab(win);
                tab.parameters.Model = "MBE-1x-2x-343-V3.4.3";
                // y1(1.5) = 209770.0008, y2(1.5) = 116674.9993 from the model's polynomials.
                Assert.Equal(new[] { -209770, -116675 }, tab.Calc(1.5));
                tab.parameters.Model = "MBE-unknown";
                Assert.Equal(new[] { 0, 0 }, tab.Calc(1.5));
            }
        }
    }
}
