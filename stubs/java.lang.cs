// Stand-in for IKVM's runtime classes of java.lang, which map Java's types onto .NET's: a Java
// Throwable is a System.Exception, and java.lang.Object's instance methods are static helpers
// that take any .NET object.

namespace java.lang
{
    public class Object
    {
        public static Class instancehelper_getClass(object obj)
        {
            return new Class(obj.GetType());
        }
    }

    public sealed class Class
    {
        private readonly global::System.Type type;

        internal Class(global::System.Type type)
        {
            this.type = type;
        }

        // The type's full .NET name, e.g. "System.IO.IOException".
        public string getName()
        {
            return type.FullName;
        }
    }

    // Appends like Java's StringBuilder: null appears as "null", any other object as its string form.
    public sealed class StringBuilder
    {
        private readonly global::System.Text.StringBuilder text = new global::System.Text.StringBuilder();

        public StringBuilder append(object obj)
        {
            text.Append(obj == null ? "null" : obj.ToString());
            return this;
        }

        public string toString()
        {
            return text.ToString();
        }
    }

    public static class Throwable
    {
        public static global::System.Exception instancehelper_getCause(global::System.Exception exception)
        {
            return exception.InnerException;
        }

        public static string instancehelper_getMessage(global::System.Exception exception)
        {
            return exception.Message;
        }

        // One element a frame of the exception's own trace; none when it was never thrown.
        public static StackTraceElement[] instancehelper_getStackTrace(global::System.Exception exception)
        {
            global::System.Diagnostics.StackFrame[] frames = new global::System.Diagnostics.StackTrace(exception, true).GetFrames();
            StackTraceElement[] elements = new StackTraceElement[frames.Length];
            for (int i = 0; i < frames.Length; i++)
            {
                elements[i] = new StackTraceElement(frames[i]);
            }
            return elements;
        }
    }

    // Prints like Java's: "Type.method(File.cs:12)", or "Type.method(Unknown Source)" where no
    // file is known.
    public sealed class StackTraceElement
    {
        private readonly string declaringClass;
        private readonly string methodName;
        private readonly string fileName;
        private readonly int lineNumber;

        internal StackTraceElement(global::System.Diagnostics.StackFrame frame)
        {
            global::System.Reflection.MethodBase method = frame.GetMethod();
            declaringClass = method.DeclaringType.FullName;
            methodName = method.Name;
            fileName = global::System.IO.Path.GetFileName(frame.GetFileName());
            lineNumber = frame.GetFileLineNumber();
        }

        public override string ToString()
        {
            string source = string.IsNullOrEmpty(fileName) ? "Unknown Source" : fileName + ":" + lineNumber;
            return declaringClass + "." + methodName + "(" + source + ")";
        }
    }
}
