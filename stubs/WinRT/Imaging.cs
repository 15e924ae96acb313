// Stand-in for Windows.Graphics.Imaging: the decoder only hands on the encoded picture (PNG) for tesseract.
using System;
using System.IO;
using System.Threading.Tasks;
using Windows.Storage.Streams;

namespace Windows.Graphics.Imaging
{
    public enum BitmapPixelFormat
    {
        Bgra8
    }

    public enum BitmapAlphaMode
    {
        Premultiplied
    }

    public sealed class SoftwareBitmap : IDisposable
    {
        internal byte[] Encoded;

        public void Dispose()
        {
            Encoded = null;
        }
    }

    public sealed class BitmapDecoder
    {
        private byte[] encoded;

        public static Task<BitmapDecoder> CreateAsync(InMemoryRandomAccessStream stream)
        {
            var rest = new MemoryStream();
            stream.Memory.CopyTo(rest);
            return Task.FromResult(new BitmapDecoder { encoded = rest.ToArray() });
        }

        /// <summary>
        /// Format and alpha are ignored and the bitmap holds the still-encoded bytes, unlike
        /// Windows, which decodes them to pixels.
        /// </summary>
        public Task<SoftwareBitmap> GetSoftwareBitmapAsync(BitmapPixelFormat format, BitmapAlphaMode alpha)
        {
            return Task.FromResult(new SoftwareBitmap { Encoded = encoded });
        }
    }
}
