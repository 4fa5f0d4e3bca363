/*
 * An immutable pair of a pledge repo order and a bond-editing flag, passed to
 * PledgedBondsViewModel through PledgedBondsPanel.
 */
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    public class CompPledgeBondsParameter
    {
        public CompPledgeBondsParameter(PledgeRepoOrder order, bool isPledgeBondsEnable)
        {
            Order = order;
            IsPledgeBondsEnable = isPledgeBondsEnable;
        }

        public PledgeRepoOrder Order { get; private set; }

        public bool IsPledgeBondsEnable { get; private set; }
    }
}
