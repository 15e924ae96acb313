/*
 * Self-update flow: CheckAsync downloads a key=value text feed, Parse turns it into an UpdateInfo,
 * and only a version above the running assembly's is returned. DownloadAsync saves the installer
 * under the temp folder and verifies its SHA-256 when the feed gives one, and RunInstaller
 * launches the returned path. Each step takes the previous step's result. FeedUrl reads the feed
 * address from the UpdateUrl app setting.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace BranchTest
{
    /// <summary>
    /// Parsed feed contents; SetupUri is already resolved against the feed address, and Sha256 is
    /// uppercase hex without spaces, or empty when the feed has none.
    /// </summary>
    public sealed class UpdateInfo
    {
        public Version Version { get; set; }
        public Uri SetupUri { get; set; }
        public string Sha256 { get; set; }
        public string Notes { get; set; }
    }

    /// <summary>
    /// Checks a static update file, downloads the Setup installer and hands
    /// it to Windows to install.
    /// </summary>
    public static class Updater
    {
        /// <summary>
        /// Version of the executing assembly, compared with the feed and sent in the user agent.
        /// </summary>
        public static Version CurrentVersion =>
            Assembly.GetExecutingAssembly().GetName().Version;

        /// <summary>
        /// Empty when the setting is missing, which ToUri then rejects with ArgumentException.
        /// </summary>
        public static string FeedUrl =>
            (ConfigurationManager.AppSettings["UpdateUrl"] ?? string.Empty).Trim();

        /// <summary>Returns the new version, or null when already up to date.</summary>
        public static async Task<UpdateInfo> CheckAsync(string feedUrl)
        {
            Uri feed = ToUri(feedUrl);
            string text;
            using (var web = NewClient())
                text = await web.DownloadStringTaskAsync(AddNoCache(feed)).ConfigureAwait(false);

            UpdateInfo info = Parse(text, feed);
            return info.Version > CurrentVersion ? info : null;
        }

        public static UpdateInfo Parse(string text, Uri feed)
        {
            // Keys are case-insensitive, and a repeated key keeps its last value.
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string raw in (text ?? string.Empty).Split('\n'))
            {
                string line = raw.Trim();
                // Blank lines and lines starting with # are ignored, as are lines without '=' or
                // with nothing before it.
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                int split = line.IndexOf('=');
                if (split <= 0)
                    continue;
                // Only the first '=' splits, so a value may itself contain '='; "setup = a=b.exe"
                // gives key "setup" and value "a=b.exe".
                values[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
            }

            // version and setup are required and their absence throws InvalidDataException; sha256
            // and notes are optional.
            if (!values.TryGetValue("version", out string versionText) || !Version.TryParse(versionText, out Version version))
                throw new InvalidDataException("The update file has no valid version= line.");
            if (!values.TryGetValue("setup", out string setup) || setup.Length == 0)
                throw new InvalidDataException("The update file has no setup= line.");

            values.TryGetValue("sha256", out string sha);
            values.TryGetValue("notes", out string notes);

            // A relative setup value resolves against the feed's location, so a bare file name
            // points into the feed file's folder; a literal \n in notes becomes a line break.
            return new UpdateInfo
            {
                Version = version,
                SetupUri = new Uri(feed, setup),
                Sha256 = (sha ?? string.Empty).Replace(" ", string.Empty).ToUpperInvariant(),
                Notes = (notes ?? string.Empty).Replace("\\n", Environment.NewLine)
            };
        }

        public static async Task<string> DownloadAsync(UpdateInfo info, IProgress<int> progress)
        {
            string folder = Path.Combine(Path.GetTempPath(), "BranchSupportUpdate");
            Directory.CreateDirectory(folder);
            // The file name carries the version, and an old copy at that path is deleted first so
            // the download starts fresh.
            string path = Path.Combine(folder, "BranchSupportSetup-" + info.Version + ".exe");
            if (File.Exists(path))
                File.Delete(path);

            using (var web = NewClient())
            {
                // Reports WebClient's percentage; with a null progress nothing is reported.
                if (progress != null)
                    web.DownloadProgressChanged += (s, e) => progress.Report(e.ProgressPercentage);
                await web.DownloadFileTaskAsync(info.SetupUri, path).ConfigureAwait(false);
            }

            // Runs only when the feed supplied a hash; a mismatching file is deleted and the
            // method throws instead of returning its path.
            if (info.Sha256.Length > 0)
            {
                string actual;
                using (var sha = SHA256.Create())
                using (var stream = File.OpenRead(path))
                    actual = BitConverter.ToString(sha.ComputeHash(stream)).Replace("-", string.Empty);
                if (!string.Equals(actual, info.Sha256, StringComparison.OrdinalIgnoreCase))
                {
                    File.Delete(path);
                    throw new InvalidDataException("The downloaded installer is damaged (checksum does not match). Try again later.");
                }
            }
            return path;
        }

        public static void RunInstaller(string setupPath)
        {
            // Launches through the shell with the switches passed as given, and returns without
            // waiting for the installer.
            var startInfo = new ProcessStartInfo(setupPath, "/SILENT /SUPPRESSMSGBOXES /NORESTART /CLOSEAPPLICATIONS")
            {
                UseShellExecute = true
            };
            Process.Start(startInfo);
        }

        private static Uri ToUri(string address)
        {
            // Absolute URIs, file URIs included, are used as they are.
            if (Uri.TryCreate(address, UriKind.Absolute, out Uri asUri))
                return asUri;
            // Local path, handy for testing before the feed is online
            if (Path.IsPathRooted(address))
                return new Uri(Path.GetFullPath(address));
            throw new ArgumentException("UpdateUrl is not a valid address: " + address);
        }

        private static Uri AddNoCache(Uri uri)
        {
            // Only http and https get the cache-busting parameter; file URIs pass through
            // unchanged.
            if (!uri.Scheme.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                return uri;
            var builder = new UriBuilder(uri);
            // The tick count makes each query unique; an existing query is kept and the parameter
            // is appended after '&'.
            string bust = "t=" + DateTime.UtcNow.Ticks;
            builder.Query = string.IsNullOrEmpty(builder.Query) ? bust : builder.Query.TrimStart('?') + "&" + bust;
            return builder.Uri;
        }

        private static WebClient NewClient()
        {
            // Adds TLS 1.2 to the process-wide protocol set without removing others, so it affects
            // every connection made through ServicePointManager in the process.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            var client = new WebClient();
            client.Headers[HttpRequestHeader.UserAgent] = "BranchSupport-Updater/" + CurrentVersion;
            client.Headers[HttpRequestHeader.CacheControl] = "no-cache";
            return client;
        }
    }
}
