/*
 * Decides whether a tag's id names a quick insert and returns the text for it. An id the metadata
 * repository already knows as a quick tag is returned unchanged. Any other id is first parsed by
 * the definitions manager, and its metadata is then looked up.
 */
using Garletor.FileTypeSupport.Filters.Markdown.QuickTags;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer
{
	internal class QuickTagService : IQuickTagService
	{
		private readonly IQuickInsertDefinitionsManager _quickInsertDefinitionsManager;
        private readonly QuickTagMetadataRepository _quickTagMetadataRepository;

		public QuickTagService(IQuickInsertDefinitionsManager quickInsertDefinitionsManager, 
            QuickTagMetadataRepository quickTagMetadataRepository)
		{
			_quickInsertDefinitionsManager = quickInsertDefinitionsManager;
			_quickTagMetadataRepository = quickTagMetadataRepository;
		}

		public bool IsQuickInsert(IAbstractTag tag, out string quickInsertResult)
		{
			quickInsertResult = string.Empty;
			var tagContent = tag.TagProperties.TagId.Id;
			if (_quickTagMetadataRepository.IsQuickTag(tagContent))
			{
				quickInsertResult = tagContent;
				return true;
			}

			// The && stops after a failed parse, so the lookup is skipped and quickInsertResult
			// stays string.Empty.
			return _quickInsertDefinitionsManager.TryParseQuickInsertId(tagContent, out var quickInsertId) && 
			   _quickTagMetadataRepository.TryGetMetadataForQuickInsertId(quickInsertId, out quickInsertResult);
        }
    }
}
