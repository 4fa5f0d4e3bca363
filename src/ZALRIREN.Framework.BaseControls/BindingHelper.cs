using System.Windows;
using System.Windows.Data;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Binds a property of an element built in code to a property of its owner.
    /// </summary>
    internal static class BindingHelper
    {
        /// <summary>
        /// The path is resolved against the given source object, not the target's DataContext. The
        /// returned expression can be used to update or clear the binding.
        /// </summary>
        public static BindingExpressionBase InternalBinding(DependencyObject target, DependencyProperty targetDp,
            object source, PropertyPath path, BindingMode mode)
        {
            var binding = new Binding
            {
                Source = source,
                Path = path,
                Mode = mode
            };
            return BindingOperations.SetBinding(target, targetDp, binding);
        }
    }
}
