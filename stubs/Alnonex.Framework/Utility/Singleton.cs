// Stand-in for the Alnonex platform's singleton holder (Alnonex.Framework.Utility).
using System;

namespace Alnonex.Framework.Utility
{
    /// <summary>
    /// One process-wide instance of T, created on first use.
    /// </summary>
    public static class Singleton<T> where T : new()
    {
        private static readonly Lazy<T> _instance = new Lazy<T>(() => new T());

        public static T Instance => _instance.Value;
    }
}
