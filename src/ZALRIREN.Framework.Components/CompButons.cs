/*
 * Declares two button controls derived from CompButtonBase. Each static constructor points WPF's
 * default style lookup at its own type, so each control gets its own theme template instead of the
 * base class's. Only CompButons adds a TextWidth dependency property, which defaults to 556, for
 * its template to bind to.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class CompVerticalButons : CompButtonBase
    {

        static CompVerticalButons()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CompVerticalButons),
                 new FrameworkPropertyMetadata(typeof(CompVerticalButons)));
        }
        #region 构造函数
        public CompVerticalButons() : base()
        {
        }
        #endregion


    }
    public class CompButons : CompButtonBase
    {
        /// <summary>
        /// The default must stay a double literal such as 556.0, because PropertyMetadata rejects a
        /// default whose type differs from the registered double.
        /// </summary>
        public static readonly DependencyProperty TextWidthProperty =
            DependencyProperty.Register(
                "TextWidth",
                typeof(double),
                typeof(CompButons),
                new PropertyMetadata(556.0));
        static CompButons()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CompButons),
                 new FrameworkPropertyMetadata(typeof(CompButons)));
        }
        public double TextWidth
        {
            get { return (double)GetValue(TextWidthProperty); }
            set { SetValue(TextWidthProperty, value); }
        }
        #region 构造函数
        public CompButons() : base()
        {
        }
        #endregion
    }
}
