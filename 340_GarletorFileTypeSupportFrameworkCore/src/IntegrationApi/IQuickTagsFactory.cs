using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Makes the quick tags for a file.
    /// </summary>
    public interface IQuickTagsFactory
    {
        /// <summary>
        /// True when the quick tags do not depend on the file.
        /// </summary>
        bool IsFileAgnostic { get; }

        IQuickTags GetQuickTags(IFileProperties fileProperties);
    }
}
