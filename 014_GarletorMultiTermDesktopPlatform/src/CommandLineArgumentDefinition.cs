using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Gets the expected definition for a particular argument definition.
    /// </summary>
    [DataContract]
    public class CommandLineArgumentDefinition
    {
        private string[] _sampleValues;
        private IList<string> _aliases = new List<string>(1);
        /// <summary>
        /// Arguments are required by default, also after the constructor with name and description;
        /// it sets only the name, description and value counts.
        /// </summary>
        private bool _required = true;

        /// <summary>
        /// Initializes a new instance of <see cref="CommandLineArgumentDefinition"/>.
        /// </summary>
        /// <param name="name">The primary name of the argument.</param>
        /// <param name="description">The description of the argument.</param>
        public CommandLineArgumentDefinition(string name, string description)
        {
            Name = name;
            Description = description;
            // With the default constructor MinValues and MaxValues both stay 0, while this one
            // allows from zero to one value.
            MinValues = 0;
            MaxValues = 1;
        }

        /// <summary>
        /// For WCF serialization
        /// </summary>
        public CommandLineArgumentDefinition()
        {
        }

        /// <summary>
        /// Gets or sets the name for a particular command line argument.
        /// </summary>
        [DataMember()]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not a particular command line argument is required.
        /// </summary>
        [DataMember()]
        public bool Required
        {
            get { return _required; }
            set { _required = value; }
        }

        /// <summary>
        /// Gets or sets a collection of sample values.
        /// </summary>
        [DataMember()]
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
                else
                {
                    string commandname = Name;
                    if (MaxValues == -1 || MaxValues > 1)
                    {
                        commandname = String.Format("{0}{1}", Name, 1);
                    }

                    return new string[] { commandname};
                }
            }
            set
            {
                _sampleValues = value;
            }
        }

        /// <summary>
        /// Gets or sets a collection of name aliases for a command line argument.
        /// </summary>
        [DataMember()]
        public IList<string> Aliases
        {
            get { return _aliases; }
            set { _aliases = value; }
        }

        /// <summary>
        /// Gets or sets the description for a particular command line argument.
        /// </summary>
        [DataMember()]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the minimum number of values that must be specified.
        /// </summary>
        [DataMember()]
        public int MinValues { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of values that must be specified. A value of -1 indicates no maximum number of arguments.
        /// </summary>
        [DataMember()]
        public int MaxValues { get; set; }
    }
}
