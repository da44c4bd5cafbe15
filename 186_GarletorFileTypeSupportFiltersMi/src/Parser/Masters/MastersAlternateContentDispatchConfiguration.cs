/*
 * Supplies the routes used inside an mc:AlternateContent element on a master: one that dispatches
 * mc:Choice elements and the AlternateContent dispatch route itself, so a nested AlternateContent
 * matches again. Both are resolved on the first Routes call and the list is cached afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Masters
{
	internal class MastersAlternateContentDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		private List<IRoute<Entity>> _handlers;

		public MastersAlternateContentDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// Deferring the resolve avoids needing MastersAlternateContentDispatchRoute, which
			// takes this configuration, while this object is being constructed.
			if (_handlers == null)
			{
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<MastersChoiceTagDispatchRoute>(),
					_container.Resolve<MastersAlternateContentDispatchRoute>()
				};
			}

			return _handlers;
		}
	}
}
