/*
 * A plain class holding one settable string, Spgzt, which the constructor sets to a fixed value;
 * it raises no change notifications and has no other members.
 */
using ZALRIREN.Framework.DataCenter;
using Alnonex.Framework.Api;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Utility;
using LiveCharts;
using LiveCharts.Wpf;
using DevExpress.Mvvm;
using ZALRIREN.Framework.Models;
using DevExpress.Mvvm.Native;
namespace ZALRIREN.Framework.Components
{
    public class CompBacklogInfoViewModel
    {
        public CompBacklogInfoViewModel()
        {
            Spgzt = "030020001";
        }

        public string Spgzt { get; set; }

    }
}
