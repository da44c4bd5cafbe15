using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// The file types of a project or template: the file type manager that reads its files and
    /// the configuration of that manager, kept in the settings.
    /// </summary>
    public class FileTypeConfiguration : IFileTypeConfiguration
    {
        /// <summary>
        /// The setting the configuration of the file type manager is kept in.
        /// </summary>
        internal const string FileTypeManagerConfigurationSettingId = "FileTypeManagerConfiguration";

        private readonly IFileTypeManager _filterManager;
        private readonly FileTypeManagerConfiguration _configuration = new FileTypeManagerConfiguration(FileTypeManagerConfigurationSettingId);
        private readonly FileTypeManagerConfiguration _subContentConfiguration = new FileTypeManagerConfiguration("SubContentFileTypeManagerConfiguration");

        /// <param name="filterManager">The file type manager of the file-type framework (the
        /// projects provider's); null where there is no projects provider.</param>
        public FileTypeConfiguration(IFileTypeManager filterManager)
        {
            _filterManager = filterManager;
        }

        public IFileTypeManager FilterManager
        {
            get { return _filterManager; }
        }

        public IFileTypeManager StandardFilterManager
        {
            get { return _filterManager; }
        }

        public IFileTypeManagerConfiguration FileTypeManagerConfiguration
        {
            get { return _configuration; }
        }

        public IFileTypeManagerConfiguration SubContentFileTypeManagerConfiguration
        {
            get { return _subContentConfiguration; }
        }

        public void Save(ISettingsBundle settings)
        {
            _configuration.SaveConfigurationData(settings);
        }

        /// <param name="settings">Null for a template's (which keeps the configuration itself).</param>
        public void SaveSubContentInfo(ISettingsBundle settings)
        {
            if (settings != null)
            {
                _subContentConfiguration.SaveConfigurationData(settings);
            }
        }

        public void Discard()
        {
            _configuration.ClearConfigurationData();
        }

        public void DiscardSubContentInfo()
        {
            _subContentConfiguration.ClearConfigurationData();
        }
    }
}
