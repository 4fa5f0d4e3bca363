/*
 * Declares a lookless WPF control whose static constructor sets DefaultStyleKey to its own type,
 * so its whole appearance comes from a style keyed on this type.
 */
using System.Windows;
using System.Windows.Controls;
using ZALRIREN.Framework.DataCenter;
using Alnonex.Framework.Api;
using Alnonex.Framework.Communication;

namespace ZALRIREN.Framework.Components
{
    public class CompCreateTripartiteAgreeRepo : Control
    {
        static CompCreateTripartiteAgreeRepo()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompCreateTripartiteAgreeRepo), new FrameworkPropertyMetadata(typeof(CompCreateTripartiteAgreeRepo)));
        }
    }
}
