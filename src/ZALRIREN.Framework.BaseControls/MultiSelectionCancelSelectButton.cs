/*
 * Button that removes its own data item, taken from its DataContext, from the surrounding
 * multi-selection when clicked. The selection source is the nearest IMultiSelectionSource
 * ancestor, or else the one supplied by the nearest IMultiSelectionSourceProvider ancestor. If
 * neither yields a source, the click throws.
 */
using ZALRIREN.Framework.BaseControls.Media;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// 取消选择一个选项。继承自<see cref="ZalrirenIconButton"/>。
    /// </summary>
    public class MultiSelectionCancelSelectButton : ZalrirenIconButton
    {
        public MultiSelectionCancelSelectButton()
        {
            Focusable = false;
        }

        protected override void OnClick()
        {
            var item = DataContext;
            
            var source = VisualUtil.FindVisualParent<IMultiSelectionSource>(this);
            if (source == null)
            {
                var responder = VisualUtil.FindVisualParent<IMultiSelectionSourceProvider>(this);
                source = responder?.GetMultiSelectionSource();
                if (source == null)
                {
                    throw new System.Exception("Can not find the parent IMultiSelectionSource for MultiSelectionCancelSelectButton");
                }
            }
                
            source.UnselectItem(item);
        }
    }
}
