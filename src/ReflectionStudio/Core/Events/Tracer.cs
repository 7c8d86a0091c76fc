/*
 * Writes an error to the trace listeners as the message, a line break and then the exception's
 * text.
 */
using System;
using System.Diagnostics;

namespace ReflectionStudio.Core.Events
{
    /// <summary>
    /// Records errors through System.Diagnostics.Trace
    /// </summary>
    public static class Tracer
    {
        public static void Error(string message, Exception ex)
        {
            Trace.TraceError("{0}{1}{2}", message, Environment.NewLine, ex);
        }
    }
}
