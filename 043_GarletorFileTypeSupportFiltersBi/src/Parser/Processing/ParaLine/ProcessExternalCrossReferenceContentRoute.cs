/*
 * Outputs the postponed content of an external cross reference as its own paragraph. Handle
 * brackets the output with context pushes and pops. A paragraph context for the message's
 * paragraph formatting goes first, then the cross-reference-content context. The processor writes
 * the paragraph, and the contexts are popped in reverse order.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine
{
    internal class ProcessExternalCrossReferenceContentRoute : FilterRoute<ExternalCrossReferenceContent>
    {
        private readonly ExternalCrossReferenceContentProcessor _externalCrossReferenceContentProcessor;
        private readonly ContextInfoManager _contextInfoManager;

        public ProcessExternalCrossReferenceContentRoute(ExternalCrossReferenceContentProcessor externalCrossReferenceContentProcessor, ContextInfoManager contextInfoManager)
        {
            _externalCrossReferenceContentProcessor = externalCrossReferenceContentProcessor;
            _contextInfoManager = contextInfoManager;
        }

        protected override bool CanHandle(ExternalCrossReferenceContent message)
        {
            return true;
        }

        protected override void Handle(ExternalCrossReferenceContent message)
        {
            _contextInfoManager.PushParagraphContextWhenNeeded(message.Pgf);
            _contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.CrossReferenceContent);

            // Output must sit between the pushes and pops so the paragraph is emitted under both
            // contexts.
            _externalCrossReferenceContentProcessor.OutputParagraphWithCrossReferenceContent(message);

            // Pops mirror the pushes in reverse; dropping one would leave a stale context on the
            // stack for later paragraphs.
            _contextInfoManager.PopContextAndStructureInfo();
            _contextInfoManager.PopParagraphContextWhenNeeded();
        }
    }
}
