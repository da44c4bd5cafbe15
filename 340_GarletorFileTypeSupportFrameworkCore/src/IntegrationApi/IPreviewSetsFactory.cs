using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Makes the preview sets of a file type.
    /// </summary>
    public interface IPreviewSetsFactory
    {
        /// <summary>
        /// The preview sets for a file (null for any file).
        /// </summary>
        IPreviewSets GetPreviewSets(IFileProperties fileProperties = null);

        IPreviewSet CreatePreviewSet();

        T CreatePreviewType<T>() where T : class, IPreviewType;
    }
}
