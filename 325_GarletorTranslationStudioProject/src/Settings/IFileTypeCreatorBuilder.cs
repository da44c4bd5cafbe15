using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// Gives the settings pages the file type creators they can offer.
    /// </summary>
    public interface IFileTypeCreatorBuilder
    {
        /// <summary>
        /// Retrieves a list of all the available FileTypeCreators
        /// </summary>
        IEnumerable<IFileTypeCreator> GetFileTypeCreators();
    }
}
