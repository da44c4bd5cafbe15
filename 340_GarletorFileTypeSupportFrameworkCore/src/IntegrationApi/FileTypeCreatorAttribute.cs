using Garletor.Core.PluginFramework;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Marks a file type creator (<see cref="IFileTypeCreator"/>) of a plug-in.
    /// </summary>
    [ExtensionPointInfo("File type creators", ExtensionPointBehavior.Dynamic)]
    public class FileTypeCreatorAttribute : ExtensionAttribute
    {
        public FileTypeCreatorAttribute()
        {
        }

        public FileTypeCreatorAttribute(string id, string name, string description) : base(id, name, description)
        {
        }
    }
}
