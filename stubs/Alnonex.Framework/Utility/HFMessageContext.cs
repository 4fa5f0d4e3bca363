// Stand-in for the Alnonex platform's messenger (Alnonex.Framework.Utility).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alnonex.Framework.Utility
{
    /// <summary>
    /// Delivers messages by token: a message goes to every recipient registered under the same
    /// token for the same message type.
    /// </summary>
    public class HFMessageContext
    {
        private readonly List<Registration> _registrations = new List<Registration>();

        /// <summary>
        /// Registers the action for messages of type T sent with token. Registrations are kept for
        /// the life of the process, whatever recipient and keepTargetAlive say.
        /// </summary>
        public void Register<T>(object recipient, string token, Action<T> action, bool keepTargetAlive = false)
        {
            lock (_registrations)
            {
                _registrations.Add(new Registration { Token = token, MessageType = typeof(T), Action = action });
            }
        }

        /// <summary>
        /// Calls, on the sending thread, every action registered for token and type T.
        /// </summary>
        public void Send<T>(T message, string token)
        {
            List<Registration> targets;
            lock (_registrations)
            {
                targets = _registrations.Where(x => x.Token == token && x.MessageType == typeof(T)).ToList();
            }
            foreach (var item in targets)
            {
                ((Action<T>)item.Action)(message);
            }
        }

        private class Registration
        {
            public string Token;
            public Type MessageType;
            public Delegate Action;
        }
    }
}
