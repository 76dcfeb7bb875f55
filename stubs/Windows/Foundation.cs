// Stand-in for WinRT Windows.Foundation, Windows.Storage.Streams, Windows.Security.Cryptography and the
// System.Runtime.WindowsRuntime extensions (await on IAsyncOperation, IBuffer.ToArray/AsBuffer, DataReader): plain.
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);

    public interface IAsyncOperation<TResult>
    {
        TResult GetResults();
    }

    internal sealed class AsyncOperation<TResult> : IAsyncOperation<TResult>
    {
        internal readonly Task<TResult> Task;

        /// <summary>
        /// The work starts on the thread pool as soon as the object is built, and GetResults blocks
        /// until it ends; WinRT's GetResults throws if it is called before completion.
        /// </summary>
        internal AsyncOperation(Func<TResult> work) { Task = System.Threading.Tasks.Task.Run(work); }

        public TResult GetResults() => Task.Result;
    }
}

namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
        uint Length { get; }
    }

    internal sealed class ByteBuffer : IBuffer
    {
        internal readonly byte[] Data;

        internal ByteBuffer(byte[] data) { Data = (byte[])data.Clone(); }

        public uint Length => (uint)Data.Length;
    }

    public sealed class DataReader
    {
        private readonly byte[] _data;
        private int _position;

        private DataReader(byte[] data) { _data = data; }

        public static DataReader FromBuffer(IBuffer buffer) => new DataReader(((ByteBuffer)buffer).Data);

        public void ReadBytes(byte[] value)
        {
            Array.Copy(_data, _position, value, 0, value.Length);
            _position += value.Length;
        }
    }
}

namespace Windows.Security.Cryptography
{
    public static class CryptographicBuffer
    {
        public static IBuffer CreateFromByteArray(byte[] value) => new ByteBuffer(value);
    }
}

namespace System
{
    public static class WindowsRuntimeSystemExtensions
    {
        public static Task<TResult> AsTask<TResult>(this IAsyncOperation<TResult> source) => ((AsyncOperation<TResult>)source).Task;

        public static TaskAwaiter<TResult> GetAwaiter<TResult>(this IAsyncOperation<TResult> source) => source.AsTask().GetAwaiter();
    }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    public static class WindowsRuntimeBufferExtensions
    {
        public static byte[] ToArray(this IBuffer source) => (byte[])((ByteBuffer)source).Data.Clone();

        /// <summary>
        /// This copies the array, so later changes to the array are not seen; WinRT's AsBuffer
        /// wraps the array without copying.
        /// </summary>
        public static IBuffer AsBuffer(this byte[] source) => new ByteBuffer(source);
    }
}
