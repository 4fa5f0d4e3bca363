/*
 * Builds a LayoutSettingWnd by adding a control as its right panel and then a view model. The
 * overloads fill in defaults one step at a time. Build creates a LayoutService as the service. The
 * two-argument BuildWith supplies a new LayoutTreeControl. The three-argument overload wraps the
 * service in a LayoutFieldViewModel. The last overload takes a ready view model instead.
 */
using Alnonex.Framework.Api;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 表格布局配置窗口初始化
    /// </summary>
    public class LSWndBuilder
    {
        public LayoutSettingWnd Build(ILoggerContext loggerContext)
        {
            var service = new LayoutService(loggerContext);
            return BuildWith(loggerContext, new LayoutTreeControl(), service);
        }

        public LayoutSettingWnd BuildWith(ILoggerContext loggerContext, IPortfolioService service)
        {
            return BuildWith(loggerContext, new LayoutTreeControl(), service);
        }

        public LayoutSettingWnd BuildWith(ILoggerContext loggerContext, UserControl control, IPortfolioService service)
        {
            return new LayoutSettingWnd().AppendRightPanel(control)
                .AppendViewModel(new LayoutFieldViewModel(loggerContext, service));
        }

        public LayoutSettingWnd BuildWith(UserControl control, LayoutSettingViewModel vm)
        {
            return new LayoutSettingWnd().AppendRightPanel(control).AppendViewModel(vm);
        }
    }
}
