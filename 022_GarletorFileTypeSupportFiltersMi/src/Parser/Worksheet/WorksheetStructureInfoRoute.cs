/*
 * Gives each worksheet a structure context named by the sheet. The context is entered before the
 * worksheet is processed and left after it, so the two handlers must run as a pair.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
    internal class WorksheetStructureInfoRoute
    {
        private readonly ContextInfoService _contextInfoService;

        public WorksheetStructureInfoRoute(ContextInfoService contextInfoService)
        {
            _contextInfoService = contextInfoService;
        }

        public void Handle(PreProcessWorksheet preProcessWorksheet)
        {
            var worksheetName = preProcessWorksheet.Reference.Name;
            _contextInfoService.EnterContextAndSetStructureInfo("garletor:worksheet", worksheetName);
        }

        public void Handle(PostProcessWorksheet postProcessWorksheet)
        {
            // Takes no data from the event and leaves whichever context is current.
            _contextInfoService.LeaveCurrentContextAndStructureInfo();
        }

    }
}
