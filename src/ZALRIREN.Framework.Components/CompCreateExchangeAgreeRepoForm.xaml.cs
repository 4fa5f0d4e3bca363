/*
 * Templated user control with no code behaviour; its static constructor points WPF at the default
 * style keyed by this type.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompCreateExchangeAgreeRepoForm.xaml 的交互逻辑
    /// </summary>
    public class CompCreateExchangeAgreeRepoForm : UserControl
    {
        static CompCreateExchangeAgreeRepoForm()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompCreateExchangeAgreeRepoForm),
                new FrameworkPropertyMetadata(typeof(CompCreateExchangeAgreeRepoForm)));
        }
    }
}
