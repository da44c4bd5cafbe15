/*
 * Turns an ODS spreadsheet into HTML preview files by handing the work to the shared cells
 * converter, with the ODS tweaker given to the base class.
 */
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Cells;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Office.Excel.Html;
using System;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Ods
{
    internal class OdsToHtmlConverter : AbstractExcelToHtmlConverter
    {
        /// <summary>
        /// The base class receives a new ODS tweaker here, so each converter owns its own tweaker
        /// instance.
        /// </summary>
        public OdsToHtmlConverter()
            : base(new OdsHtmlPreviewTweaker())
        {
        }

        protected override void ConvertToHtml(string input, string targetFolder, bool showComments)
        {
            // Passes all three arguments through unchanged; the output is written into
            // targetFolder.
            CellsToHtmlConverter.Convert(input, targetFolder, showComments);
        }
    }
}
