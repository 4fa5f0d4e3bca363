/*
 * Search box subclass that adds nothing but its own default style key, so it keeps every property
 * of the labelled search box.
 */
namespace ZALRIREN.Framework.Components
{
	using System.Windows;
	using System.Windows.Controls;
	using ZALRIREN.Framework.Models;

    public class ZalrirenLabelExecuteUser : ZalrirenLabelSearchBox
	{
	    static ZalrirenLabelExecuteUser()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ZalrirenLabelExecuteUser), new FrameworkPropertyMetadata(typeof(ZalrirenLabelExecuteUser)));
		}
	}
 }
