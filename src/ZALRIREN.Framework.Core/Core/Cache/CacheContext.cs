using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Core.Cache
{
    /// <summary>
    /// The cache's tables, each found by its name.
    /// </summary>
    public interface ICacheContext
    {
        ICacheManager<T> Get<T>(string tableName);
    }

    /// <summary>
    /// One cache table: rows keyed by <see cref="CacheItem{T}.Key" />.
    /// </summary>
    public interface ICacheManager<T>
    {
        /// <summary>
        /// Stores each item under its key, replacing the row already there.
        /// </summary>
        void AddOrUpdate(IEnumerable<CacheItem<T>> items);

        /// <summary>
        /// Gives the row stored under key, or default when there is none.
        /// </summary>
        T Query(string key);

        /// <summary>
        /// Asks loader for the server's rows of function when reload is set or the table is still
        /// empty, stores them, and gives the stored rows that selector accepts.
        /// </summary>
        IEnumerable<CacheItem<T>> Query(ServiceFunctions function, object request, Func<List<CacheItem<T>>> loader,
            Func<CacheItem<T>, bool> selector, bool reload);
    }

    /// <summary>
    /// In-memory cache tables.
    /// </summary>
    public class CacheContext : ICacheContext
    {
        /// <summary>
        /// Values are CacheManager&lt;T&gt; with differing T, hence object. The lock on this
        /// dictionary serializes table creation.
        /// </summary>
        private readonly Dictionary<string, object> _tables = new Dictionary<string, object>();

        /// <summary>
        /// A table is created on first use; asking for a name again with another row type throws.
        /// </summary>
        public ICacheManager<T> Get<T>(string tableName)
        {
            lock (_tables)
            {
                if (!_tables.TryGetValue(tableName, out var table))
                {
                    table = new CacheManager<T>();
                    _tables.Add(tableName, table);
                }
                return (ICacheManager<T>)table;
            }
        }
    }

    /// <summary>
    /// In-memory cache table.
    /// </summary>
    public class CacheManager<T> : ICacheManager<T>
    {
        /// <summary>
        /// String keys are compared ordinally and case-sensitively.
        /// </summary>
        private readonly Dictionary<string, CacheItem<T>> _items = new Dictionary<string, CacheItem<T>>();

        public void AddOrUpdate(IEnumerable<CacheItem<T>> items)
        {
            lock (_items)
            {
                // The sequence is enumerated inside the lock, so a lazy sequence runs its code
                // while the table is locked. A null key throws, and within one batch the last
                // duplicate key wins.
                foreach (var item in items)
                {
                    _items[item.Key] = item;
                }
            }
        }

        public T Query(string key)
        {
            lock (_items)
            {
                // A null key gives default instead of the exception TryGetValue would throw.
                return key != null && _items.TryGetValue(key, out var item) ? item.Value : default;
            }
        }

        public IEnumerable<CacheItem<T>> Query(ServiceFunctions function, object request, Func<List<CacheItem<T>>> loader,
            Func<CacheItem<T>, bool> selector, bool reload)
        {
            // loader runs outside the lock, so Query(key) is not blocked during the server call.
            // Two concurrent callers on an empty table may both run it, and the later batch
            // overwrites by key.
            bool empty;
            lock (_items)
            {
                empty = _items.Count == 0;
            }
            if (reload || empty)
            {
                // A reload only adds or replaces rows; rows the server no longer returns stay in
                // the table.
                AddOrUpdate(loader());
            }
            lock (_items)
            {
                // ToList copies the rows under the lock, so the caller can enumerate while others
                // write. selector runs inside the lock.
                return _items.Values.Where(selector).ToList();
            }
        }
    }
}
