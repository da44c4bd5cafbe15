/*
 * Holds one parsed command-line argument: the definition it matched and the values that followed
 * it, both data members so the pair can be serialized.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.Platform.Interfaces.CommandLine
{
    /// <summary>
    /// One argument found on the command line, with the values that followed it.
    /// </summary>
    [DataContract]
    public class CommandLineArgument
    {
        private CommandLineArgumentDefinition _definition;
        /// <summary>
        /// Starts empty with room for one value, so values can be added right after construction;
        /// the Values setter can replace the list.
        /// </summary>
        private IList<string> _values = new List<string>(1);

        public CommandLineArgument(CommandLineArgumentDefinition definition)
        {
            _definition = definition;
        }

        public CommandLineArgument()
        {
        }

        [DataMember]
        public CommandLineArgumentDefinition Definition
        {
            get { return _definition; }
            set { _definition = value; }
        }

        [DataMember]
        public IList<string> Values
        {
            get { return _values; }
            set { _values = value; }
        }
    }
}
