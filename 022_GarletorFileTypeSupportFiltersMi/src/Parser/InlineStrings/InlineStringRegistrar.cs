/*
 * Registers factory delegates for the inline-string parsing types. Each delegate builds its object
 * from dependencies resolved through the container passed to it. InlineStringsContext is the only
 * registration here marked AsSingleInstance. StoreInlineStringRoute and
 * StoreInlineStringEntityRoute both take it as a dependency.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.InlineStrings
{
    internal static class InlineStringRegistrar
    {
        public static void Register(Container container)
        {
            container.Register(c => new InlineStringsContext()).AsSingleInstance();
            // The configuration receives the container itself rather than resolved routes, so its
            // routes are resolved only when Routes is first called.
            container.Register(c => new InlineStringDispatchConfiguration(c));
            container.Register(c => new InlineStringDispatchRoute(c.Resolve<Cells.CellContext>(), c.Resolve<Core.Services.ActiveDispatchRoutesService>(), c.Resolve<InlineStringDispatchConfiguration>()));
            container.Register(c => new InlineStringRoute(c.Resolve<Strings.StringItemContext>()));
            container.Register(c => new InlineStringParagraphUnitOutputRoute(c.Resolve<Cells.CellContext>(), c.Resolve<Context.ExcelParserContext>(), c.Resolve<Strings.StringItemContext>(), c.Resolve<Cells.CellParagraphUnitOutputService>(), c.Resolve<Strings.StringItemContainerBuilder>()));
            container.Register(c => new StoreInlineStringDispatchConfiguration(c));
            container.Register(c => new StoreInlineStringDispatchRoute(c.Resolve<Cells.CellContext>(), c.Resolve<Core.Services.ActiveDispatchRoutesService>(), c.Resolve<StoreInlineStringDispatchConfiguration>()));
            container.Register(c => new StoreInlineStringRoute(c.Resolve<Cells.CellContext>(), c.Resolve<InlineStringsContext>(), c.Resolve<Context.ExcelParserContext>()));
            container.Register(c => new StoreInlineStringEntityRoute(c.Resolve<InlineStringsContext>()));
            container.Register(c => new InlineStringsDispatcherConfiguration(c));
        }
    }
}
