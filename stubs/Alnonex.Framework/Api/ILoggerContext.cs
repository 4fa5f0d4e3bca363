// Stand-in for the Alnonex platform's logging context (Alnonex.Framework.Api), handed in by the host.
using System;
using Alnonex.Framework.Utility;

namespace Alnonex.Framework.Api
{
    /// <summary>
    /// The loggers the host gives each plug-in and component.
    /// </summary>
    public interface ILoggerContext
    {
        ILogger Logger { get; }

        ILogger DefaultLogger { get; }
    }

    /// <summary>
    /// One log of the host.
    /// </summary>
    public interface ILogger
    {
        void Debug(object message);

        void Error(object message);

        void Error(object message, Exception exception);
    }

    /// <summary>
    /// The host's logging context: both logs write to the platform's trace log.
    /// </summary>
    public class LoggerContext : ILoggerContext
    {
        public ILogger Logger => LoggerHelper.Logger;

        public ILogger DefaultLogger => LoggerHelper.Logger;
    }
}
