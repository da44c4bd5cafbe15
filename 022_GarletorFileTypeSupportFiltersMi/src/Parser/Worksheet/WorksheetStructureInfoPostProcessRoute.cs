/*
 * Runs after a worksheet has been processed and leaves the context that the pre-process route
 * entered for it. The enter and leave calls are paired on the same ContextInfoService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
    internal class WorksheetStructureInfoPostProcessRoute : IRoute<PostProcessWorksheet>
    {
        private readonly ContextInfoService _contextInfoService;

        public WorksheetStructureInfoPostProcessRoute(ContextInfoService contextInfoService)
        {
            _contextInfoService = contextInfoService;
        }

        public bool CanHandle(PostProcessWorksheet postProcessWorksheet)
        {
            // Always true, so the leave runs for every worksheet and mirrors the unconditional
            // enter.
            return true;
        }

        public void Handle(PostProcessWorksheet postProcessWorksheet)
        {
            _contextInfoService.LeaveCurrentContextAndStructureInfo();
        }
    }
}
