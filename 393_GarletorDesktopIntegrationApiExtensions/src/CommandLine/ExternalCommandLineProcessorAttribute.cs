/*
 * Marks a class as a command-line processor extension; both constructors only hand id, name and
 * description to the base, or leave them to its properties.
 */
using System;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.IntegrationApi.Extensions.CommandLine
{
    /// <summary>
    /// Declares a plug-in's command-line processor (an <see cref="IExternalCommandLineProcessor"/>).
    /// </summary>
    [ExtensionPointInfo("Command-line processors", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExternalCommandLineProcessorAttribute : ExtensionAttribute
    {
        public ExternalCommandLineProcessorAttribute()
        {
        }

        /// <summary>
        /// The three strings go to the base attribute in this order: id, name, description.
        /// </summary>
        public ExternalCommandLineProcessorAttribute(string id, string name, string description)
            : base(id, name, description)
        {
        }
    }
}
