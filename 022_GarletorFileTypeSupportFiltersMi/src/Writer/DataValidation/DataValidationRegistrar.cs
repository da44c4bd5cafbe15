/*
 * Registers the data validation writer pieces in the container. It adds one shared
 * DataValidationWriterContext, which the paragraph route fills from translated text. The two
 * element routes then use that context when the worksheet's dataValidation markup is rewritten.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DataValidation
{
    internal static class DataValidationRegistrar
    {
        public static void Register(Container container)
        {
            // A single instance is needed so every route sees the same stored validations;
            // per-resolve instances would leave the writer routes with an empty context.
            container.Register(c => new DataValidationWriterContext()).AsSingleInstance();

            container.Register(c => new DataValidationWriterRoute(c.Resolve<DataValidationWriterContext>(), c.Resolve<WorksheetWriterContext>(), c.Resolve<Core.Context.DispatchContext>(), c.Resolve<XlsxTextConversionService>()));
            // The method group is passed as a Func, so the message reporter is resolved when a
            // warning is reported rather than at construction.
            container.Register(c => new DataValidationParagraphRoute(c.Resolve<DataValidationWriterContext>(), c.Resolve<ParagraphUnitTextExtractor>(), c.Resolve<MessageReporterService>));
            container.Register(c => new DataValidationFormulaWriterRoute(c.Resolve<Core.Context.DispatchContext>(), c.Resolve<DataValidationWriterContext>(), c.Resolve<WorksheetWriterContext>(), c.Resolve<XlsxTextConversionService>()));
        }
    }
}
