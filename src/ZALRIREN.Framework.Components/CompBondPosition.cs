/*
 * A templated control whose data comes from a view model made on demand. InitViewModel builds it,
 * makes it the DataContext and loads the portfolio's positions, and OnCombiUnitChanged reloads
 * them later.
 */
using System.Windows;
using System.Windows.Controls;
using Alnonex.Framework.Api;
using ZALRIREN.Framework.DataCenter;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 持仓信息：DataContext 的 BondPositions；InitViewModel 后为所选组合的现券持仓
    /// </summary>
    public class CompBondPosition : Control
    {
        private CompBondPositionViewModel _viewModel;

        static CompBondPosition()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompBondPosition), new FrameworkPropertyMetadata(typeof(CompBondPosition)));
        }

        public void InitViewModel(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, int? portfolioId)
        {
            _viewModel = new CompBondPositionViewModel(dataCenterContext, loggerContext);
            DataContext = _viewModel;
            _viewModel.QueryPositions(portfolioId);
        }

        /// <summary>
        /// 组合变化时刷新持仓
        /// </summary>
        public void OnCombiUnitChanged(int? portfolioId)
        {
            // Does nothing until InitViewModel has run, since the view model is null before that.
            _viewModel?.QueryPositions(portfolioId);
        }
    }
}
