// Stand-in for Windows.Storage.Streams (IBuffer, InMemoryRandomAccessStream) and the AsBuffer extension of System.Runtime.InteropServices.WindowsRuntime.
using System;
using System.IO;
using System.Threading.Tasks;
using Windows.Storage.Streams;

namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
        byte[] Bytes { get; }
    }

    public sealed class InMemoryRandomAccessStream : IDisposable
    {
        internal readonly MemoryStream Memory = new MemoryStream();

        /// <summary>
        /// Writes synchronously and returns a completed Task; the real WriteAsync returns an
        /// IAsyncOperationWithProgress reporting bytes written.
        /// </summary>
        public Task WriteAsync(IBuffer buffer)
        {
            Memory.Write(buffer.Bytes, 0, buffer.Bytes.Length);
            return Task.CompletedTask;
        }

        public void Seek(ulong position)
        {
            Memory.Position = (long)position;
        }

        public void Dispose()
        {
            Memory.Dispose();
        }
    }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    public static class WindowsRuntimeBufferExtensions
    {
        private sealed class Buffer : IBuffer
        {
            public byte[] Bytes { get; set; }
        }

        public static IBuffer AsBuffer(this byte[] source)
        {
            return new Buffer { Bytes = source };
        }
    }
}
