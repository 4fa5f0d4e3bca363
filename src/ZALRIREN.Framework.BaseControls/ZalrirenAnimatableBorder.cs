using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// Border of a dialog's template that the dialog's BlinkStoryboard animates.
    /// </summary>
    public class ZalrirenAnimatableBorder : Border
    {
    }
}
