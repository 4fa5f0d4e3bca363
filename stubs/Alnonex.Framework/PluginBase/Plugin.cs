// Stand-in for the Alnonex platform's plug-in base class (Alnonex.Framework.PluginBase): the host
// creates each plug-in through it and takes the view that the plug-in provides.
using System;
using System.Windows.Controls;

namespace Alnonex.Framework.PluginBase
{
    /// <summary>
    /// A plug-in of the host: the host creates it once, then shows the view it provides.
    /// </summary>
    public abstract class Plugin
    {
        /// <summary>
        /// Called by the host once the plug-in is constructed; an exception from OnCreated stops
        /// the plug-in from being created and reaches the host.
        /// </summary>
        public void Create()
        {
            OnCreated(this, EventArgs.Empty);
        }

        /// <summary>
        /// The view the host shows for this plug-in.
        /// </summary>
        public Control GetView()
        {
            return ProvideView();
        }

        protected abstract Control ProvideView();

        protected virtual void OnCreated(object sender, EventArgs args)
        {
        }
    }
}
