/*
 * Sends log4net output to a MemoryAppender and checks the rendered messages in order.
 * GenericLogger tags entry and exit with the calling method's name, SimpleLogger writes a warning
 * as plain text, and GetLogger(null) returns null.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Garletor.MultiTerm.Core.Logging;
using log4net.Appender;
using log4net.Config;
using Xunit;

namespace Garletor.MultiTerm.Tests
{
    public class LoggingTests
    {
        /// <summary>
        /// NoInlining keeps this test in its own stack frame. The expected messages carry this
        /// method's name as the calling method.
        /// </summary>
        [Fact]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EntryAndExitAreLoggedUnderTheCallingMethodsName()
        {
            var logger = GenericLogger.GetLogger(typeof(LoggingTests));
            var memory = new MemoryAppender();
            // Attaches the memory appender to the root logger, so the events from both logger
            // classes land in it.
            BasicConfigurator.Configure(memory);

            GenericLogger.LogFunctionEntry(logger);
            GenericLogger.LogFunctionExit(logger);
            SimpleLogger.LogWarnMessage("careful");

            Assert.Equal(new[]
            {
                nameof(EntryAndExitAreLoggedUnderTheCallingMethodsName) + " - EnterFunction",
                nameof(EntryAndExitAreLoggedUnderTheCallingMethodsName) + " - ExitFunction",
                "careful"
            }, memory.GetEvents().Select(e => e.RenderedMessage));
            Assert.Null(GenericLogger.GetLogger(null));
        }
    }
}
