/*
 * Decides whether a workbook can go through the bilingual Excel filter by asking IExcelService
 * about the file at FilePath. IsFileSupported first checks the archive state. Only if the archive
 * is neither corrupt nor password protected does it check whether the workbook has no cells. Each
 * failure reports one error from the resource strings and returns false, so at most one error is
 * reported per call.
 */
#region Using Directives
using Garletor.FileTypeSupport.Filters.BilingualExcel.Resources;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services;
using Garletor.Core.Settings;

#endregion

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Sniffer
{
    internal class ExcelSniffer : BilingualExcelSniffer
    {
        #region Private Variables

        private readonly IExcelService _excelService;

        #endregion Private Variables

        #region Constructor/Destructor

        public ExcelSniffer(IExcelService excelService)
        {
            _excelService = excelService;
        }

        #endregion Constructor/Destructor

        #region Overrides of SnifferBase

        protected override bool IsFileSupported()
        {
            // This must run before the checks below, because the service queries take no path
            // argument and work on this property.
            _excelService.FilePath = FilePath;

            // Any ArchiveState other than Corrupt or PasswordProtected falls through to the cell
            // check.
            switch (ArchiveStructureStatus())
            {
                case ArchiveState.Corrupt:
                    ReportInvalidArchiveStructure();
                    return false;
                case ArchiveState.PasswordProtected:
                    ReportFileProtectedByPassword();
                    return false;
            }

            if (IsFileWithoutCells())
            {
                ReportDocumentWithoutCells();
                return false;
            }

            return true;
        }

        private ArchiveState ArchiveStructureStatus()
        {
            return _excelService.ArchiveStructureStatus();
        }

        private bool IsFileWithoutCells()
        {
            return _excelService.IsFileWithoutCells();
        }

        private void ReportInvalidArchiveStructure()
        {
            ReportError(ErrorStringResources.ReportInvalidArchiveStructure);
        }

        private void ReportFileProtectedByPassword()
        {
            ReportError(ErrorStringResources.ReportFileProtectedByPassword);
        }
        private void ReportDocumentWithoutCells()
        {
            ReportError(ErrorStringResources.ReportDocumentWithoutCells);
        }

        /// <summary>
        /// This filter reads no settings from the group, so the override is left empty.
        /// </summary>
        protected override void InitializeSettings(ISettingsGroup settingsGroup)
        {
        }

        #endregion
    }
}
