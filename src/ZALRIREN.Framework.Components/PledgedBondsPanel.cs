/*
 * A templated panel whose view model is its DataContext: InitDataContext builds a
 * PledgedBondsViewModel from the data center, the logger and an optional order parameter, passing
 * in the panel itself.
 */
using ZALRIREN.Framework.Configuration.Management;
using ZALRIREN.Framework.DataCenter;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class PledgedBondsPanel : UserControl
    {
        private PledgedBondsViewModel PledgedBondsViewModel
        {
            get
            {
                // DataContext is inherited in WPF, so before InitDataContext this can see a
                // parent's value; as gives null when that value is not a PledgedBondsViewModel.
                return DataContext as PledgedBondsViewModel;
            }

            set
            {
                DataContext = value;
            }
        }

        static PledgedBondsPanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PledgedBondsPanel), new FrameworkPropertyMetadata(typeof(PledgedBondsPanel)));
        }

        public PledgedBondsPanel()
        {
        }

        public void InitDataContext(IDataCenterContext dataCenterContext, Alnonex.Framework.Api.ILoggerContext loggerContext, CompPledgeBondsParameter para = null)
        {
            PledgedBondsViewModel = new PledgedBondsViewModel(this, dataCenterContext, loggerContext, para);
        }

    }

}
