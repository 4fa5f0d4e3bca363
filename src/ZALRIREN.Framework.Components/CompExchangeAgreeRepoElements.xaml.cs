/*
 * Templated user control whose content comes wholly from the default style registered for this
 * type.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompExchangeAgreeRepoElements.xaml 的交互逻辑
    /// </summary>
    public class CompExchangeAgreeRepoElements : UserControl
    {
        static CompExchangeAgreeRepoElements()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompExchangeAgreeRepoElements),
                new FrameworkPropertyMetadata(typeof(CompExchangeAgreeRepoElements)));
        }
    }
}
