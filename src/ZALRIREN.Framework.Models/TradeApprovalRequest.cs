/*
 * Declares a trade approval request model on ModelBase, with no members.
 */
namespace ZALRIREN.Framework.Models
{
   public class TradeApprovalRequest:ModelBase
    {
    }
}
