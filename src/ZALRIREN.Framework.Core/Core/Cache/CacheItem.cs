namespace ZALRIREN.Framework.Core.Cache
{
    /// <summary>
    /// One cached row under its key.
    /// </summary>
    public class CacheItem<T>
    {
        /// <summary>
        /// The key cannot change later, and a null key makes CacheManager.AddOrUpdate throw.
        /// </summary>
        public CacheItem(string key, T value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }

        public T Value { get; }
    }
}
