/*
 * Bindable pair of a Mark flag and an entity. Each setter stores the value and then raises a
 * change notice naming its property, even when the value is unchanged.
 */
namespace ZALRIREN.Framework.Models.CommonModel
{
    public class TupleComposite : ModelBase
    {
        private bool _mark;

        public bool Mark
        {
            get { return _mark; }
            set
            {
                _mark = value;
                OnPropertyChanged("Mark");
            }
        }
    }

    public class TupleComposite<TEntity> : TupleComposite
    {
        private TEntity _entity;

        public TEntity Entity
        {
            get { return _entity; }
            set
            {
                _entity = value;
                OnPropertyChanged("Entity");
            }
        }

        public override string ToString()
        {
            // A null entity shows as an empty string.
            if (Entity != null)
            {
                return Entity.ToString();
            }
            return "";
        }
    }
}
