/*
 * Holds one object in its Data dependency property, null by default; CreateInstanceCore gives
 * Freezable a new BindingProxy whenever it needs a fresh instance, such as for cloning.
 */
using System.Windows;

namespace ZALRIREN.Framework.Components
{
    public class BindingProxy : Freezable
    {
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }

        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        public static readonly DependencyProperty DataProperty =
           DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));
    }
}
