/*
 * Seeds a bond position list for a searchable view with six fixed BondPosition entries and exposes
 * them as BondPositions. A change notification is raised only when a different collection instance
 * is assigned. The FCQueryViewModel query hooks get constant answers and empty handlers, so the
 * list stays as seeded unless BondPositions is assigned.
 */
using System.Collections.ObjectModel;
using DevExpress.Mvvm;
using DevExpress.Xpf.Editors;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Utility;
using System.Collections.Generic;

namespace ZALRIREN.Framework.Components
{
    public class CompBondPositionWithSearchBarViewModel : FCQueryViewModel
    {
        private ObservableCollection<BondPosition> _queryBondPositions;
        public ObservableCollection<BondPosition> BondPositions
        {
            get => _queryBondPositions;
            set
            {
                if (_queryBondPositions != value)
                {
                    _queryBondPositions = value;
                    OnPropertyChanged(nameof(BondPositions));
                }
            }
        }

       
        public CompBondPositionWithSearchBarViewModel(ILoggerContext loggerContext) : base(loggerContext)
        {
            // Each SecurityCode here carries its market after the dot rather than in a separate
            // field, and posQuantity is the only numeric value set.
            List<BondPosition> l = new List<BondPosition>()
            {
                new BondPosition() { SecurityCode = "173870.IB", SecurityName = "21四川47",posQuantity = 65650},
                new BondPosition() { SecurityCode = "1905041.IB", SecurityName = "19山东债09",posQuantity = 5650 },
                new BondPosition() { SecurityCode = "1905041.IB", SecurityName = "19山东债09",posQuantity = 5650 },
                new BondPosition() { SecurityCode = "130209.IB", SecurityName = "21云南债21",posQuantity = 3650 },
                new BondPosition() { SecurityCode = "2105804.IB", SecurityName = "22浙江债34" ,posQuantity = 550},
                new BondPosition() { SecurityCode = "2271332.IB", SecurityName = "13国开09",posQuantity = 6050 },
            };

            BondPositions = l.ToObservableCollection();
        }


        /// <summary>
        /// Same constant answers as the bond order list view model: the normal query is flagged
        /// true and the advanced one false, the query is always allowed, and the query and reset
        /// handlers do nothing.
        /// </summary>
        protected override bool IsNormalEmptyQuery => true;

        protected override bool IsAdvancedEmptyQuery => false;

        protected override bool canQueryExecute()
        {
            return true;
        }

        protected override void OnQueryCommand()
        {
        }

        protected override void OnResetQueryInfoCommand()
        {
        }
    }
}
