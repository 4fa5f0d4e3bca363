using ZALRIREN.Framework.Configuration.Management;
using ZALRIREN.Framework.Models;
using System.Collections.Generic;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 锁券保存配置(内部配置不在web端展示)
    /// </summary>
    public class SortBondsConfig : List<PledgeBond>, IConfig
    {

    }
}
