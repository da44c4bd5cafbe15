/*
 * Autofac module for the services that open, validate and read a workbook and convert cell content
 * in both directions. ExcelService is single-instance per container; every other registration
 * creates a new object on each resolve.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Formatting;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ContentExtractors;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services.OpenXmlSdk;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ReaderContentProcessors;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ReaderContentProcessors.Converters;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services.WriterContentProcessors;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services.WriterContentProcessors.Converters;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Bootstrap
{
    /// <summary>
    /// The services that open, read and write a workbook's parts and turn cell content into markup and back.
    /// </summary>
    internal class ServicesModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // One ExcelService per container, shared by everything that resolves it there.
            builder.RegisterType<ExcelService>().As<IExcelService>().SingleInstance();
            builder.RegisterType<SpreadsheetDocumentService>().As<ISpreadsheetDocument>();
            builder.RegisterType<OpenXmlValidatorService>().As<IOpenXmlValidator>();
            builder.RegisterType<EncryptedArchiveDetector>().As<IEncryptedArchiveDetector>();
            builder.RegisterType<ColumnIndexMapperService>().As<IColumnIndexMapperService>();
            // UsingConstructor with no types makes Autofac pick the parameterless constructor,
            // even if another one could be satisfied.
            builder.RegisterType<GarletorFrameworkService>().As<IGarletorFrameworkService>().UsingConstructor();
            builder.RegisterType<AbstractMarkupDataExtractorService>().As<IAbstractMarkupDataExtractorService>();

            // Registered without As, so these can be resolved only by their concrete class, as
            // constructor dependencies of other components.
            builder.RegisterType<ThemeExtractor>();
            builder.RegisterType<ColorSchemeExtractor>();
            builder.RegisterType<StylesExtractor>();
            builder.RegisterType<FontsExtractor>();
            builder.RegisterType<CellFormatsExtractor>();
            builder.RegisterType<StringItemExtractor>();

            // Reader-side converters, also registered by concrete class and created anew for each
            // dependent.
            builder.RegisterType<FontColorMapper>();
            builder.RegisterType<RunPropertiesToFormattingGroupMapper>();
            builder.RegisterType<TagPairContentDisplayFormatterService>();
            builder.RegisterType<CfTagPairBuilder>();
            builder.RegisterType<RunPropertiesTagPairMerger>();
            builder.RegisterType<SpecialCharactersConvertor>();
            builder.RegisterType<SymbolFontConverter>();
            builder.RegisterType<TextToAbstractMarkupDataConverter>();
            builder.RegisterType<StringItemProcessor>();
            builder.RegisterType<CellContentProcessor>();

            // Writer-side services, also registered by concrete class.
            builder.RegisterType<XlsxTextConversionService>();
            builder.RegisterType<WriterFormattingMapper>();
            builder.RegisterType<SharedStringItemProcessor>();
            builder.RegisterType<CommentsWriterService>();
        }
    }
}
