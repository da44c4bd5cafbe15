/*
 * Route that takes the shared-strings table element, sst, and hands its contents to a nested set
 * of routes. When an entity matches, Handle marks it handled in the shared DispatchContext. It
 * then asks ActiveDispatchRoutesService to process that entity type with
 * SharedStringsTableDispatchConfiguration, whose route list includes this route itself.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings
{
	internal class SharedStringTableDispatchRoute : IRoute<Entity>
	{
		#region Fields

		private readonly DispatchContext _dispatchContext;
		private readonly SharedStringsTableDispatchConfiguration _dispatchConfiguration;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

		#endregion

		#region Constructors

		public SharedStringTableDispatchRoute(DispatchContext dispatchContext, SharedStringsTableDispatchConfiguration dispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
		{
			_dispatchContext = dispatchContext;
			_dispatchConfiguration = dispatchConfiguration;
			_activeDispatchRoutesService = activeDispatchRoutesService;
		}

		#endregion

		#region Public Methods

		public bool CanHandle(Entity entity)
		{
			// The check is ordinal and case-sensitive, and it accepts both start and end tags,
			// unlike SharedStringsXmlNamespaceRoute, which rejects end tags.
			if (!string.Equals(entity.LocalName, "sst", StringComparison.Ordinal))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			_dispatchContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}

		#endregion
	}
}
