namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 质押库组合切换事件处理
    /// </summary>
    public delegate void SelectedCombChangedEventHandler(object sender, SelectedCombChangedEventArgs e);
}
