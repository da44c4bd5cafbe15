/*
 * Builds one paragraph unit inside a temporary paragraph context. The context is entered, a bare
 * unit is created, stored context and structure information are attached, the unit is passed to
 * the builder context, and the context is left.
 */
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
    internal class ParagraphUnitPreparationService
    {
        private readonly ContextInfoContext _contextInfoContext;
        private readonly ParagraphUnitBuilderContext _paragraphUnitBuilderContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ContextInfoService _contextInfoService;

        public ParagraphUnitPreparationService(ContextInfoContext contextInfoContext,
            ParagraphUnitBuilderContext paragraphUnitBuilderContext, GarletorFrameworkService garletorFrameworkService,
            ContextInfoService contextInfoService)
        {
            _contextInfoContext = contextInfoContext;
            _paragraphUnitBuilderContext = paragraphUnitBuilderContext;
            _garletorFrameworkService = garletorFrameworkService;
            _contextInfoService = contextInfoService;
        }

        public void PrepareParagraphUnitWithStructureAndContextInformation()
        {
            // This enter is paired with the leave at the end of the method, with no try/finally,
            // so an exception in between skips the leave.
            _contextInfoService.EnterContext("garletor:paragraph", null);
            IParagraphUnit paragraphUnit = _garletorFrameworkService.CreateParagraphUnitWithoutContextInfo();
            // The unit is created without context information, so this call is what attaches it.
            _contextInfoContext.AddStoredContextInfoToParagraphUnit(paragraphUnit);
            _contextInfoContext.SetStructureInformationFor(paragraphUnit);
            // The builder context only receives the unit after both context and structure
            // information are set on it.
            _paragraphUnitBuilderContext.PrepareParagraphUnit(paragraphUnit);
            _contextInfoService.LeaveCurrentContext();
        }
    }
}
