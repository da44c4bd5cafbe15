using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.Platform.Interfaces.CommandLine
{
    /// <summary>
    /// Describes one argument that a command-line processor accepts.
    /// </summary>
    [DataContract]
    public class CommandLineArgumentDefinition
    {
        private string[] _sampleValues;
        private IList<string> _aliases = new List<string>(1);
        private bool _required = true;

        public CommandLineArgumentDefinition(string name, string description)
        {
            Name = name;
            Description = description;
            // With the default constructor MinValues and MaxValues both stay 0, while this one
            // allows from zero to one value.
            MinValues = 0;
            MaxValues = 1;
        }

        public CommandLineArgumentDefinition()
        {
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool Required
        {
            get { return _required; }
            set { _required = value; }
        }

        [DataMember]
        public string[] SampleValues
        {
            get
            {
                // Values that were set win. Otherwise one sample is made from Name and numbered
                // when more than one value is allowed: Name "file" with MaxValues -1 or 3 gives
                // "file1", and with MaxValues 1 gives "file".
                if (_sampleValues != null)
                {
                    return _sampleValues;
                }

                var commandname = Name;
                if (MaxValues == -1 || MaxValues > 1)
                {
                    commandname = String.Format("{0}{1}", Name, 1);
                }

                return new[] { commandname };
            }
            set
            {
                _sampleValues = value;
            }
        }

        [DataMember]
        public IList<string> Aliases
        {
            get { return _aliases; }
            set { _aliases = value; }
        }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public int MinValues { get; set; }

        /// <summary>
        /// The most values the argument takes; -1 means any number.
        /// </summary>
        [DataMember]
        public int MaxValues { get; set; }
    }
}
