using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.Entities
{
    /// <summary>
    /// The entity sets page of the XML file types: the entities control of the common filter settings, given the
    /// XML file types' entity settings.
    /// </summary>
    public class EntitiesOptionsControl : Filters.Common.Settings.EntitiesOptionsControl, IFileTypeSettingsAware<UniqueEntitySettings>
    {
        UniqueEntitySettings IFileTypeSettingsAware<UniqueEntitySettings>.Settings
        {
            get => (UniqueEntitySettings)Settings;
            set => Settings = value;
        }
    }
}
