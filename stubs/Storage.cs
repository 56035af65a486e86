// Stand-in for Microsoft.Xna.Framework.Storage (the Xbox storage device), which MonoGame does not
// have. The device is a folder on this machine: each container is a folder named after it under
// RootPath (the user's local application-data folder; a test may point it elsewhere), and the
// container's files are real files in it. The selector and the container open complete at once.
using System;
using System.IO;
using System.Threading;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        public static string RootPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);

        public bool IsConnected { get { return true; } }

        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return Complete(callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return new StorageDevice();
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            return Complete(callback, displayName);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return new StorageContainer(Path.Combine(RootPath, (string)result.AsyncState));
        }

        static IAsyncResult Complete(AsyncCallback callback, object state)
        {
            IAsyncResult result = new CompletedResult(state);
            if (callback != null)
                callback(result);
            return result;
        }

        sealed class CompletedResult : IAsyncResult
        {
            public CompletedResult(object state) { AsyncState = state; }
            public object AsyncState { get; }
            public WaitHandle AsyncWaitHandle { get; } = new ManualResetEvent(true);
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        readonly string folder;

        internal StorageContainer(string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
        }

        public bool FileExists(string file) { return File.Exists(Path.Combine(folder, file)); }

        public Stream OpenFile(string file, FileMode mode) { return File.Open(Path.Combine(folder, file), mode); }

        public void DeleteFile(string file) { File.Delete(Path.Combine(folder, file)); }

        public void DeleteDirectory(string directory) { Directory.Delete(Path.Combine(folder, directory), true); }

        public void Dispose() { }
    }
}
