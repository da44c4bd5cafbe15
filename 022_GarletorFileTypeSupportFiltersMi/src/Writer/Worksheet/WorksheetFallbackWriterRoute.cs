/*
 * Catch-all worksheet route that copies any entity the other routes did not handle straight into
 * the worksheet output.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet
{
	internal class WorksheetFallbackWriterRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly WorksheetWriterContext _worksheetWriterContext;

		public WorksheetFallbackWriterRoute(DispatchContext dispatchContext, WorksheetWriterContext worksheetWriterContext)
		{
			_dispatchContext = dispatchContext;
			_worksheetWriterContext = worksheetWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
		{
			// An entity already handled by another route is not written again, and the flag is
			// cleared here so the next entity starts out unhandled.
			if (_dispatchContext.IsEntityHandled)
			{
				_dispatchContext.InvalidateEntityHandled();
				return;
			}

			// Writes the entity's text form unchanged through the shared worksheet writer.
			_worksheetWriterContext.WorksheetWriter.Write(entity.ToString());
		}
	}
}
