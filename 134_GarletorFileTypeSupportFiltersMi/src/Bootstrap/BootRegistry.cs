/*
 * Builds the dependency container for the filters: core and shared registrations are added first,
 * then a scope context route and a framework service are registered on top, and the filled
 * container is returned. Each registration is a factory lambda, so nothing is constructed while
 * this method runs.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
	using System;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContextInformation;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
	using global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word;

	internal static class BootRegistry
	{
		public static Container Configure()
		{
			var container = new Container();

			CoreRegistrar.Register(container);

			SharedRegistrar.Register(container);

			// The route's two dependencies, a function from a markup entity to a string and the
			// entity scope context, are resolved only when this factory runs, so both must be
			// registered by then.
			container.Register(c => new ScopeContextRoute(c.Resolve<Func<global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity, string>>(), c.Resolve<EntityScopeContext>()));

			// A framework service over a document item factory of its own; the parser and the writer
			// replace it with one over the item factory of their conversion.
			container.Register(c => new GarletorFrameworkService());

			return container;
		}
	}
}
