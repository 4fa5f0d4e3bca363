/*
 * A templated UserControl whose appearance comes from a default style keyed on its own type. It
 * carries a DataGrid header mode that defaults to None and an untyped item sequence that the
 * template can bind to.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
	public class CompPledgeBondInfo : UserControl
	{
		public static readonly DependencyProperty HeadersVisibilityProperty = DependencyProperty.Register(nameof(HeadersVisibility), typeof(DataGridHeadersVisibility), typeof(CompPledgeBondInfo), new PropertyMetadata(DataGridHeadersVisibility.None));

		public DataGridHeadersVisibility HeadersVisibility
		{
			get
			{
				return (DataGridHeadersVisibility)GetValue(HeadersVisibilityProperty);
			}
			set
			{
				SetValue(HeadersVisibilityProperty, value);
			}
		}

		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(CompPledgeBondInfo), new PropertyMetadata(null));

		public IEnumerable ItemsSource
		{
			get
			{
				return (IEnumerable)this.GetValue(ItemsSourceProperty);
			}
			set
			{
				SetValue(ItemsSourceProperty, value);
			}
		}

		static CompPledgeBondInfo()
		{
			// Overriding the default style key makes WPF look up a style keyed by this type rather
			// than the one for UserControl, so the control's own template is applied.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(CompPledgeBondInfo), new FrameworkPropertyMetadata(typeof(CompPledgeBondInfo)));

		}
	}
}
