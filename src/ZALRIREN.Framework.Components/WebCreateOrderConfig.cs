using ZALRIREN.Framework.Configuration.Management;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
	/// <summary>
	/// web创建交易窗口,默认值绑定
	/// </summary>
	public class WebCreateOrderConfig: BondOrder,IConfig
	{
	}
}
