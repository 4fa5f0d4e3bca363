/*
 * Holds the fixed-format view and the data center context, and hooks a handler onto the
 * OnChoosePortfolio event of the view's CompCreateOrder. The hook-up happens only when
 * CompCreateOrder exposes an ICompCreateOrderOutFunction.
 */
using System.Windows;
using System.Windows.Controls;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility.Extensions;

namespace ZALRIREN.Framework.Components
{
    class PledgeRepoFixedFormatViewModel: FCViewModelBase
    {
        private PledgeRepoFixedFormatView _view;

        private IDataCenterContext _dataCenterContext;


        public PledgeRepoFixedFormatViewModel(PledgeRepoFixedFormatView view, IDataCenterContext dataCenterContext,ILoggerContext loggerContext):base(loggerContext)
        {
            this._view = view;
            this._dataCenterContext = dataCenterContext;
        }
        public void InitBondBaseInfoViewData()
        {
            if (_view.CompCreateOrder.ICompCreateOrderOutFunction != null)
            {
                // Removing the handler before adding it keeps a single subscription when
                // InitBondBaseInfoViewData is called more than once.
                _view.CompCreateOrder.ICompCreateOrderOutFunction.OnChoosePortfolio -= OnChooseElementsPortfolio;
                _view.CompCreateOrder.ICompCreateOrderOutFunction.OnChoosePortfolio += OnChooseElementsPortfolio;
            }
        }
        private void OnChooseElementsPortfolio(int? portfolioId)
        {

        }
    }
}
