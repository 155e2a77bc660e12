// Stand-in for Akavache's JsonSerializationMixin: typed objects stored in a blob cache as JSON
// (Newtonsoft.Json).
using System;
using System.Reactive;
using System.Reactive.Linq;
using Newtonsoft.Json;

namespace Akavache
{
    public static class JsonSerializationMixin
    {
        /// <param name="absoluteExpiration">Unused; the program passes none.</param>
        public static IObservable<Unit> InsertObject<T>(this IBlobCache blobCache, string key, T value, DateTimeOffset? absoluteExpiration = null)
        {
            return blobCache.Insert(key, JsonConvert.SerializeObject(value));
        }

        /// <summary>Fails with KeyNotFoundException when the key is absent.</summary>
        public static IObservable<T> GetObject<T>(this IBlobCache blobCache, string key)
        {
            return blobCache.Get(key).Select(json => JsonConvert.DeserializeObject<T>(json));
        }

        public static IObservable<Unit> InvalidateObject<T>(this IBlobCache blobCache, string key)
        {
            return blobCache.Invalidate(key);
        }
    }
}
