using System.Linq;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Core.Settings;


namespace Garletor.ProjectApi
{
    /// <summary>
    /// represents a file type configuration for a project,
    /// has two managers which configure the filters and one
    /// configuration item containing the enabled filters, with
    /// configuration
    /// </summary>
    public interface IFileTypeConfiguration
    {
        /// <summary>
        /// gets the filter manager for this file type configuration (main content)
        /// </summary>
        IFileTypeManager FilterManager { get; }
        /// <summary>
        /// gets the filter manager for this file type configuration (sub-content, which are documents within documents)
        /// </summary>
        IFileTypeManager StandardFilterManager { get; }
        /// <summary>
        /// gets the configuration for this project
        /// </summary>
        IFileTypeManagerConfiguration FileTypeManagerConfiguration { get; }
        /// <summary>
        /// gets the configuration used for sub-content
        /// </summary>
        IFileTypeManagerConfiguration SubContentFileTypeManagerConfiguration { get; }
        /// <summary>
        /// saves this file type configuration into the provided settings bundle
        /// </summary>
        /// <param name="settings">the settings bundle to save into</param>
        void Save(ISettingsBundle settings);
        /// <summary>
        /// saves this file type configuration sub-content info into the provided settings bundle
        /// </summary>
        /// <param name="settings">the settings bundle to save into</param>
        void SaveSubContentInfo(ISettingsBundle settings);
        /// <summary>
        /// discards the saved information by copying exact information
        /// from the filter managers into the configuration
        /// </summary>
        void Discard();
        /// <summary>
        /// restdores the sub-content file type configurations from the file type managers
        /// </summary>
        void DiscardSubContentInfo();
    }
}
