using System.Collections.Generic;

namespace Garletor.Desktop.IntegrationApi.Extensions.CommandLine
{
    /// <summary>
    /// A command-line argument a plug-in takes: its name, aliases and how many values it has.
    /// </summary>
    public class ExternalCommandLineArgumentDefinition
    {
        public ExternalCommandLineArgumentDefinition()
        {
        }

        public ExternalCommandLineArgumentDefinition(string name, string description)
        {
            Name = name;
            Description = description;
            MinValues = 0;
            MaxValues = 1;
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool Required { get; set; } = true;

        public IList<string> Aliases { get; set; } = new List<string>(1);

        public string[] SampleValues { get; set; }

        public int MinValues { get; set; }

        /// <summary>
        /// -1 for any number of values.
        /// </summary>
        public int MaxValues { get; set; }
    }
}
