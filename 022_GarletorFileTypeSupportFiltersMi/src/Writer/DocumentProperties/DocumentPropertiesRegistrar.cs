/*
 * Registers the document properties writing pieces with the container, all wired to one shared
 * XlsxDocumentPropertiesWriterContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DocumentProperties
{
	internal static class DocumentPropertiesRegistrar
	{
		public static void Register(Container container)
		{
			// AsSingleInstance means the route and both writers resolved from this container get
			// the same context object, so the units the route adds are the ones the writers later
			// read.
			container
				.Register(c => new XlsxDocumentPropertiesWriterContext())
				.AsSingleInstance();

			container
				.Register(c => new DocumentPropertyParagraphUnitRoute(c.Resolve<XlsxDocumentPropertiesWriterContext>()));
			container
				.Register(c => new SummaryPropertiesWriter(c.Resolve<XlsxDocumentPropertiesWriterContext>(), c.Resolve<ExcelWriterContext>(), c.Resolve<SummaryPropertiesWriterService>()));
			container
				.Register(c => new CustomPropertiesWriter(c.Resolve<XlsxDocumentPropertiesWriterContext>(), c.Resolve<ExcelWriterContext>(), c.Resolve<CustomPropertiesWriterService>()));
		}
	}
}
