/*
 * Registers the Excel parser's shared context objects in the dependency container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context
{
	internal static class ExcelContextRegistrar
	{
		public static void Register(Container container)
		{
			container.Register(c => new StylesContext()).AsSingleInstance();
			container.Register(c => new ExcelParserContext()).AsSingleInstance();
			// Resolves ExcelParserContext instead of constructing one, so the provider and the
			// context are the same single instance.
			container.Register<ISourceLanguageProvider>(c => c.Resolve<ExcelParserContext>());
		}
	}
}
