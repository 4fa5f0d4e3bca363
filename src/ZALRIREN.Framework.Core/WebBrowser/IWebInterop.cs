namespace ZALRIREN.Framework.WebBrowser
{
    /// <summary>
    /// An object whose methods a web page calls from script, published under Name.
    /// </summary>
    public interface IWebInterop
    {
        /// <summary>
        /// Script finds the object by this name, so changing it breaks the page's calls.
        /// </summary>
        string Name { get; }
    }

    /// <summary>
    /// Registry of the web interop objects, held by the components context.
    /// </summary>
    public interface IWebInteropRegister
    {
    }
}
