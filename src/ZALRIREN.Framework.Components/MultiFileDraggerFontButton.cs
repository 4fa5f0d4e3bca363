/*
 * Button subclass with no members, set apart from Button only by its type.
 */
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class MultiFileDraggerFontButton : Button
    {
    }
}
