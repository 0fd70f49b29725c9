using log4net.Appender;
using log4net.Config;
using System;
using System.Diagnostics;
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

        [Fact]
        public void StartConnectsPollsAndLogsWithTheSerial()
        {
            using (MainWin win = new MainWin())
            {
                win.Show();
                BeamExpanderTab tab = (BeamExpanderTab)win.TabControl.SelectedTab;
                Assert.True(Pump(() => tab.StatStripStatus.Text == "Ready!"));
                Assert.Equal("1MOT12345678", tab.StatStripSerial.Text);
                Assert.Equal("Pos: 0; 0", tab.StatStripPos.Text);
                Assert.Contains(logged.GetEvents(), e => e.RenderedMessage == "Main MBE tab entered."
                    && "1MOT12345678".Equals(e.LookupProperty("serial")?.ToString()));
            }
        }
    }
}
