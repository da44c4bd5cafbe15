using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.Core.IntegrationApi
{
    /// <summary>
    /// Builds the converter of a file type's settings between the XML and JSON settings bundles.
    /// </summary>
    public interface IFileTypeSettingsConverterComponentBuilder
    {
        IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name);
    }
}
