/*
 * Wires the shared-strings parser types into the container, where each Register call supplies a
 * lambda that builds the type from dependencies resolved through c. Only
 * SharedStringsParserContext is marked AsSingleInstance. Every route and service that resolves it
 * therefore shares one parser context and, through it, one cache of SharedStringParagraphItem
 * values keyed by string. The other registrations carry no such marker.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings.Containers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings
{
	internal static class SharedStringsRegistrar
	{
		#region Public Methods

		public static void Register(Container container)
		{
			container.Register(c => new SharedStringsParserContext(c.Resolve<Core.Common.Caching.ICache<string, SharedStringParagraphItem>>())).AsSingleInstance();
			
			// The table configuration is given the container itself because it resolves its routes
			// on its first Routes call rather than here.
			container.Register(c => new SharedStringsTableDispatchConfiguration(c));
			container.Register(c => new SharedStringTableDispatchRoute(c.Resolve<Core.Context.DispatchContext>(), c.Resolve<SharedStringsTableDispatchConfiguration>(), c.Resolve<Core.Services.ActiveDispatchRoutesService>()));

			// c.Resolve<IPersistentFileConversionProperties> is passed as a method group without
			// parentheses, so the route receives a delegate and resolves the properties each time
			// it calls it, not once at construction.
			container.Register(c => new SharedStringsXmlNamespaceRoute(c.Resolve<Framework.NativeApi.IPersistentFileConversionProperties>, c.Resolve<Core.Services.XmlNamespaceService>()));

			container.Register(c => new SharedStringItemContentDispatchRoute(c.Resolve<Core.Context.DispatchContext>(), c.Resolve<SharedStringItemContentDispatchConfiguration>(), c.Resolve<Core.Services.ActiveDispatchRoutesService>()));

			container.Register(c => new SharedStringsItemDispatchRoute(c.Resolve<Core.Context.DispatchContext>(), c.Resolve<SharedStringsItemDispatchConfiguration>(), c.Resolve<Core.Services.ActiveDispatchRoutesService>()));
			container.Register(c => new SharedStringItemRoute(c.Resolve<SharedStringsParserContext>()));

			container.Register(c => new SharedStringItemContentRoute(c.Resolve<SharedStringsParserContext>(), c.Resolve<Core.Context.DispatchContext>()));
			container.Register(c => new SharedStringContainerService(c.Resolve<StringItemContext>(), c.Resolve<SharedStringsParserContext>(), c.Resolve<Core.Context.EntityScopeContext>(), c.Resolve<SharedStringsContainerDispatcherConfiguration>(), c.Resolve<StringItemContainerBuilder>(), c.Resolve<Core.Context.ParagraphUnitContext>()));

			container.Register(c => new SharedStringsItemDispatchConfiguration(c));
			container.Register(c => new SharedStringsContainerDispatcherConfiguration(c));
			container.Register(c => new SharedStringItemContentDispatchConfiguration(c));

			// The persistent properties are again passed as a delegate rather than a resolved
			// instance, while the cell, scope, parser and Excel contexts are resolved when the
			// route is built.
			container.Register(c => new SharedStringCellValueRoute(c.Resolve<Framework.NativeApi.IPersistentFileConversionProperties>, c.Resolve<Excel.Parser.Cells.CellContext>(), c.Resolve<Core.Context.EntityScopeContext>(), c.Resolve<SharedStringsParserContext>(), c.Resolve<Context.ExcelParserContext>()));
		}

		#endregion
	}
}
