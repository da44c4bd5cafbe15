using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// represents the configuration that a file type manager will need to load
    /// file types for a project
    /// </summary>
    public interface IFileTypeManagerConfiguration : IList<FileTypeManagerConfigurationItem>
    {
        /// <summary>
        /// loads the data associated to this configuration
        /// </summary>
        bool LoadConfigurationData();
        /// <summary>
        /// saves the configuration into the given bundle
        /// </summary>
        void SaveConfigurationData(ISettingsBundle settings);
        /// <summary>
        /// clears the configuration data
        /// </summary>
        void ClearConfigurationData();
        /// <summary>
        /// populates this configuration from the provided file type manager, by scanning
        /// the available file type managers
        /// </summary>
        void PopulateFromFileTypeManager(IFileTypeManager fileTypeManager);
    }
}
