/*
 * Collects marker text like its base class, but wraps the content of sort-order tag pairs in
 * square brackets.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer
{
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;

    internal class MarkerParagraphTextVisitor : ParagraphTextAndPlaceholderVisitor
    {
        private readonly IQuickInsertDefinitionsManager _quickInsertsManager;

        public MarkerParagraphTextVisitor(IQuickInsertDefinitionsManager quickInsertsManager)
        {
            _quickInsertsManager = quickInsertsManager;
        }

        public override void VisitTagPair(ITagPair tagPair)
        {
            // A tag pair counts as sort-order when its start tag content is exactly "<so>" or its
            // id parses as the SortOrderIndex quick insert. For example, text b inside such a pair
            // yields [b].
            if (tagPair.StartTagProperties.TagContent == "<so>" || IsSortOrderQuickTag(tagPair))
            {
                TextCollected.Append('[');
                base.VisitTagPair(tagPair);
                TextCollected.Append(']');

                return;
            }

            base.VisitTagPair(tagPair);
        }

        private bool IsSortOrderQuickTag(ITagPair tagPair)
        {
            // The result is false whenever the id does not parse as a quick insert id.
            return _quickInsertsManager.TryParseQuickInsertId(tagPair.StartTagProperties.TagId.Id,
                    out QuickInsertIds quickInsertId)
                   && quickInsertId == QuickInsertIds.SortOrderIndex;
        }
    }
}
