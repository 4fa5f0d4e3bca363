/*
 * Defines two options, Create (0) and Modify (1), numbered implicitly from zero.
 */
namespace ZALRIREN.Framework.Components
{
    public enum QuoteBusinessType
    {
        Create,
        Modify,
    }
}
