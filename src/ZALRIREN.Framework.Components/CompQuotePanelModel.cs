/*
 * Holds one quote row for the panel: a name, then paired repo and reverse repo values for amount,
 * dealable amount and rate. Each setter stores the value and calls OnPropertyChanged, inherited
 * from ModelBase, with the property's name only when the new value differs from the stored one.
 * Bound views therefore update once per real change, and assigning an equal value raises no
 * notification.
 */
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    public class CompQuotePanelModel : ModelBase
    {
        private string _stockName;

        public string StockName
        {
            get { return _stockName; }
            set
            {
                // Strings compare by value here, so assigning the same text again, or null over
                // null, raises nothing.
                if (_stockName != value)
                {
                    _stockName = value;
                    OnPropertyChanged("StockName");
                }
            }
        }

        private decimal _repoAmount;
        public decimal RepoAmount
        {
            get { return _repoAmount; }
            set
            {
                // Decimal equality ignores scale, so changing 70.00m to 70.0m counts as no change
                // and raises no notification.
                if (_repoAmount != value)
                {
                    _repoAmount = value;
                    OnPropertyChanged("RepoAmount");
                }
            }
        }

        private decimal _reverseRepoAmount;
        public decimal ReverseRepoAmount
        {
            get { return _reverseRepoAmount; }
            set
            {
                if (_reverseRepoAmount != value)
                {
                    _reverseRepoAmount = value;
                    OnPropertyChanged("ReverseRepoAmount");
                }
            }
        }

        /// <summary>
        /// Nullable so a row can leave the dealable amount unset; the lifted != treats null and 0
        /// as different, so going from null to 0 still notifies.
        /// </summary>
        private decimal? _repoCanDealAmount;
        public decimal? RepoCanDealAmount
        {
            get { return _repoCanDealAmount; }
            set
            {
                if (_repoCanDealAmount != value)
                {
                    _repoCanDealAmount = value;
                    OnPropertyChanged("RepoCanDealAmount");
                }
            }
        }

        private decimal? _reverseRepoCanDealAmount;
        public decimal? ReverseRepoCanDealAmount
        {
            get { return _reverseRepoCanDealAmount; }
            set
            {
                if (_reverseRepoCanDealAmount != value)
                {
                    _reverseRepoCanDealAmount = value;
                    OnPropertyChanged("ReverseRepoCanDealAmount");
                }
            }
        }

        private decimal _repoRate;
        public decimal RepoRate
        {
            get { return _repoRate; }
            set
            {
                if (_repoRate != value)
                {
                    _repoRate = value;
                    OnPropertyChanged("RepoRate");
                }
            }
        }

        private decimal _reverseRepoRate;
        public decimal ReverseRepoRate
        {
            get { return _reverseRepoRate; }
            set
            {
                if (_reverseRepoRate != value)
                {
                    _reverseRepoRate = value;
                    OnPropertyChanged("ReverseRepoRate");
                }
            }
        }
    }
}
