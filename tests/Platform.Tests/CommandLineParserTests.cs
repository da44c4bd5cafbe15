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
        public void SwitchesGetTheirValuesWhateverNameTheyAreGivenBy()
        {
            var arguments = Parser().ParseCommandLine("\"C:\\Program Files\\Studio.exe\" /o a.sdlxliff \"my file.sdlxliff\" /secure", out var showHelp, out var errors);

            Assert.False(showHelp);
            Assert.Empty(errors);
            Assert.Equal(new[] { "a.sdlxliff", "my file.sdlxliff" }, arguments["open"].Values);
            Assert.NotNull(arguments["secure"]);
        }

        [Fact]
        public void UnknownSwitchesAndHelpAreReported()
        {
            Parser().ParseCommandLine("Studio.exe /nosuch x", out _, out var errors);
            Parser().ParseCommandLine("Studio.exe /?", out var showHelp, out _);

            Assert.Equal(new[] { "Unexpected argument: /nosuch" }, errors);
            Assert.True(showHelp);
        }
    }
}
