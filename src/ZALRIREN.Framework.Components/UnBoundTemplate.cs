using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 非绑定列模板: a computed column of a detail table (see <see cref="IDetailData" />).
    /// </summary>
    public class UnBoundTemplate : ModelBase
    {
        /// <summary>
        /// Both values are null until assigned.
        /// </summary>
        private string _unBoundName;
        private string _unBoundExpression;

        public string UnBoundName
        {
            get { return _unBoundName; }
            set
            {
                _unBoundName = value;
                OnPropertyChanged("UnBoundName");
            }
        }

        /// <summary>
        /// 公式 that computes the column from the others.
        /// </summary>
        public string UnBoundExpression
        {
            get { return _unBoundExpression; }
            // The expression text is stored as given. Like the name, every set raises
            // PropertyChanged even if the value is unchanged.
            set
            {
                _unBoundExpression = value;
                OnPropertyChanged("UnBoundExpression");
            }
        }
    }
}
