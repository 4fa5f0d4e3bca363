using System.Collections.Generic;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// The one shared instance of an equality comparer, for the sets that key by it.
    /// </summary>
    public static class Comparer<T, TComparer> where TComparer : IEqualityComparer<T>, new()
    {
        /// <summary>
        /// Created once for each closed T and TComparer pair, the first time that pair is used, and
        /// shared afterwards.
        /// </summary>
        public static IEqualityComparer<T> Default { get; } = new TComparer();
    }
}
