/*
 * Registers the factories for parsing legacy drawings and for signature-line routes and output.
 * Each registration is a lambda that resolves its own dependencies from the container when it is
 * called. OldShapeContext is the only registration marked AsSingleInstance, and it is resolved by
 * OldShapeRoute, AnchorValueRoute and SignatureLineRoute.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SignatureLines
{
	internal static class SignatureLineRegistrar
	{
		public static void Register(Container container)
		{
			// There are two separate configurations: the Dispatch one goes to
			// LegacyDrawingDispatchRoute and the Dispatcher one goes to LegacyDrawingParser.
			container.Register(c => new LegacyDrawingDispatchConfiguration(c));
			container.Register(c => new LegacyDrawingDispatcherConfiguration(c));
			container.Register(c => new LegacyDrawingDispatchRoute(
				c.Resolve<DispatchContext>(),
				c.Resolve<ActiveDispatchRoutesService>(),
				c.Resolve<LegacyDrawingDispatchConfiguration>()));
			container.Register(c => new LegacyDrawingRoute(
				c.Resolve<ExcelParserContext>(),
				c.Resolve<WorksheetRelationshipsContext>(),
				c.Resolve<LegacyDrawingParser>()));
			// The method group c.Resolve<IBilingualContentHandler> is passed, not its result, so
			// it fills the service's factory and the handler is resolved each time a unit is
			// output.
			container.Register(c => new SignatureLineParagraphUnitOutputService(
				c.Resolve<ContextInfoContext>(),
				c.Resolve<GarletorFrameworkService>(),
				c.Resolve<IBilingualContentHandler>));
			// As a single instance, the shape values written by SignatureLineRoute sit in the same
			// context that the other shape routes resolve.
			container.Register(c => new OldShapeContext()).AsSingleInstance();
			container.Register(c => new OldShapeRoute(
				c.Resolve<OldShapeContext>(),
				c.Resolve<ExcelParserContext>(),
				c.Resolve<XlsxTextConversionService>(),
				c.Resolve<CssParsingService>(),
				c.Resolve<IllustrationReferencesContext>()));
			container.Register(c => new LegacyDrawingParser(
				c.Resolve<IFileService>(),
				c.Resolve<DispatchingParserService>(),
				c.Resolve<LegacyDrawingDispatcherConfiguration>(),
				c.Resolve<ProgressTracker>()));
			container.Register(c => new AnchorValueRoute(
				c.Resolve<OldShapeContext>(),
				c.Resolve<EntityScopeContext>()));
			container.Register(c => new SignatureLineRoute(
				c.Resolve<OldShapeContext>(),
				c.Resolve<ExcelParserContext>(),
				c.Resolve<XlsxTextConversionService>()));
		}
	}
}
