/*
 * Finds remote-support IDs in text and images, and formats and compares them. Normalize is the
 * shared key: values containing '@' become lowercase without spaces, anything else keeps only its
 * digits, and Extract, Pretty and ComputerRow's matching all compare through it. ReadTextAsync
 * upscales an image, moves it from System.Drawing to a WinRT SoftwareBitmap through PNG bytes, and
 * runs Windows OCR, returning one text line per recognized line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Windows.Globalization;
using Windows.Graphics.Imaging;
using Windows.Media.Ocr;
using Windows.Storage.Streams;

namespace BranchTest
{
    /// <summary>
    /// Reads TeamViewer / AnyDesk IDs out of pasted text or a screenshot.
    /// Images go through the built-in Windows.Media.Ocr WinRT API.
    /// </summary>
    public static class RemoteIds
    {
        /// <summary>
        /// Matches 8 to 12 digits with at most one space, non-breaking space, hyphen or dot between
        /// neighbours, not touching further digits; "123-456-789" matches, while "1234567" has too
        /// few digits.
        /// </summary>
        private static readonly Regex NumberRun = new Regex(
            @"(?<!\d)\d(?:[ \u00A0\-\.]?\d){7,11}(?!\d)", RegexOptions.Compiled);

        private static readonly Regex Alias = new Regex(
            @"[A-Za-z0-9_\-\.]+@ad\b", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Returns empty for null or whitespace; otherwise "@" values lose spaces and case, and
        /// everything else keeps only digits, e.g. " 123 456-789 " gives "123456789".
        /// </summary>
        public static string Normalize(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
                return string.Empty;
            string t = id.Trim();
            if (t.Contains("@"))
                return t.ToLowerInvariant().Replace(" ", string.Empty);
            return new string(t.Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// Pulls every plausible remote-support ID out of a blob of text.
        /// Nine- and ten-digit IDs sort first, then aliases, then other lengths.
        /// </summary>
        public static List<string> Extract(string text)
        {
            var found = new List<string>();
            if (string.IsNullOrEmpty(text))
                return found;

            // Look at one line at a time.
            foreach (string line in text.Split('\n'))
            {
                foreach (Match m in NumberRun.Matches(line))
                {
                    string id = Normalize(m.Value);
                    if (id.Length < 8 || id.Length > 12)
                        continue;
                    // A repeated ID, even from another line, is kept once at its first position.
                    if (!found.Contains(id))
                        found.Add(id);
                }
                foreach (Match m in Alias.Matches(line))
                {
                    string id = Normalize(m.Value);
                    if (!found.Contains(id))
                        found.Add(id);
                }
            }
            // OrderBy is stable, so first-seen order holds within each rank; e.g. "12345678",
            // "123456789", "x@ad" sorts to "123456789", "x@ad", "12345678".
            return found.OrderBy(f => f.Contains("@") ? 1 : f.Length == 9 || f.Length == 10 ? 0 : 2).ToList();
        }

        public static async Task<string> ReadTextAsync(Image image)
        {
            // Prefers an engine for the user's profile languages and falls back to US English;
            // null from both means recognition cannot run.
            OcrEngine engine = OcrEngine.TryCreateFromUserProfileLanguages()
                               ?? OcrEngine.TryCreateFromLanguage(new Language("en-US"));
            if (engine == null)
                throw new InvalidOperationException(
                    "Windows text recognition (OCR) is not installed for your language.");

            // The scaled bitmap stays within the engine's MaxImageDimension.
            using (Bitmap big = PrepareForOcr(image, (int)OcrEngine.MaxImageDimension))
            using (var memory = new MemoryStream())
            {
                // PNG keeps pixels lossless while crossing from System.Drawing to a WinRT stream.
                big.Save(memory, ImageFormat.Png);
                using (var stream = new InMemoryRandomAccessStream())
                {
                    await stream.WriteAsync(memory.ToArray().AsBuffer());
                    // Rewinds after writing so the decoder reads from the start.
                    stream.Seek(0);

                    BitmapDecoder decoder = await BitmapDecoder.CreateAsync(stream);
                    using (SoftwareBitmap picture =
                           await decoder.GetSoftwareBitmapAsync(BitmapPixelFormat.Bgra8, BitmapAlphaMode.Premultiplied))
                    {
                        // Recognition runs on the decoded Bgra8 bitmap with premultiplied alpha.
                        OcrResult result = await engine.RecognizeAsync(picture);
                        var sb = new StringBuilder();
                        // Each recognized line becomes its own text line, giving Extract's
                        // per-line scan the same line breaks.
                        foreach (OcrLine line in result.Lines)
                            sb.AppendLine(line.Text);
                        return sb.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// OCR accuracy drops sharply on screenshots: small text gets lost
        /// and anti-aliased digits blur together. So blow the picture up first
        /// (capped at OCR's size limit) and paint any transparency onto white
        /// so the edges stay sharp.
        /// </summary>
        private static Bitmap PrepareForOcr(Image source, int maxDimension)
        {
            // Scales an image whose longest side is under 1600 px up toward 1600, at most 3x, then
            // lowers the scale if the result would exceed maxDimension; e.g. 800x400 gets 2.0 and
            // becomes 1600x800, while 400x300 caps at 3.0 and becomes 1200x900.
            double scale = 1;
            int longest = Math.Max(source.Width, source.Height);
            if (longest < 1600)
                scale = Math.Min(3.0, 1600.0 / longest);
            if (longest * scale > maxDimension)
                scale = maxDimension / (double)longest;

            // Keeps each side at least one pixel, since truncation could produce zero.
            int width = Math.Max(1, (int)(source.Width * scale));
            int height = Math.Max(1, (int)(source.Height * scale));
            var big = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(big))
            {
                // The white fill beneath the drawn image replaces transparent areas.
                g.Clear(Color.White);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(source, 0, 0, width, height);
            }
            return big;
        }

        /// <summary>
        /// Groups digits in threes from the right, leftover leading digits first: "1234567890"
        /// gives "1 234 567 890"; aliases and empty input come back normalized and otherwise
        /// unchanged.
        /// </summary>
        public static string Pretty(string id)
        {
            string digits = Normalize(id);
            if (digits.Length == 0 || digits.Contains("@"))
                return digits;

            var sb = new StringBuilder();
            int first = digits.Length % 3;
            if (first > 0)
                sb.Append(digits.Substring(0, first));
            for (int i = first; i < digits.Length; i += 3)
            {
                if (sb.Length > 0)
                    sb.Append(' ');
                sb.Append(digits.Substring(i, 3));
            }
            return sb.ToString();
        }
    }
}
