// Stand-in for Akavache.Sqlite3's SQLitePersistentBlobCache: a blob cache kept in one SQLite file
// (Microsoft.Data.Sqlite), one row per key.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using Microsoft.Data.Sqlite;

namespace Akavache.Sqlite3
{
    /// <summary>
    /// Unlike Akavache, whose secure cache encrypts its entries, this stub writes the JSON as
    /// given. Its rows also hold no expiration time, which Akavache stores per entry.
    /// </summary>
    public class SQLitePersistentBlobCache : ISecureBlobCache
    {
        private readonly object _lock = new object();
        private readonly string _databaseFile;
        private readonly string _connectionString;
        private bool _created;

        public SQLitePersistentBlobCache(string databaseFile)
        {
            _connectionString = new SqliteConnectionStringBuilder { DataSource = databaseFile }.ToString();
            _databaseFile = databaseFile;
        }

        public IObservable<Unit> Insert(string key, string json)
        {
            return Run(command =>
            {
                command.CommandText = "INSERT OR REPLACE INTO CacheElement (Key, Value) VALUES ($key, $value)";
                command.Parameters.AddWithValue("$key", key);
                command.Parameters.AddWithValue("$value", json);
                command.ExecuteNonQuery();
                return Unit.Default;
            });
        }

        public IObservable<string> Get(string key)
        {
            return Run(command =>
            {
                command.CommandText = "SELECT Value FROM CacheElement WHERE Key = $key";
                command.Parameters.AddWithValue("$key", key);
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return reader.GetString(0);
                    }
                }
                throw new KeyNotFoundException("The given key '" + key + "' was not present in the cache.");
            });
        }

        public IObservable<Unit> Invalidate(string key)
        {
            return Run(command =>
            {
                command.CommandText = "DELETE FROM CacheElement WHERE Key = $key";
                command.Parameters.AddWithValue("$key", key);
                command.ExecuteNonQuery();
                return Unit.Default;
            });
        }

        /// <summary>Runs one command on the thread pool, one at a time per cache, creating the file and table on first use.</summary>
        private IObservable<T> Run<T>(Func<SqliteCommand, T> work)
        {
            return Observable.Start(() =>
            {
                lock (_lock)
                {
                    // This stub opens and closes a connection on each call. Akavache keeps one
                    // connection open for the cache's lifetime.
                    using (var connection = new SqliteConnection(_connectionString))
                    {
                        if (!_created)
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_databaseFile)));
                        }
                        connection.Open();
                        if (!_created)
                        {
                            using (SqliteCommand create = connection.CreateCommand())
                            {
                                create.CommandText = "CREATE TABLE IF NOT EXISTS CacheElement (Key TEXT PRIMARY KEY, Value TEXT NOT NULL)";
                                create.ExecuteNonQuery();
                            }
                            _created = true;
                        }
                        using (SqliteCommand command = connection.CreateCommand())
                        {
                            return work(command);
                        }
                    }
                }
            }, TaskPoolScheduler.Default);
        }
    }
}
