/*
 * Preset search box titled with the local-currency trader label that searches through an
 * OwnerTraderSourceProvider.
 */
using ZALRIREN.Framework.BaseControls;


namespace ZALRIREN.Framework.Components
{


	public class ZalrirenTitleOwnerTraderSearchBox : ZalrirenTitleSearchBox
	{
		public ZalrirenTitleOwnerTraderSearchBox()
		{
			SetCurrentValue(TitlePartProperty,"本币交易员");
			SourceProvider = new OwnerTraderSourceProvider();
		}
	}
}
