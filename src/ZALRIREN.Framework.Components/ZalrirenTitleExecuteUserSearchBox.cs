/*
 * Preset search box titled with the own-side trader label that searches through an
 * ExecuteUserSourceProvider.
 */
using ZALRIREN.Framework.BaseControls;


namespace ZALRIREN.Framework.Components
{


	public class ZalrirenTitleExecuteUserSearchBox : ZalrirenTitleSearchBox
	{
		public ZalrirenTitleExecuteUserSearchBox()
		{
			SetCurrentValue(TitlePartProperty,"本方交易员");
			SourceProvider = new ExecuteUserSourceProvider();
		}
	}
}
