using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Class containing information about a command line argument.
    /// </summary>
    [DataContract]
    public class CommandLineArgument
    {
        private CommandLineArgumentDefinition _definition;
        /// <summary>
        /// A new argument starts with an empty list of values; a flag given without values, such as
        /// -quiet, keeps it empty.
        /// </summary>
        private IList<string> _values = new List<String>(1);

        /// <summary>
        /// Constructor. Use this constructor to build a collection of command line argument definitions.
        /// Register the CommandLineArguments in the Platform Config like this
        /// <![CDATA[
        /// <ConfigLocalizationItem>
        ///<ConfigSettingsItem Name="Commands/CommandLineProcessor/CommandLineArguments/Test">
        ///  <CommandLineArgumentDefinition Name="Arg1" Import="Optional" >
        ///    <Alias Value="aa" />
        ///    <Alias Value="aadesc" />
        ///    <Description Value="Lorem ipsum dolor sit amet, consectetur adipisicing elit" />
        ///    <MinValues Value="0" />
        ///    <MaxValues Value="1" />
        ///  </CommandLineArgumentDefinition>
        ///  <CommandLineArgumentDefinition Name="Arg2" Import="Optional">
        ///    <Alias Value="bb" />
        ///    <Alias Value="bbdesc"/>
        ///    <Description Value="Lorem ipsum dolor sit amet" />
        ///    <MinValues Value="0" />
        ///    <MaxValues Value="1" />
        ///  </CommandLineArgumentDefinition>
        ///</ConfigSettingsItem>
        ///</ConfigLocalizationItem>]]> 
        /// </summary>
        /// <param name="definition">Definition of a single command line argument.</param>
        public CommandLineArgument(CommandLineArgumentDefinition definition)
        {
            // The definition is stored as given, without a null check; the name indexer of
            // CommandLineArguments reads it.
            _definition = definition;
        }

        /// <summary>
        /// default for WCF serialization
        /// </summary>
        public CommandLineArgument()
        {
        }

        /// <summary>
        /// Gets or sets the argument definition for a specific argument.
        /// </summary>
        [DataMember()]
        public CommandLineArgumentDefinition Definition
        {
            get { return _definition; }
            set { _definition = value; }
        }

        /// <summary>
        /// Gets or sets a collection of argument values for this argument.
        /// </summary>
        /// <remarks>This will be empty if the argument was specified without any values. For example: <c>-quiet</c>.</remarks>
        [DataMember()]
        public IList<string> Values
        {
            get { return _values; }
            set { _values = value; }
        }
    }
}
