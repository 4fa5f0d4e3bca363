// Stand-in for the Alnonex platform's global logger (Alnonex.Framework.Utility), on System.Diagnostics.Trace.
using System;
using System.Diagnostics;
using Alnonex.Framework.Api;

namespace Alnonex.Framework.Utility
{
    public static class LoggerHelper
    {
        /// <summary>
        /// The process-wide log, written to the trace listeners.
        /// </summary>
        public static ILogger Logger { get; } = new TraceLogger();

        private class TraceLogger : ILogger
        {
            public void Debug(object message)
            {
                Trace.WriteLine(message, "DEBUG");
            }

            public void Error(object message)
            {
                Trace.WriteLine(message, "ERROR");
            }

            public void Error(object message, Exception exception)
            {
                Trace.WriteLine(message + Environment.NewLine + exception, "ERROR");
            }
        }
    }
}
