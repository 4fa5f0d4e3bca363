/*
 * Preset search box titled with the counterparty label that always searches external
 * counterparties through an OutTradeRivalSourceProvider.
 */
using ZALRIREN.Framework.BaseControls;


namespace ZALRIREN.Framework.Components
{


	public class ZalrirenTitleTradeRivalOutSearchBox : ZalrirenTitleSearchBox
	{
		public ZalrirenTitleTradeRivalOutSearchBox()
		{
			SetCurrentValue(TitlePartProperty,"交易对手");
			SourceProvider = new OutTradeRivalSourceProvider();
		}
	}
}
