/*
 * Sets up log4net console output for the entry assembly's repository. It then logs one message at
 * each commons-logging level through a Log4NLogger, and passes error a two-level exception chain.
 */
using System;
using System.IO;
using System.Reflection;

using de.cyteren.logging;
using log4net;
using log4net.Config;
using log4net.Core;
using log4net.Repository.Hierarchy;
using org.apache.commons.logging;

// Prints to the console everything from Trace up.
Hierarchy repository = (Hierarchy)LogManager.GetRepository(Assembly.GetEntryAssembly());
BasicConfigurator.Configure(repository);
// Level.All lets Trace through, so the first line is printed and reports true.
repository.Root.Level = Level.All;

Log log = new Log4NLogger("example.orders");

log.trace("trace is on: " + log.isTraceEnabled());
log.debug("loading order 42");
log.info("order 42 loaded");
log.warn("order 42 has no address");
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
    log.error("order 42 not sent", e);
}
log.fatal("giving up on order 42");
