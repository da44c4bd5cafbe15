using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// The quick tags of a file type, the same for each of its files.
    /// </summary>
    public class QuickTagsFactory : IQuickTagsFactory
    {
        private readonly QuickTags _quickTags = new QuickTags();

        public bool IsFileAgnostic => true;

        public IQuickTags GetQuickTags(IFileProperties fileProperties) => _quickTags;
    }
}
