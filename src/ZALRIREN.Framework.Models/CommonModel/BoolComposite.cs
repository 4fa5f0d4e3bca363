/*
 * Empty generic subclass of TupleComposite that pairs an entity with a Mark flag.
 */
namespace ZALRIREN.Framework.Models.CommonModel
{
    public class BoolComposite<T> : TupleComposite<T>
    {
    } 
}
