/*
 * Checks that Log4NLogger sends commons-logging calls to the log4net logger of the same name in
 * its assembly's repository. The constructor gives every test a fresh logger set to All with a
 * MemoryAppender attached, and each test reads back what arrived. Messages must keep their level
 * and object. An exception and its causes must be folded into the rendered text while the event
 * carries no exception object. The enabled checks must follow the logger's level.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;
using org.apache.commons.logging;
using Xunit;

namespace de.cyteren.logging.Tests
{
    public class Log4NLoggerTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the GUID gives each test its own logger,
        /// and the appender sees no other test's events.
        /// </summary>
        private readonly string name = "test." + Guid.NewGuid().ToString("N");
        private readonly MemoryAppender appender = new MemoryAppender();
        private readonly Logger logger;

        public Log4NLoggerTests()
        {
            logger = (Logger)LogManager.GetLogger(typeof(Log4NLogger).Assembly, name).Logger;
            // An unconfigured log4net hierarchy reports every level as disabled, so without this
            // no event would reach the appender.
            logger.Repository.Configured = true;
            logger.Level = Level.All;
            logger.AddAppender(appender);
        }

        /// <summary>
        /// Both exceptions are really thrown, so each has a frame in Thrown, which the Folded
        /// pattern expects as its single at line.
        /// </summary>
        private static Exception Thrown()
        {
            try
            {
                try
                {
                    throw new IOException("timeout");
                }
                catch (IOException e)
                {
                    throw new InvalidOperationException("send failed", e);
                }
            }
            catch (InvalidOperationException e)
            {
                return e;
            }
        }

        // The message, then each exception of the chain with the one frame it was thrown from.
        private static readonly Regex Folded = new Regex(
            @"^send failed\nSystem\.InvalidOperationException: send failed\n\tat [^\n]+\.Thrown\(Log4NLoggerTests\.cs:\d+\)\n" +
            @"Caused by: System\.IO\.IOException: timeout\n\tat [^\n]+\.Thrown\(Log4NLoggerTests\.cs:\d+\)\n$");

        /// <summary>
        /// Indexed in the same order as the debug, info, warn, error, fatal call arrays below.
        /// </summary>
        private static readonly Level[] Levels = { Level.Debug, Level.Info, Level.Warn, Level.Error, Level.Fatal };

        [Fact]
        public void LoggersOfOneNameShareTheLog4NetLogger()
        {
            new Log4NLogger(name).info("first");
            new Log4NLogger(name).info("second");

            // PopAllEvents also empties the appender, so each check sees only the events since the
            // last pop.
            LoggingEvent[] events = appender.PopAllEvents();
            Assert.Equal(new[] { "first", "second" }, Array.ConvertAll(events, e => e.RenderedMessage));
            Assert.All(events, e => Assert.Equal(name, e.LoggerName));
        }

        [Fact]
        public void MessageObjectIsLoggedAtItsLevel()
        {
            Log log = new Log4NLogger(name);
            Action<object>[] calls = { log.debug, log.info, log.warn, log.error, log.fatal };
            for (int i = 0; i < calls.Length; i++)
            {
                // A plain object, checked with Assert.Same, shows the message is passed on as is
                // and not turned into a string first.
                object message = new object();
                calls[i](message);

                LoggingEvent logged = Assert.Single(appender.PopAllEvents());
                Assert.Equal(Levels[i], logged.Level);
                Assert.Same(message, logged.MessageObject);
            }
        }

        [Fact]
        public void ExceptionAndCausesAreFoldedIntoTheText()
        {
            Log log = new Log4NLogger(name);
            Action<object, Exception>[] calls = { log.debug, log.info, log.warn, log.error, log.fatal };
            for (int i = 0; i < calls.Length; i++)
            {
                calls[i]("send failed", Thrown());

                LoggingEvent logged = Assert.Single(appender.PopAllEvents());
                Assert.Equal(Levels[i], logged.Level);
                // The exception is part of the text only; log4net gets no exception object.
                Assert.Null(logged.ExceptionObject);
                Assert.Matches(Folded, logged.RenderedMessage);
            }
        }

        [Fact]
        public void TraceLogsAtTraceLevelThroughTheLogger()
        {
            Log log = new Log4NLogger(name);
            log.trace("plain");
            log.trace("send failed", Thrown());

            LoggingEvent[] events = appender.PopAllEvents();
            Assert.All(events, e => Assert.Equal(Level.Trace, e.Level));
            Assert.Equal("plain", events[0].RenderedMessage);
            Assert.Matches(Folded, events[1].RenderedMessage);
            Assert.Null(events[1].ExceptionObject);
        }

        [Fact]
        public void NullsAndUnthrownExceptionsFoldPlainly()
        {
            Log log = new Log4NLogger(name);
            // Exceptions that were never thrown have no frames, so only the type and message lines
            // appear, and a null message renders as null.
            log.error(null, new InvalidOperationException("outer", new IOException("inner")));
            // A null exception leaves the message untouched, with no trailing newline.
            log.warn("alone", null);

            LoggingEvent[] events = appender.PopAllEvents();
            Assert.Equal("null\nSystem.InvalidOperationException: outer\nCaused by: System.IO.IOException: inner\n", events[0].RenderedMessage);
            Assert.Equal("alone", events[1].RenderedMessage);
        }

        [Fact]
        public void EnabledChecksFollowTheLoggerLevel()
        {
            Log log = new Log4NLogger(name);
            Func<bool>[] checks = { log.isTraceEnabled, log.isDebugEnabled, log.isInfoEnabled, log.isWarnEnabled, log.isErrorEnabled, log.isFatalEnabled };

            // At each level the checks from that level up are on: at Info, trace and debug are
            // off; at Trace, all are on; at Off, all are off.
            Level[] levels = { Level.Trace, Level.Debug, Level.Info, Level.Warn, Level.Error, Level.Fatal, Level.Off };
            for (int on = 0; on < levels.Length; on++)
            {
                logger.Level = levels[on];
                for (int i = 0; i < checks.Length; i++)
                {
                    // Example: at on = 2 (Info), checks 0 and 1 (trace, debug) must be false and 2
                    // to 5 true; at on = 6 (Off) none are true.
                    Assert.True(checks[i]() == (i >= on), levels[on] + ": check " + i);
                }
            }
        }
    }
}
