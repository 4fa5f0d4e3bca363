/*
 * A bond summary plus an error flag and message, shown in the import confirmation list.
 */
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    public class PledgedBondsConfirmModel : BondSummary
    {
        public bool hasError { get; set; }

        public string ErrorMessage { get; set; } = string.Empty;
      
    }
}
