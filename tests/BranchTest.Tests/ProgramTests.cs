/*
 * Starts the program's real entry point on the calling thread and, from a timer tick, acts once
 * its main window is visible and then closes it. The skin test runs Main twice on one fresh
 * settings folder to check that the chosen skin is written to skin.txt and read again at the next
 * start.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using Xunit;

namespace BranchTest.Tests
{
    public class ProgramTests
    {
        /// <summary>Runs the program's Main, doing something once its window is up, then closing it.</summary>
        static void RunMain(Action whileOpen)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Waits for a visible FrmMain. The timer is stopped before acting, so the action
                // runs once.
                var form = Application.OpenForms.OfType<FrmMain>().FirstOrDefault(f => f.Visible);
                if (form == null) { return; }
                timer.Stop();
                whileOpen();
                form.Close();
            };
            timer.Start();
            // Invoke returns only after the form's Close ends the message loop that Main runs.
            typeof(FrmMain).Assembly.EntryPoint.Invoke(null, null);
            timer.Dispose();
        }

        [Fact]
        public void SkinIsRememberedInSkinTxtForTheNextStart()
        {
            string folder = Path.Combine(Path.GetTempPath(), "branchtest-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
            string skinFile = Path.Combine(folder, "BranchSupport", "skin.txt");
            RunMain(() => UserLookAndFeel.Default.SetSkinStyle("The Bezier", "Darkness"));
            Assert.Equal("The Bezier|Darkness", File.ReadAllText(skinFile));
            File.WriteAllText(skinFile, "Basic|");
            string skin = null;
            RunMain(() => skin = UserLookAndFeel.Default.ActiveSkinName);
            Assert.Equal("Basic", skin);
        }
    }
}
