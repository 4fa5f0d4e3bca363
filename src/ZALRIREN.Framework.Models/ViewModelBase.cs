/*
 * Abstract, empty subclass of ModelBase that adds no members of its own.
 */
namespace ZALRIREN.Framework.Models
{
    public abstract class ViewModelBase : ModelBase
    {
    }
}
