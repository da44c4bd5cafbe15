/*
 * Exercises CommandLineParser and CommandLineParsingService. Parser builds a parser that knows an
 * "open" switch, aliased "o" and taking up to five values, and a "secure" switch. Its tests check
 * values collected under either name, a quoted value with a space, the help switch and the error
 * for an unknown switch. The service test passes a command line to processors that record what
 * they receive. General processors run in one call, and the window-aware processor runs only in a
 * separate, later call.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Platform.Interfaces.CommandLine;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// The command line the application is started with is split into its switches and their
    /// values; aliases name the same switch, and unknown switches are reported.
    /// </summary>
    public class CommandLineParserTests
    {
        private static CommandLineParser Parser()
        {
            var open = new CommandLineArgumentDefinition("open", "Opens files") { MaxValues = 5 };
            open.Aliases.Add("o");
            return new CommandLineParser(new List<CommandLineArgumentDefinition> { open, new CommandLineArgumentDefinition("secure", "Secure mode") });
        }

        [Fact]
        public void ParsingServiceHandsTheArgumentsToTheProcessorsThatTakeThem()
        {
            var opener = new RecordingProcessor("open");
            var windowAware = new RecordingWindowProcessor("show");
            // Each processor declares its own switch through SupportedArguments. The remaining
            // arguments are passed as null.
            var service = new CommandLineParsingService(null, new ICommandLineProcessor[] { opener, windowAware },
                new Garletor.Desktop.Platform.PluginManagement.PluginContainer(), null);

            Assert.True(service.ParseCommandLine(null, "Studio.exe /open a.sdlxliff /show", out var arguments, out var mode));
            Assert.Equal(StartupMode.NewInstance, mode);
            Assert.True(service.ProcessGeneralCommandLineProcessors(arguments));
            Assert.Equal(new[] { "a.sdlxliff" }, opener.Values);
            // The general pass does not run the window-aware processor, so its Values stay null
            // until the window-aware pass.
            Assert.Null(windowAware.Values);
            service.ProcessWindowAwareCommandLineProcessors(null, arguments);
            // /show was given no values, so the processor gets an empty list rather than null.
            Assert.Empty(windowAware.Values);

            // An unknown switch stops the start-up, and a failing processor ends the processing.
            Assert.False(service.ParseCommandLine(null, "Studio.exe /bogus", out _, out _));
            // /existinginstance is accepted without any processor declaring it, and it selects the
            // startup mode.
            Assert.True(service.ParseCommandLine(null, "Studio.exe /existinginstance /open", out var failing, out var existing));
            Assert.Equal(StartupMode.ExistingInstance, existing);
            opener.Fail = true;
            // The processor's exception becomes a false result instead of escaping the call.
            Assert.False(service.ProcessGeneralCommandLineProcessors(failing));
        }

        private class RecordingProcessor : ICommandLineProcessor
        {
            private readonly string _argument;

            public RecordingProcessor(string argument)
            {
                _argument = argument;
            }

            public bool Fail { get; set; }

            public IList<string> Values { get; private set; }

            public string TaskName => _argument;

            public string TaskDescription => _argument;

            public IEnumerable<CommandLineArgumentDefinition> SupportedArguments => new[] { new CommandLineArgumentDefinition(_argument, _argument) { MaxValues = 5 } };

            /// <summary>
            /// Throws when Fail is set; otherwise it keeps the values given for its own switch.
            /// </summary>
            public void ProcessCommandLine(CommandLineArguments args)
            {
                if (Fail)
                {
                    throw new System.InvalidOperationException("failed");
                }
                Values = args[_argument].Values;
            }
        }

        private class RecordingWindowProcessor : RecordingProcessor, Garletor.Desktop.Platform.IWindowAwareCommandLineProcessor
        {
            public RecordingWindowProcessor(string argument)
                : base(argument)
            {
            }

            public Garletor.Desktop.Platform.IStudioWindow Window { get; set; }
        }

        [Fact]
        public void SwitchesGetTheirValuesWhateverNameTheyAreGivenBy()
        {
            // The first token, a quoted program path with spaces, is not taken as a value. "my
            // file.sdlxliff" stays one value because of its quotes.
            var arguments = Parser().ParseCommandLine("\"C:\\Program Files\\Studio.exe\" /o a.sdlxliff \"my file.sdlxliff\" /secure", out var showHelp, out var errors);

            Assert.False(showHelp);
            Assert.Empty(errors);
            Assert.Equal(new[] { "a.sdlxliff", "my file.sdlxliff" }, arguments["open"].Values);
            // A switch given without values is still present in the result.
            Assert.NotNull(arguments["secure"]);
        }

        [Fact]
        public void UnknownSwitchesAndHelpAreReported()
        {
            // The value x after the unknown switch adds no error of its own, since only one
            // message is expected.
            Parser().ParseCommandLine("Studio.exe /nosuch x", out _, out var errors);
            Parser().ParseCommandLine("Studio.exe /?", out var showHelp, out _);

            Assert.Equal(new[] { "Unexpected argument: /nosuch" }, errors);
            Assert.True(showHelp);
        }
    }
}
