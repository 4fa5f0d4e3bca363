// Stand-in for SmartThreadPool's work item priority (Amib.Threading), which no registry serves.
namespace Amib.Threading
{
    public enum WorkItemPriority
    {
        Normal
    }
}
