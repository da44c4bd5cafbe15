/*
 * Translates tag ids that parse as quick insert ids into quick tag ids through a constants map,
 * and checks whether a tag pair's resulting id has a formatting entry.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer
{
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;

    internal class QuickInsertsService
    {
        private readonly IQuickInsertDefinitionsManager _quickInsertDefinitionsManager;

        public QuickInsertsService(IQuickInsertDefinitionsManager quickInsertDefinitionsManager)
        {
            _quickInsertDefinitionsManager = quickInsertDefinitionsManager;
        }

        public bool IsQuickInsert(ITagPair tagPair)
        {
            // The pair's own id is mapped first, so a quick insert id is looked up under its quick
            // tag id.
            var tagId = MapIdIfQuickInsert(tagPair.TagProperties.TagId.Id);

            return FilterConstants.QuickInserts.QuickTagIdToFormattingMap.ContainsKey(tagId);
        }

        public string MapIdIfQuickInsert(string tagId)
        {
            // The id comes back unchanged when it does not parse as a quick insert or has no entry
            // in the map.
            if (_quickInsertDefinitionsManager.TryParseQuickInsertId(tagId, out var quickInsertId) &&
                FilterConstants.QuickInserts.QuickInsertIdToQuickTagIdMap.TryGetValue(quickInsertId, out var quickTagId))
            {
                tagId = quickTagId;
            }

            return tagId;
        }
    }
}
