/*
 * Adapts the commons-logging Log interface onto a log4net ILog that is looked up by name. Each
 * level method forwards to the matching log4net call. The overloads that take an exception first
 * flatten the message and the exception into one string, so log4net receives only text and no
 * exception object. That string comes from combineMessageAndThrowable, which calls
 * appendThrowableAndCauses; that method walks the cause chain and formats each link with
 * appendThrowableInfo and appendStackTrace. ILog has no trace level, so the trace paths cast it to
 * ILoggerWrapper and use the underlying ILogger with Level.Trace.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;

#pragma warning disable 1591

namespace de.cyteren.logging
{
    [Implements(new string[]{ "org.apache.commons.logging.Log" })]
    public class Log4NLogger : global::java.lang.Object, global::org.apache.commons.logging.Log
    {
        // When exception is null, the result is the message text alone. Otherwise a newline and
        // the full exception report follow. For message "x" and an exception with one cause, the
        // result is "x", a newline, the outer exception's header line and frames, then "Caused by:
        // " and the same kind of block for the cause.
        [LineNumberTable(new byte[]{ 160, 69, 102, 104, 134, 108, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
        private static global::System.String combineMessageAndThrowable(global::System.Object obj, global::System.Exception exception)
        {
            global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
            stringBuilder.append(obj);
            if (exception != null)
            {
                stringBuilder.append("\n");
                appendThrowableAndCauses(stringBuilder, exception);
            }
            return stringBuilder.toString();
        }

        // Trace goes through the wrapped ILogger because ILog offers no Trace method. The message
        // is already combined with the exception text, so the final exception argument passed to
        // Log is null.
        [LineNumberTable(new byte[]{ 110, 108, 158 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void trace(global::System.Object obj, global::System.Exception exception)
        {
            global::log4net.Core.ILogger logger = ((global::log4net.Core.ILoggerWrapper)log).Logger;
            logger.Log(global::java.lang.Object.instancehelper_getClass(logger).GetType(), global::log4net.Core.Level.Trace, Log4NLogger.combineMessageAndThrowable(obj, exception), null);
        }

        // Writes the outer exception first, then each cause in turn, following getCause until it
        // returns null. Every cause block after the first gets the "Caused by: " prefix.
        [LineNumberTable(new byte[]{ 160, 81, 103, 104, 134, 108, 103, 138 }), MethodImpl(MethodImplOptions.NoInlining)]
        private static void appendThrowableAndCauses(global::java.lang.StringBuilder stringBuilder, global::System.Exception exception)
        {
            Log4NLogger.appendThrowableInfo(stringBuilder, exception);
            for (global::System.Exception cause = global::java.lang.Throwable.instancehelper_getCause(exception); cause != null; cause = global::java.lang.Throwable.instancehelper_getCause(cause))
            {
                stringBuilder.append("Caused by: ");
                Log4NLogger.appendThrowableInfo(stringBuilder, cause);
            }
        }

        // Produces one header line of the form "ClassName: message", then the stack frames.
        // Because of this, every exception in the chain is formatted the same way.
        [LineNumberTable(new byte[]{ 160, 93, 114, 108, 109, 108, 103 }), MethodImpl(MethodImplOptions.NoInlining)]
        private static void appendThrowableInfo(global::java.lang.StringBuilder stringBuilder, global::System.Exception exception)
        {
            stringBuilder.append(global::java.lang.Object.instancehelper_getClass(exception).getName());
            stringBuilder.append(": ");
            stringBuilder.append(global::java.lang.Throwable.instancehelper_getMessage(exception));
            stringBuilder.append("\n");
            Log4NLogger.appendStackTrace(stringBuilder, exception);
        }

        // Emits one tab-indented "at" line per frame, in the order getStackTrace returns them. An
        // empty trace adds nothing, which leaves only the header line for that exception.
        [LineNumberTable(new byte[]{ 160, 102, 151, 108, 104, 236, 60, 230, 70 }), MethodImpl(MethodImplOptions.NoInlining)]
        private static void appendStackTrace(global::java.lang.StringBuilder stringBuilder, global::System.Exception exception)
        {
            global::java.lang.StackTraceElement[] stackTrace = global::java.lang.Throwable.instancehelper_getStackTrace(exception);
            foreach (global::java.lang.StackTraceElement stackTraceElement in stackTrace)
            {
                stringBuilder.append("\tat ");
                stringBuilder.append(stackTraceElement);
                stringBuilder.append("\n");
            }
        }

        // The logger is looked up by name, so instances created with the same name write to the
        // same log4net logger and its configured appenders.
        [LineNumberTable(new byte[]{ 159, 172, 104, 108 }), MethodImpl(MethodImplOptions.NoInlining)]
        public Log4NLogger(global::System.String name)
        {
            this.log = global::log4net.LogManager.GetLogger(name);
        }

        [LineNumberTable(new byte[]{ 159, 181, 108 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void debug(global::System.Object obj)
        {
            // The single-argument level methods pass the object through unchanged and leave its
            // rendering to log4net.
            this.log.Debug(obj);
        }

        [LineNumberTable(new byte[]{ 159, 189, 114 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void debug(global::System.Object obj, global::System.Exception exception)
        {
            // The combined string is built before log4net checks the level. The exception report
            // is therefore formatted even when Debug is disabled, so callers that care about cost
            // can guard with isDebugEnabled.
            this.log.Debug(Log4NLogger.combineMessageAndThrowable(obj, exception));
        }

        [LineNumberTable(new byte[]{ 5, 108 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void error(global::System.Object obj)
        {
            this.log.Error(obj);
        }

        [LineNumberTable(new byte[]{ 13, 114 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void error(global::System.Object obj, global::System.Exception exception)
        {
            this.log.Error(Log4NLogger.combineMessageAndThrowable(obj, exception));
        }

        [LineNumberTable(new byte[]{ 21, 108 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void fatal(global::System.Object obj)
        {
            this.log.Fatal(obj);
        }

        [LineNumberTable(new byte[]{ 29, 114 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void fatal(global::System.Object obj, global::System.Exception exception)
        {
            this.log.Fatal(Log4NLogger.combineMessageAndThrowable(obj, exception));
        }

        [LineNumberTable(new byte[]{ 37, 108 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void info(global::System.Object obj)
        {
            this.log.Info(obj);
        }

        [LineNumberTable(new byte[]{ 45, 114 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void info(global::System.Object obj, global::System.Exception exception)
        {
            this.log.Info(Log4NLogger.combineMessageAndThrowable(obj, exception));
        }

        // The enabled checks read the matching ILog properties directly. Callers can use them to
        // skip building a message for a disabled level.
        [LineNumberTable(103), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool isDebugEnabled()
        {
            return this.log.IsDebugEnabled;
        }

        [LineNumberTable(111), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool isErrorEnabled()
        {
            return this.log.IsErrorEnabled;
        }

        [LineNumberTable(119), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool isFatalEnabled()
        {
            return this.log.IsFatalEnabled;
        }

        [LineNumberTable(127), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool isInfoEnabled()
        {
            return this.log.IsInfoEnabled;
        }

        [LineNumberTable(new byte[]{ 85, 108 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool isTraceEnabled()
        {
            // ILog has no trace property, so this check asks the wrapped ILogger whether
            // Level.Trace is enabled. That is the same logger and level that trace writes to.
            return ((global::log4net.Core.ILoggerWrapper)log).Logger.IsEnabledFor(global::log4net.Core.Level.Trace);
        }

        [LineNumberTable(144), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool isWarnEnabled()
        {
            return this.log.IsWarnEnabled;
        }

        [LineNumberTable(new byte[]{ 102, 104 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void trace(global::System.Object obj)
        {
            // Delegates with a null exception, so combineMessageAndThrowable adds no newline. The
            // logged text is just the message.
            this.trace(obj, null);
        }

        [LineNumberTable(new byte[]{ 120, 108 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void warn(global::System.Object obj)
        {
            this.log.Warn(obj);
        }

        [LineNumberTable(new byte[]{ 160, 64, 114 }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void warn(global::System.Object obj, global::System.Exception exception)
        {
            // Like the other two-argument overloads, this sends one combined string with the
            // exception text at the Warn level.
            this.log.Warn(Log4NLogger.combineMessageAndThrowable(obj, exception));
        }

        // Assigned once in the constructor and read by every level method and enabled check; the
        // trace paths reach its inner ILogger through a cast.
        [Modifiers(Modifiers.Final | Modifiers.Private)]
        private global::log4net.ILog log;
    }
}
