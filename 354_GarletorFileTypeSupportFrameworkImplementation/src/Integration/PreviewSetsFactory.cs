using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// Makes the parts of a file type's preview sets and holds the sets, the same for each of its files.
    /// </summary>
    public class PreviewSetsFactory : IPreviewSetsFactory
    {
        private readonly PreviewSets _previewSets = new PreviewSets();

        public IPreviewSets GetPreviewSets(IFileProperties fileProperties = null) => _previewSets;

        public IPreviewSet CreatePreviewSet() => new PreviewSet();

        /// <summary>
        /// An application preview for <see cref="IApplicationPreviewType"/>, a control preview for
        /// <see cref="IControlPreviewType"/>; null for any other type.
        /// </summary>
        public T CreatePreviewType<T>() where T : class, IPreviewType
        {
            if (typeof(T).IsAssignableFrom(typeof(ApplicationPreviewType)))
            {
                return new ApplicationPreviewType() as T;
            }
            if (typeof(T).IsAssignableFrom(typeof(ControlPreviewType)))
            {
                return new ControlPreviewType() as T;
            }
            return null;
        }
    }
}
