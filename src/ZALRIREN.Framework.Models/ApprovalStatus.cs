/*
 * Integer codes for approval state: pending, approved and refused, numbered 1 to 3.
 */
namespace ZALRIREN.Framework.Models
{
    public struct ApprovalStatus
    {
        public const int Approvaling = 1; //审核中，审核未批准
        public const int Approvaled = 2; //审核已批准

        public const int ApprovalRefused = 3; //审核被拒绝
    }
}
