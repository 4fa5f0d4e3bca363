/*
 * Abstract, empty subclass of ErrorModelBase that adds no members of its own.
 */
namespace ZALRIREN.Framework.Models
{
    public abstract class ErrorViewModelBase : ErrorModelBase
    {
       
    }
}
