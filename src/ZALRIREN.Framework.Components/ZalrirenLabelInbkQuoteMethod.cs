/*
 * Combo box subclass whose only addition is a default style key of its own, letting a separate
 * style target it.
 */
namespace ZALRIREN.Framework.Components
{
	using System.Windows;
	using System.Windows.Controls;
	using ZALRIREN.Framework.Models;

    public class ZalrirenLabelInbkQuoteMethod : ZalrirenLabelComboBox
	{
	    static ZalrirenLabelInbkQuoteMethod()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelInbkQuoteMethod), new FrameworkPropertyMetadata(typeof(ZalrirenLabelInbkQuoteMethod)));
		}
	}
 }
