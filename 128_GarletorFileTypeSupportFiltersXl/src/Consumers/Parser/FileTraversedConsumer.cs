/*
 * Closes the state FileConsumer opened once an XLIFF file element has been fully traversed. It
 * leaves the current context-information scope, steps structure information back to its parent,
 * and clears the file-level xml:space preserve flag so the next file starts from false.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
    internal class FileTraversedConsumer : Consumer<XliffElementTraversedMessage<Localization.Xliff.OM.Core.File>>
    {
        private readonly IContextInfoContext _contextInfoContext;
        private readonly IStructureInfoContext _structureInfoContext;
        private readonly IWhitespaceNormalizationContext _normalizationContext;

        public FileTraversedConsumer(IContextInfoContext contextInfoContext, IStructureInfoContext structureInfoContext, IWhitespaceNormalizationContext normalizationContext)
        {
            _contextInfoContext = contextInfoContext;
            _structureInfoContext = structureInfoContext;
            _normalizationContext = normalizationContext;
        }

        protected override void Consume(XliffElementTraversedMessage<Localization.Xliff.OM.Core.File> message)
        {
            // Leaves the scope that FileConsumer entered through EnterFileContext.
            _contextInfoContext.LeaveCurrentContext();
            _structureInfoContext.RevertToParent();
            _normalizationContext.XmlSpacePreserveExistsInFileElement = false;
        }
    }
}
