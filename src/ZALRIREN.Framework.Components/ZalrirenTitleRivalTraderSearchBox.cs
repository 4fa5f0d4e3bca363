/*
 * Counterparty trader search box with a clear button. Its RivalTraderSourceProvider receives this
 * control and reads CtpyNo from it through ICtpyNoProvider.
 */
using ZALRIREN.Framework.BaseControls;
using System.Windows;

namespace ZALRIREN.Framework.Components
{


	public class ZalrirenTitleRivalTraderSearchBox : ZalrirenTitleSearchBox, ICtpyNoProvider
	{
		public static readonly DependencyProperty CtpyNoProperty = DependencyProperty.Register("CtpyNo", typeof(string), typeof(ZalrirenTitleRivalTraderSearchBox), new PropertyMetadata(null));

		public string CtpyNo
		{
			get => (string)GetValue(CtpyNoProperty);
			set => SetValue(CtpyNoProperty, value);
		}

		public ZalrirenTitleRivalTraderSearchBox()
		{
			SetCurrentValue(TitlePartProperty,"对手方交易员");
            SetCurrentValue(IsClearButtonEnabledProperty, true);
            var sourceProvider = new RivalTraderSourceProvider(this);
            SourceProvider = sourceProvider;
		}

        /// <summary>
        /// Explicit interface implementation, so the method is reachable only through
        /// ICtpyNoProvider. Dispatcher.Invoke reads CtpyNo on the UI thread and blocks the calling
        /// thread until that read completes.
        /// </summary>
        string ICtpyNoProvider.GetCtpyNo()
        {
            string targetCtpyNo = null;
            Dispatcher.Invoke(() =>
            {
                targetCtpyNo = CtpyNo;
            });
            return targetCtpyNo;
        }
    }
}
