/*
 * Handles the start of an XLIFF group while parsing. It opens a context-information scope named
 * after the group and updates the group-level xml:space preserve flag. The previous flag value is
 * pushed onto a stack shared with GroupTraversedConsumer, which pops it when the group ends. As a
 * result, each nested group sees the combined setting of itself and its enclosing groups.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services.ContextProperties;
using Localization.Xliff.OM;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
    internal class GroupConsumer : Consumer<XliffElementMessage<Group>>
    {
        private readonly IContextInformationService _contextInformationService;
        private readonly IWhitespaceNormalizationContext _normalizationContext;

        public GroupConsumer(IContextInformationService contextInformationService, IWhitespaceNormalizationContext normalizationContext)
        {
            _contextInformationService = contextInformationService;
            _normalizationContext = normalizationContext;
        }

        protected override void Consume(XliffElementMessage<Group> message)
        {
            var group = message.XliffElement;
            var displayName = DetermineContextInformationDisplayName(group);
            _contextInformationService.EnterGroupContext(displayName);
            // The enclosing value is kept for the group's end, and an outer group's preserve
            // setting carries over into this one.
            var enclosingXmlSpacePreserve = _normalizationContext.XmlSpacePreserveExistsInGroupElement;
            _normalizationContext.XmlSpacePreserveInEnclosingGroups.Push(enclosingXmlSpacePreserve);
            // Example: an outer group with preserve and an inner group with default push false and
            // then true, and both end with the flag true. Once any enclosing group preserves,
            // every group nested inside it stays preserve.
            _normalizationContext.XmlSpacePreserveExistsInGroupElement = enclosingXmlSpacePreserve || group.Space == Preservation.Preserve;
        }

        /// <summary>
        /// Uses the group name, falling back to the id when the name is null or empty.
        /// </summary>
        private static string DetermineContextInformationDisplayName(Group group)
        {
            if (string.IsNullOrEmpty(group.Name))
            {
                return group.Id;
            }
            return group.Name;
        }

    }
}
