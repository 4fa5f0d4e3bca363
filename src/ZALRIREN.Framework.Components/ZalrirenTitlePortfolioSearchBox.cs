/*
 * Preset search box titled with the portfolio label that searches through a
 * PortfolioSearchSourceProvider.
 */
using ZALRIREN.Framework.BaseControls;


namespace ZALRIREN.Framework.Components
{


	public class ZalrirenTitlePortfolioSearchBox : ZalrirenTitleSearchBox
	{
		public ZalrirenTitlePortfolioSearchBox()
		{
			SetCurrentValue(TitlePartProperty,"组合");
			SourceProvider = new PortfolioSearchSourceProvider();
		}
	}
}
