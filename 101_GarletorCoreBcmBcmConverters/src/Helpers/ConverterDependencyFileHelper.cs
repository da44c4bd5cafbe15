using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.Core.Bcm.BcmConverters.Helpers
{
    /// <summary>
    /// Which dependency file a file of a file type keeps its native original under.
    /// </summary>
    public static class ConverterDependencyFileHelper
    {
        /// <summary>
        /// The id of the dependency file of the native original of a file of the type: the id of the file type as the
        /// manager knows it; null when the manager has no such file type (its native file can't be read again).
        /// </summary>
        public static string GetDependencyFileId(string fileTypeDefinitionId, IFileTypeManager fileTypeManager)
        {
            if (string.IsNullOrEmpty(fileTypeDefinitionId) || fileTypeManager == null)
            {
                return null;
            }
            IFileTypeDefinition definition = fileTypeManager.FindFileTypeDefinition(new FileTypeDefinitionId(fileTypeDefinitionId));
            return definition?.FileTypeInformation?.FileTypeDefinitionId.Id;
        }
    }
}
