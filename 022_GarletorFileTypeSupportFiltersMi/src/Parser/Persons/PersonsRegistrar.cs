/*
 * Registers the persons routes, parser, configurations and context. PersonsContext is the only
 * single instance here, so PersonsRoute, PersonRoute and PersonsParser all share one context and
 * see each other's PersonPath. The other registrations resolve through the factory argument c each
 * time they are requested.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Persons
{
	internal static class PersonsRegistrar
	{
		public static void Register(Container container)
		{
			container.Register(c => new PersonsRoute(c.Resolve<PersonsContext>(), c.Resolve<PersonsParser>()));
			container.Register(c => new PersonRoute(c.Resolve<PersonsContext>()));
			// Because the context is shared, a PersonPath written by PersonsParser.Parse is the
			// value PersonsRoute passes on its next Handle call.
			container.Register(c => new PersonsContext()).AsSingleInstance();
			container.Register(c => new PersonsDispatchConfiguration(c));
			container.Register(c => new PersonsDispatcherConfiguration(c));
			container.Register(c => new PersonsParser(c.Resolve<IFileService>(), c.Resolve<DispatchingParserService>(), c.Resolve<PersonsDispatcherConfiguration>(), c.Resolve<ProgressTracker>(), c.Resolve<PersonsContext>()));
			container.Register(c => new PersonsDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<PersonsDispatchConfiguration>()));
		}
	}
}
