/*
 * Runs before a worksheet is processed. It enters a context typed "garletor:worksheet" and sets
 * its structure info, named after the worksheet's reference. The post-process route later leaves
 * this context through the same ContextInfoService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
    internal class WorksheetStructureInfoPreProcessRoute : IRoute<PreProcessWorksheet>
    {
        private readonly ContextInfoService _contextInfoService;

        public WorksheetStructureInfoPreProcessRoute(ContextInfoService contextInfoService)
        {
            _contextInfoService = contextInfoService;
        }

        public bool CanHandle(PreProcessWorksheet preProcessWorksheet)
        {
            // Accepts every worksheet, so each one gets its own enclosing context.
            return true;
        }

        public void Handle(PreProcessWorksheet preProcessWorksheet)
        {
            var name = preProcessWorksheet.Reference.Name;
            _contextInfoService.EnterContextAndSetStructureInfo("garletor:worksheet", name);
        }
    }
}
