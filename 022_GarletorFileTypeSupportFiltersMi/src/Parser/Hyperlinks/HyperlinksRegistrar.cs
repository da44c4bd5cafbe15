/*
 * Registers container factories for the hyperlink dispatch configuration, the dispatch route, the
 * hyperlink route and the hyperlink paragraph-unit output service. Each factory resolves its own
 * dependencies from the container only when it is invoked.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Hyperlinks
{
	internal static class HyperlinksRegistrar
	{
		public static void Register(Container container)
		{
			container.Register(c =>
			new HyperlinksDispatchConfiguration(c));

			container.Register(c =>
				new HyperlinksDispatchRoute(
					c.Resolve<Context.ExcelParserContext>(),
					c.Resolve<DispatchContext>(),
					c.Resolve<ActiveDispatchRoutesService>(),
					c.Resolve<HyperlinksDispatchConfiguration>()));

			container.Register(c =>
				new HyperlinkRoute(
					c.Resolve<Context.ExcelParserContext>(),
					c.Resolve<Worksheet.WorksheetRelationshipsContext>(),
					c.Resolve<XlsxTextConversionService>(),
                    c.Resolve<Common.Cells.CellRangeVisibilityChecker>()));

			container.Register(c =>
            new HyperlinkParagraphUnitOutputService(
					c.Resolve<ContextInfoContext>(),
					c.Resolve<GarletorFrameworkService>(),
					c.Resolve<IBilingualContentHandler>,
					c.Resolve<XlsxTextConversionService>()));
		}
	}
}
