namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Sets, clears and tests the bits of a Searcher's state flags.
    /// </summary>
    internal static class SearcherStateHelper
    {
        /// <summary>
        /// Takes the flags by ref, so the caller's field is changed in place.
        /// </summary>
        public static void AddState(ref SearcherStates flags, SearcherStates state)
        {
            flags |= state;
        }

        public static void RemoveState(ref SearcherStates flags, SearcherStates state)
        {
            flags &= ~state;
        }

        public static bool CheckState(ref SearcherStates flags, SearcherStates state)
        {
            // True only when every bit of state is set. A state of 0 is always true.
            return (flags & state) == state;
        }
    }
}
