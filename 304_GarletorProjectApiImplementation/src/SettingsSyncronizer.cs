using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Brings a file type manager in line with the file type configuration kept in a project's or template's
    /// settings: the file types it lists come first, in its order, enabled (or removed) as it says; the manager's other
    /// file types follow as they were. Settings without a configuration leave the manager as it is.
    /// </summary>
    public class SettingsSyncronizer : ISettingsSyncronizer
    {
        public void SyncFileTypeManagerSettings(IFileTypeManager manager, ISettingsBundle settingsBundle)
        {
            FileTypeManagerConfiguration configuration = new FileTypeManagerConfiguration(FileTypeConfiguration.FileTypeManagerConfigurationSettingId);
            configuration.Settings = settingsBundle;
            if (manager == null || !configuration.LoadConfigurationData())
            {
                return;
            }
            int index = 0;
            foreach (FileTypeManagerConfigurationItem item in configuration)
            {
                IFileTypeDefinition definition = manager.FindFileTypeDefinition(new FileTypeDefinitionId(item.FileTypeDefinitionId));
                if (definition == null)
                {
                    continue;
                }
                definition.FileTypeInformation.Enabled = item.Enabled;
                definition.FileTypeInformation.Removed = item.Removed;
                manager.RemoveFileTypeDefinition(definition);
                manager.InsertFileTypeDefinition(index++, definition);
            }
        }
    }
}
