using System.Collections.Generic;
using System.Linq;
using Microsoft.Cci;

namespace Garletor.Core.PluginFramework.Build
{
    /// <summary>
    /// Contains information about a plug-in assembly
    /// </summary>
    public class PluginAssemblyInfo
    {
        /// <summary>
        /// Constructs a new PluginAssemblyInfo instance
        /// </summary>
        public PluginAssemblyInfo()
        {
        }

        /// <summary>
        /// Gets or sets whether or not the plug-in assembly targets Silverlight
        /// </summary>
        public bool IsSilverlight { get; set; }

        /// <summary>
        /// Gets or sets the plug-in assembly
        /// </summary>
        public IAssembly PluginAssembly { get; set; }

        /// <summary>
        /// Gets or sets the specific plug-in attribute for this assembly
        /// </summary>
        public ICustomAttribute PluginAttribute { get; set; }

        /// <summary>
        /// Gets or sets the list of extensions contained within this assembly
        /// </summary>
        public List<ExtensionInfo> Extensions { get; set; }

        /// <summary>
        /// Gets or sets the path to the plug-in assembly file
        /// </summary>
        public string AssemblyFilePath { get; set; }

        /// <summary>
        /// Gets the plug-in name from the specified plug-in assembly's plug-in attribute
        /// </summary>
        /// <returns>the plug-in name</returns>
        public string GetPluginName()
        {
            if (PluginAttribute.Constructor.ParameterCount == 0)
            {
                var namedArgument = PluginAttribute.NamedArguments.First().ArgumentValue as IMetadataConstant;
                return PluginSerializer.SerializeValue(namedArgument.Value);
            }
            var constantArgument = PluginAttribute.Arguments.First() as IMetadataConstant;
            return PluginSerializer.SerializeValue(constantArgument.Value);
        }
    }
}
