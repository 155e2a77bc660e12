// Stand-in for Akavache's IBlobCache, ISecureBlobCache and BlobCache: key/value caches kept in
// SQLite files under the user's local application-data folder, in a folder named ApplicationName.
using System;
using System.IO;
using System.Reactive;
using Akavache.Sqlite3;

namespace Akavache
{
    /// <summary>A store of JSON values by key; every call runs in the background and reports through an IObservable.</summary>
    public interface IBlobCache
    {
        IObservable<Unit> Insert(string key, string json);

        /// <summary>Fails with KeyNotFoundException when the key is absent.</summary>
        IObservable<string> Get(string key);

        IObservable<Unit> Invalidate(string key);
    }

    /// <summary>The cache meant for the user's private values.</summary>
    public interface ISecureBlobCache : IBlobCache
    {
    }

    public static class BlobCache
    {
        private static readonly object _lock = new object();
        private static string _applicationName;
        private static SQLitePersistentBlobCache _secure;
        private static SQLitePersistentBlobCache _localMachine;

        /// <summary>Names the folder of the cache files; set it before the first use of a cache.</summary>
        public static string ApplicationName
        {
            get { return _applicationName; }
            set
            {
                lock (_lock)
                {
                    _applicationName = value;
                    // Caches opened under the old name are dropped; the next use opens the new files.
                    _secure = null;
                    _localMachine = null;
                }
            }
        }

        public static ISecureBlobCache Secure
        {
            get
            {
                lock (_lock)
                {
                    return _secure ?? (_secure = new SQLitePersistentBlobCache(CacheFile("secure.db")));
                }
            }
        }

        public static IBlobCache LocalMachine
        {
            get
            {
                lock (_lock)
                {
                    return _localMachine ?? (_localMachine = new SQLitePersistentBlobCache(CacheFile("local.db")));
                }
            }
        }

        private static string CacheFile(string fileName)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ApplicationName, "BlobCache");
            return Path.Combine(folder, fileName);
        }
    }
}
