using System;
using System.Windows.Controls;
using Alnonex.AvalonDock.Layout;

namespace ZALRIREN.Framework.Components.Controls.CustomComponents
{
    /// <summary>
    /// 自定义组件基类: the toolbox creates a component from its class name with the anchorable that
    /// will host it and the docking manager's message token, and floats it in that anchorable.
    /// </summary>
    public abstract class CustomComponentBase : UserControl
    {
        /// <summary>
        /// The base constructor runs before a derived constructor body, so MsgToken is already set
        /// there.
        /// </summary>
        protected CustomComponentBase(LayoutAnchorable anchorable, string msgToken)
        {
            MsgToken = msgToken;
        }

        /// <summary>
        /// The component's ID in the toolbox's library.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// The token the component sends and listens under on the message bus.
        /// </summary>
        public string MsgToken { get; set; }

        /// <summary>
        /// False when the component is not to be shown; the toolbox then drops it.
        /// </summary>
        public bool IsShow { get; protected set; } = true;

        /// <summary>
        /// Both scroll-bar flags start true, and only the component's own class or a subclass can
        /// change them through the protected setters.
        /// </summary>
        public bool IsHorizontalScrollBarVisibility { get; protected set; } = true;

        public bool IsVerticalScrollBarVisibility { get; protected set; } = true;

        /// <summary>
        /// Set once the component's pane has closed.
        /// </summary>
        public bool Disposed { get; set; }

        /// <summary>
        /// Stops the component's work; runs as its pane closes and again once it has closed.
        /// </summary>
        public abstract void AbortWork(object sender, EventArgs e);
    }
}
