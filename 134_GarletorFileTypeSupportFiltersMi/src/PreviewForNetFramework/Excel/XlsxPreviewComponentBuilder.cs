/*
 * Extends the default XLSX component builder with Excel interop previews. One OfficeInteropLoader
 * and one ExcelInteropFacade are created per builder and shared, together with the inherited
 * worksheet location processor, by every navigable Excel controller it builds. The facade receives
 * the sheet-names writer context only when the generator named Generator_NavigableExcelPreview is
 * built.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.Excel.Html;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.Helpers;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.Excel
{
    internal class XlsxPreviewComponentBuilder : XlsxPreviewDefaultComponentBuilder
    {
        private readonly OfficeInteropLoader _officeInteropLoader;
        private readonly ExcelInteropFacade _excelInteropFacade;

        public XlsxPreviewComponentBuilder(Func<IFileTypeManager> fileTypeManagerFactory,
            Func<Container, IFileGenerator> fileGeneratorFactory) 
            : base(fileTypeManagerFactory, fileGeneratorFactory)
        {
            _officeInteropLoader = new OfficeInteropLoader();
            // The facade shares the loader that each ExcelNavigablePreviewController uses for its
            // Excel version check.
            _excelInteropFacade = new ExcelInteropFacade(_worksheetLocationProcessor, _officeInteropLoader);
        }

        public override IAbstractGenerator BuildAbstractGenerator(string name, Container container)
        {
            if (name == "Generator_NavigableExcelPreview")
            {
                // Resolved from the container passed to this build; a later build with this name
                // replaces the facade's context.
                _excelInteropFacade.SheetNamesWriterContext = container.Resolve<Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames.SheetNamesWriterContext>();
            }

            // The base builder still builds the generator for every name, including this one.
            return base.BuildAbstractGenerator(name, container);
        }

        public IAbstractPreviewControl BuildPreviewControl(string name)
        {
            // A name not listed here yields null rather than an exception.
            switch (name)
            {
                case "PreviewControl_TargetRealtimeExcelNavigableBrowser":
                    return new ExcelNavigablePreviewController(_worksheetLocationProcessor, _officeInteropLoader, _excelInteropFacade);

                case "PreviewControl_Html":
                    return new XlsxInternalHtmlPreviewController();

                case "PreviewControl_HtmlSideBySide":
                    return new XlsxSideBySideHtmlPreviewController();

                default:
                    return null;
            }
        }

        public override IAbstractPreviewApplication BuildPreviewApplication(string name)
        {
            if (name == "PreviewApplication_ExternalPreview")
            {
                // The external preview uses an empty application path and the /x switch; any other
                // name yields null.
                return new MsOfficeExternalPreviewApplication { ApplicationPath = String.Empty, DdeSwitch = "/x" };
            }

            return null;
        }
    }
}
