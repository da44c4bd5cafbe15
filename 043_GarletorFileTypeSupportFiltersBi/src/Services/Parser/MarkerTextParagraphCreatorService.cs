/*
 * Builds the paragraph unit for a piece of marker text, which the main text refers to through a
 * placeholder id. It pushes the given context through ContextInfoManager, snapshots the context
 * stack into a new paragraph unit, pops the context again, and stores the placeholder id in the
 * unit's metadata.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser
{
    internal class MarkerTextParagraphCreatorService
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FilterProcessingContext _processingContext;
        private readonly ContextInfoManager _contextInfoManager;

        public MarkerTextParagraphCreatorService(FilterProcessingContext mifParserContext, GarletorFrameworkService garletorFrameworkService, ContextInfoManager contextInfoManager)
        {
            _processingContext = mifParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _contextInfoManager = contextInfoManager;
        }

        public IParagraphUnit CreateParagraphUnit(IContextInfo contextInfo, string placeholderId)
        {
            _contextInfoManager.PushContextAndStructureInfo(contextInfo);

            IParagraphUnit segment = _garletorFrameworkService.CreateParagraphUnit(_processingContext.ContextInformations,
                _processingContext.CurrentStructureInfo);

            // Removes the context pushed above once the paragraph unit has copied the stack.
            _processingContext.PopContextInfo();

            segment.DefaultContext().SetMetaData(FilterConstants.ReferencedMarkerPlaceholderIdMetaKey, placeholderId);
            return segment;
        }
    }
}
