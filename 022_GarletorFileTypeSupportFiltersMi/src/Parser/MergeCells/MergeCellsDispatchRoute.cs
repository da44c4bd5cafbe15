/*
 * Recognizes a mergeCells entity and hands its processing to ActiveDispatchRoutesService together
 * with the merge-cell route configuration.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.MergeCells
{
	internal class MergeCellsDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly MergeCellsDispatchConfiguration _mergeDispatchConfiguration;

		public MergeCellsDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, MergeCellsDispatchConfiguration mergeDispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_mergeDispatchConfiguration = mergeDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// The comparison is ordinal and therefore case-sensitive, so "MergeCells" is not
			// handled.
			if (!string.Equals(entity.LocalName, "mergeCells", StringComparison.Ordinal))
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			// The entity is marked handled in the shared DispatchContext before the nested
			// processing starts. The configuration's routes, which include this route and
			// MergeCellRoute, are then applied for entity.EntityType.
			_dispatchContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _mergeDispatchConfiguration);
		}
	}
}
