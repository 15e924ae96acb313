// Stand-in for Windows.Media.Ocr and Windows.Globalization.Language: recognition is handed on to the tesseract command.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Windows.Globalization;
using Windows.Graphics.Imaging;

namespace Windows.Globalization
{
    public sealed class Language
    {
        public Language(string languageTag)
        {
        }
    }
}

namespace Windows.Media.Ocr
{
    public sealed class OcrLine
    {
        public string Text { get; internal set; }
    }

    public sealed class OcrResult
    {
        public IReadOnlyList<OcrLine> Lines { get; internal set; }
    }

    public sealed class OcrEngine
    {
        public static uint MaxImageDimension => 10000;

        public static OcrEngine TryCreateFromUserProfileLanguages()
        {
            return TryCreateFromLanguage(null);
        }

        /// <summary>
        /// The language is ignored and an engine is returned only when a tesseract file is on PATH,
        /// unlike Windows, which checks whether the language can be recognised.
        /// </summary>
        public static OcrEngine TryCreateFromLanguage(Language language)
        {
            string path = Environment.GetEnvironmentVariable("PATH") ?? "";
            bool found = path.Split(Path.PathSeparator).Any(d => d.Length > 0 && File.Exists(Path.Combine(d, "tesseract")));
            return found ? new OcrEngine() : null;
        }

        public Task<OcrResult> RecognizeAsync(SoftwareBitmap bitmap)
        {
            byte[] picture = bitmap.Encoded;
            return Task.Run(() =>
            {
                string file = Path.GetTempFileName();
                try
                {
                    File.WriteAllBytes(file, picture);
                    var start = new ProcessStartInfo("tesseract", "\"" + file + "\" stdout")
                    {
                        UseShellExecute = false,
                        RedirectStandardOutput = true,
                        RedirectStandardError = true
                    };
                    using (Process p = Process.Start(start))
                    {
                        p.BeginErrorReadLine();
                        string text = p.StandardOutput.ReadToEnd();
                        p.WaitForExit();
                        var lines = text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0);
                        return new OcrResult { Lines = lines.Select(l => new OcrLine { Text = l }).ToList() };
                    }
                }
                finally
                {
                    File.Delete(file);
                }
            });
        }
    }
}
