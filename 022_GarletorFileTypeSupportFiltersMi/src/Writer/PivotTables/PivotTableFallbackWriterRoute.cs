/*
 * Writes every entity that no earlier pivot-table route has already written, and resets the shared
 * IsEntityHandled flag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
	internal class PivotTableFallbackWriterRoute : IRoute<Entity>
	{
		private readonly PivotTableWriterContext _pivotTableWriterContext;

		public PivotTableFallbackWriterRoute(PivotTableWriterContext pivotTableWriterContext)
		{
			_pivotTableWriterContext = pivotTableWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
		{
			// Skipping and clearing here makes each entity start out unhandled, which works only
			// if this route runs after the routes that set the flag.
			if (_pivotTableWriterContext.IsEntityHandled)
			{
				_pivotTableWriterContext.IsEntityHandled = false;
				return;
			}
			_pivotTableWriterContext.MarkupWriter.Write(entity.ToString());
		}
	}
}
