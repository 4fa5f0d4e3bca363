/*
 * Singleton that holds the docking state shared by custom components and opens the component tool
 * box. Global keeps the main DockingManager, set by ResetComponentContainerAsync, and
 * CurrentDockingManager, which ComponentsToolBox uses instead when the main one is null or its
 * layout is locked.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace ZALRIREN.Framework.Components.Controls.CustomComponents
{
    public class CustomComponentContext
    {
        /// <summary>
        /// The private constructor leaves Instance as the only object of this class.
        /// </summary>
        private CustomComponentContext()
        {
        }
        public static CustomComponentContext Instance { get; } = new CustomComponentContext();
        public GlobalInfo Global { get; } = new GlobalInfo();
        private ComponentsToolBox _componentsPanel;
        /// <summary>
        /// Creates a new tool box on every call; a new instance has isShow false, so Show runs.
        /// </summary>
        public void OpenTooBox()
        {
            _componentsPanel = new ComponentsToolBox();
            if (!_componentsPanel.isShow)
                _componentsPanel.Show();
        }
        /// <summary>
        /// 异步重设LayoutRoot，注意此方法一定要在UI线程调用
        /// </summary>
        public void ResetComponentContainerAsync(Visual visual)
        {
            // BeginInvoke queues the search to run after work already pending on the dispatcher,
            // so the visual tree of visual is searched later rather than at the time of the call.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                Instance.Global.DockingManager = GetVisualChild<Alnonex.AvalonDock.DockingManager>(visual);
            }));
        }
        /// <summary>
        /// Depth-first search in child order. Each child is tested itself, then its subtree, before
        /// the next sibling; a UserControl is replaced by its Content. E.g. a UserControl whose
        /// Grid holds [Border, DockingManager] returns the DockingManager. It returns null when
        /// nothing matches.
        /// </summary>
        private T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);
            var userControl = parent as System.Windows.Controls.UserControl;
            if (userControl != null && userControl.Content != null)
            {
                parent = userControl.Content as Visual;
            }
            if (parent == null) return default(T);
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }
    }
    /// <summary>
    /// Plain public fields with no locking; ModuleID is fixed and CurrentComponentNo starts as "0".
    /// </summary>
    public class GlobalInfo
    {
        public GlobalInfo()
        {
        }
        public Alnonex.AvalonDock.DockingManager DockingManager;
        public readonly int ModuleID = 9999;
        public string CurrentComponentNo = "0";
        public Window CurrentMainWindow;
        public Alnonex.AvalonDock.DockingManager CurrentDockingManager;
        public bool IsCurrentComponentsActive;
    }
}
