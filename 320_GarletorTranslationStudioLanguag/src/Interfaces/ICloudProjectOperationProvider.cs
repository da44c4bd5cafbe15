/*
 * Supplies the list of project operations available for cloud projects.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ICloudProjectOperationProvider
    {
        List<IProjectOperation> GetCloudProjectOperations();
    }
}
