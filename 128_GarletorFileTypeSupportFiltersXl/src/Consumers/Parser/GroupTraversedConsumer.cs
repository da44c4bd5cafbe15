/*
 * Closes a group once it has been fully traversed, undoing what GroupConsumer did. It leaves the
 * group's context-information scope, steps structure information back to the parent, and restores
 * the xml:space preserve flag saved on entry.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
    internal class GroupTraversedConsumer : Consumer<XliffElementTraversedMessage<Localization.Xliff.OM.Core.Group>>
    {
        private readonly IContextInfoContext _contextInfoContext;
        private readonly IStructureInfoContext _structureInfoContext;
        private readonly IWhitespaceNormalizationContext _normalizationContext;

        public GroupTraversedConsumer(IContextInfoContext contextInfoContext, IStructureInfoContext structureInfoContext, IWhitespaceNormalizationContext normalizationContext)
        {
            _contextInfoContext = contextInfoContext;
            _structureInfoContext = structureInfoContext;
            _normalizationContext = normalizationContext;
        }

        protected override void Consume(XliffElementTraversedMessage<Localization.Xliff.OM.Core.Group> message)
        {
            _contextInfoContext.LeaveCurrentContext();
            _structureInfoContext.RevertToParent();
            // Restores the enclosing group's value, so after a nested group ends the outer
            // group's setting applies again.
            _normalizationContext.XmlSpacePreserveExistsInGroupElement = _normalizationContext.XmlSpacePreserveInEnclosingGroups.Count > 0 && _normalizationContext.XmlSpacePreserveInEnclosingGroups.Pop();
        }
    }
}
