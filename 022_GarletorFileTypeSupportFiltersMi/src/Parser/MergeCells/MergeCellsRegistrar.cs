/*
 * Registers factories for the merge-cell routes and their configuration. Each lambda resolves its
 * dependencies only when invoked, so the configuration can be registered after the route that
 * depends on it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.MergeCells
{
	internal static class MergeCellsRegistrar
	{
		public static void Register(Container container)
		{
			container.Register(c => new MergeCellRoute(container.Resolve<ExcelParserContext>()));
			container.Register(c => new MergeCellsDispatchRoute(container.Resolve<DispatchContext>(), container.Resolve<ActiveDispatchRoutesService>(), container.Resolve<MergeCellsDispatchConfiguration>()));
			container.Register(c => new MergeCellsDispatchConfiguration(container));
		}
	}
}
