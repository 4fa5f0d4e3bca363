/*
 * Templated user control with no logic of its own; its look comes entirely from the default style
 * keyed by its type.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// CompCreateExchangeAgreeRepoExtend.xaml 的交互逻辑
    /// </summary>
    public class CompCreateExchangeAgreeRepoExtend : UserControl
    {
        static CompCreateExchangeAgreeRepoExtend()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompCreateExchangeAgreeRepoExtend),
                new FrameworkPropertyMetadata(typeof(CompCreateExchangeAgreeRepoExtend)));
        }
    }
}
