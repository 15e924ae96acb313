/*
 * Starts the app with the WXI DevExpress skin and runs FrmMain on an STA thread, and gives code a
 * per-user settings folder under roaming application data.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraSplashScreen;

namespace BranchTest
{
    internal static partial class Program
    {
        // Where user preferences such as the grid layout live.
        public static string SettingsFolder
        {
            get
            {
                var folder = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "BranchSupport");
                // Runs on every read, so the returned folder always exists; CreateDirectory does
                // nothing when it is already there.
                Directory.CreateDirectory(folder);
                return folder;
            }
        }
    }
}
