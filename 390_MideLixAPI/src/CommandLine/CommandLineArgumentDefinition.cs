using System.Collections.Generic;

namespace MideLix.API.CommandLine
{
    /// <summary>
    /// Describes one command-line argument that a plug-in's processor accepts.
    /// </summary>
    public class CommandLineArgumentDefinition
    {
        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The fewest values the argument takes.
        /// </summary>
        public int MinValues { get; set; }

        /// <summary>
        /// The most values the argument takes; -1 means any number.
        /// </summary>
        public int MaxValues { get; set; }

        public bool Required { get; set; } = true;

        public IList<string> Aliases { get; set; } = new List<string>(1);

        public string[] SampleValues { get; set; }
    }
}
