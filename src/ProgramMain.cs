/*
 * Starts the application: it sets up DevExpress WinForms rendering and restores the skin and
 * palette stored in skin.txt under the settings folder. It then saves them back whenever the
 * default look and feel changes, and runs the main form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace BranchTest
{
    static partial class Program
    {
        private static string SkinFile => Path.Combine(SettingsFolder, "skin.txt");

        [STAThread]
        static void Main()
        {
            WindowsFormsSettings.SetDPIAware();
            WindowsFormsSettings.EnableFormSkins();
            WindowsFormsSettings.UseAdvancedTextEdit = DevExpress.Utils.DefaultBoolean.True;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Windows 11 look, used whenever nothing has been chosen yet
            LoadSkin();
            // This is subscribed only after LoadSkin, so applying the stored skin does not rewrite
            // the file it was just read from. Every later change is saved.
            UserLookAndFeel.Default.StyleChanged += (s, e) => SaveSkin();
            Application.Run(new FrmMain());
        }

        private static void LoadSkin()
        {
            try
            {
                if (File.Exists(SkinFile))
                {
                    // The file holds "skin|palette", so "WXI|Darkness" gives ["WXI", "Darkness"].
                    // A save with no palette writes "WXI|", and its empty second part takes the
                    // skin-only branch.
                    string[] bits = File.ReadAllText(SkinFile).Split('|');
                    if (bits.Length == 2 && bits[1].Length > 0)
                        UserLookAndFeel.Default.SetSkinStyle(bits[0], bits[1]);
                    else
                        UserLookAndFeel.Default.SetSkinStyle(bits[0]);
                    return;
                }
            }
            catch (Exception)
            {
                // keep the default skin
            }
            // Reached when the file is missing, or when reading or applying it threw.
            UserLookAndFeel.Default.SetSkinStyle(SkinStyle.WXI);
        }

        private static void SaveSkin()
        {
            try
            {
                Directory.CreateDirectory(SettingsFolder);
                File.WriteAllText(SkinFile,
                    UserLookAndFeel.Default.ActiveSkinName + "|" +
                    (UserLookAndFeel.Default.ActiveSvgPaletteName ?? string.Empty));
            }
            catch (Exception)
            {
                // a skin we can't remember is not worth an error dialog
            }
        }
    }
}
