// Stand-in for commons-logging's org.apache.commons.logging.Log interface, with the members that
// de.cyteren.logging.Log4NLogger implements. A Java Throwable is a System.Exception here.

namespace org.apache.commons.logging
{
    public interface Log
    {
        void debug(object obj);
        void debug(object obj, global::System.Exception exception);
        void error(object obj);
        void error(object obj, global::System.Exception exception);
        void fatal(object obj);
        void fatal(object obj, global::System.Exception exception);
        void info(object obj);
        void info(object obj, global::System.Exception exception);
        void trace(object obj);
        void trace(object obj, global::System.Exception exception);
        void warn(object obj);
        void warn(object obj, global::System.Exception exception);
        bool isDebugEnabled();
        bool isErrorEnabled();
        bool isFatalEnabled();
        bool isInfoEnabled();
        bool isTraceEnabled();
        bool isWarnEnabled();
    }
}
