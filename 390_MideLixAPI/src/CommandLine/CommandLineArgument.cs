using System.Collections.Generic;

namespace MideLix.API.CommandLine
{
    /// <summary>
    /// One argument given on the command line, with the values that followed it.
    /// </summary>
    public class CommandLineArgument
    {
        public CommandLineArgumentDefinition Definition { get; set; }

        public IList<string> Values { get; set; } = new List<string>(1);
    }
}
