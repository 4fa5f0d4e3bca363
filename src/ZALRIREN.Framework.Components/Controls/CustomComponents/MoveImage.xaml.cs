/*
 * Borderless-style drag window that shows a component glyph; on left-button release it closes and
 * asks its tool box to create the component. AddImage must be called before the release, because
 * the handler uses the tool box it stores.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
namespace ZALRIREN.Framework.Components.Controls.CustomComponents
{
    /// <summary>
    /// MoveImage.xaml 的交互逻辑
    /// </summary>
    public partial class MoveImage : Window
    {
        private ComponentsToolBox _componentsPanel;
        public MoveImage()
        {
            InitializeComponent();
            MouseLeftButtonUp += Image_MouseLeftButtonUp;
        }

        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Close();
            _componentsPanel.InitCompoents();
        }

        public void AddImage(TextBlock image, ComponentsToolBox componentsPanel)
        {
            _componentsPanel = componentsPanel;
            ImageContainer.Children.Add(image);
        }
    }
}
