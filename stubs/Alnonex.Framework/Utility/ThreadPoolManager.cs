// Stand-in for the Alnonex platform's thread pool (Alnonex.Framework.Utility), on the .NET thread pool.
using System;
using System.Threading;
using Amib.Threading;

namespace Alnonex.Framework.Utility
{
    public static class ThreadPoolManager
    {
        /// <summary>
        /// Runs the work on a pool thread. The .NET pool has no priorities, so all work items
        /// are queued alike.
        /// </summary>
        public static void QueueWorkItem(Action work, WorkItemPriority priority)
        {
            ThreadPool.QueueUserWorkItem(_ => work());
        }
    }
}
