/*
 * Supplies a formatter that derives three strings from a BondSummary, plus a labelled search box
 * subclass whose only change is the default style key WPF uses to find its template.
 */
namespace ZALRIREN.Framework.Components
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using ZALRIREN.Framework.Models;
    using ZALRIREN.Framework.BaseControls;

    public class BondSearchBoxFormatter : SearchItemFormatter<BondSummary>
    {
        protected override string GetSearchText(BondSummary item)
        {
            // With code 123 and market AB this returns 123.AB, while a null or empty market
            // returns the bare code; the item itself must not be null.
            if (!String.IsNullOrEmpty(item.MarketShort))
            {
                return item.SecurityCode + '.' + item.MarketShort;
            }
            return item.SecurityCode;
        }

        protected override string GetDisplayText(BondSummary item)
        {
            return item.SecurityName;
        }
        protected override string GetItemText(BondSummary item)
        {
            return item.SecurityCode + "   " + item.SecurityName;
        }
             
    }
    public class ZalrirenLabelBondSearchBox : ZalrirenLabelSearchBox
	{
	    static ZalrirenLabelBondSearchBox()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelBondSearchBox), new FrameworkPropertyMetadata(typeof(ZalrirenLabelBondSearchBox)));
		}
	}
    
}
