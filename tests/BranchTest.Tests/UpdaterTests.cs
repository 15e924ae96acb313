/*
 * Tests the update check against a local feed file at the path given in the tests' config. Setup
 * writes a setup.exe beside the feed and returns its SHA-256 in the feed's format. The window test
 * lets the silent check at start find version 99.0, then confirms the ribbon check, which
 * downloads and closes the form. Other tests call Updater directly for same-version, checksum and
 * parsing cases.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Xunit;

namespace BranchTest.Tests
{
    public class UpdaterTests
    {
        // The UpdateUrl of the tests' config.
        const string Feed = "/tmp/branchtest-update/version.txt";

        /// <summary>
        /// BitConverter gives uppercase hex pairs such as "AB-CD". The dashes become spaces, the
        /// form written into the feed's sha256 line.
        /// </summary>
        static string Setup(byte[] content)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Feed));
            string setup = Path.Combine(Path.GetDirectoryName(Feed), "setup.exe");
            File.WriteAllBytes(setup, content);
            using (var sha = SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(File.ReadAllBytes(setup))).Replace("-", " ");
        }

        [Fact]
        public void CheckForUpdatesDownloadsTheNewerSetupAndCloses()
        {
            // Any managed program stands in for the installer, as Mono can start it here.
            byte[] installer = File.ReadAllBytes(typeof(object).Assembly.Location);
            string sha = Setup(installer);
            // Version 99.0 is newer than the current one. The notes hold a literal backslash-n,
            // which is shown as a line break in the dialog checked below.
            File.WriteAllText(Feed, "# feed\nversion=99.0\nsetup=setup.exe\nsha256=" + sha + "\nnotes=Faster\\nSafer\n");
            try
            {
                using (var w = new MainWindow())
                {
                    // the silent check at start found it too, and was told No
                    w.Pump(() => w.Dialogs.Count == 1);
                    w.Pump();
                    Assert.Contains("is available", w.Dialogs.Single());
                    // Yes starts the download, and the form then closes by itself.
                    w.Click("bbiCheckUpdates", System.Windows.Forms.DialogResult.Yes);
                    w.Pump(() => w.Form.IsDisposed);
                    Assert.True(w.Form.IsDisposed);
                    Assert.Contains("Faster" + Environment.NewLine + "Safer", w.Dialogs.Last());
                    // The download is kept in the temp folder's BranchSupportUpdate, named after
                    // the feed's version, with the same bytes as the setup.
                    Assert.Equal(installer, File.ReadAllBytes(Path.Combine(Path.GetTempPath(), "BranchSupportUpdate", "BranchSupportSetup-99.0.exe")));
                }
            }
            finally { File.Delete(Feed); }
        }

        [Fact]
        public async Task SameVersionIsNoUpdateAndAWrongChecksumDeletesTheDownload()
        {
            Setup(new byte[] { 1 });
            // A feed whose version equals the current one makes CheckAsync return null.
            File.WriteAllText(Feed, "version=" + Updater.CurrentVersion + "\nsetup=setup.exe");
            try
            {
                Assert.Null(await Updater.CheckAsync(Feed));
                // The checksum "00" cannot match the downloaded bytes, so the download throws and
                // the file is removed.
                var info = Updater.Parse("version=98.0\nsetup=setup.exe\nsha256=00", new Uri(Feed));
                var error = await Assert.ThrowsAsync<InvalidDataException>(() => Updater.DownloadAsync(info, null));
                Assert.Contains("damaged", error.Message);
                Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "BranchSupportUpdate", "BranchSupportSetup-98.0.exe")));
            }
            finally { File.Delete(Feed); }
        }

        [Theory]
        [InlineData("setup=a.exe", "no valid version=")]
        [InlineData("version=x\nsetup=a.exe", "no valid version=")]
        [InlineData("version=2.0\nsetup=", "no setup=")]
        public void UpdateFileWithoutVersionOrSetupIsRefused(string text, string message)
        {
            // A missing or non-numeric version and an empty setup value are each refused with
            // their own message.
            Assert.Contains(message, Assert.Throws<InvalidDataException>(() => Updater.Parse(text, new Uri(Feed))).Message);
        }
    }
}
