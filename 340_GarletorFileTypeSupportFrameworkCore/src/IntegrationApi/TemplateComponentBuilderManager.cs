using System.Collections.Generic;
using System.Linq;
using Garletor.Core.PluginFramework;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// The template component builders: the plug-ins' file type component builders marked as templates (file types
    /// for content embedded in other files, which are not installed as file type definitions of their own).
    /// </summary>
    public class TemplateComponentBuilderManager
    {
        private readonly IFileTypeManager _fileTypeManager;

        public TemplateComponentBuilderManager(IFileTypeManager fileTypeManager)
        {
            _fileTypeManager = fileTypeManager;
        }

        /// <summary>
        /// A new builder of each template extension in the default plug-in registry, given the file type manager.
        /// </summary>
        public IEnumerable<IFileTypeComponentBuilder> TemplateComponentBuilders
        {
            get
            {
                return PluginManager.DefaultPluginRegistry.GetExtensionPoint<FileTypeComponentBuilderAttribute>().Extensions
                    .Where(extension => ((FileTypeComponentBuilderAttribute)extension.ExtensionAttribute).IsTemplate)
                    .Select(extension =>
                    {
                        var builder = (IFileTypeComponentBuilder)extension.CreateInstance();
                        builder.FileTypeManager = _fileTypeManager;
                        return builder;
                    })
                    .ToList();
            }
        }
    }
}
