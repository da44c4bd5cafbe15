/*
 * Delegate type that builds a settings object from a configuration id.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Settings
{
    internal delegate FileTypeSettingsBase SettingsClassFactoryMethod(string fileTypeConfigurationId);
}
