/*
 * Wires up cell reading for a sheet in the container. It registers the shared state for the cell
 * and the paragraph unit, the routes that react to a cell, its formula and its numeric value, the
 * formatting services, and the service that outputs a cell as a paragraph unit. Each factory
 * builds its object from other registrations, so EntityScopeContext, ExcelParserContext,
 * StylesContext, GarletorFrameworkService and the other resolved types must be registered in the
 * same container by other registrars.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Persons;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells
{
    /// <summary>
    /// Registers what reads the cells of a sheet and outputs their content: the cell being read,
    /// its routes, its formatting and the paragraph unit output.
    /// </summary>
    internal static class CellsRegistrar
    {
        public static void Register(Container container)
        {
            // Registered as a single instance because the cell route, both value routes and both
            // formatting services take CellContext, so they share one record of the cell being
            // read.
            container.Register(c => new CellContext()).AsSingleInstance();
            // Also a single instance, because CellParagraphFormattingService and
            // CellParagraphUnitOutputService both take it, and the output service reads its
            // ParagraphFormatting when it builds the paragraph unit.
            container.Register(c => new ParagraphUnitContext()).AsSingleInstance();
            container.Register(c => new CellRoute(c.Resolve<CellContext>(), c.Resolve<EntityScopeContext>(), c.Resolve<ExcelParserContext>(), c.Resolve<CellLocationService>()));
            container.Register(c => new CellFormulaRoute(c.Resolve<CellContext>(), c.Resolve<EntityScopeContext>()));
            container.Register(c => new NumericCellValueRoute(c.Resolve<CellContext>(), c.Resolve<EntityScopeContext>(), c.Resolve<ExcelParserContext>(), c.Resolve<XlsxTextConversionService>()));
            container.Register(c => new NumericCellValueContainerBuilder(c.Resolve<GarletorFrameworkService>(), c.Resolve<CellParagraphFormattingService>(),
                c.Resolve<CellFormattingService>(), c.Resolve<TextToAbstractMarkupDataConverter>()));
            container.Register(c => new CellFormattingService(c.Resolve<CellContext>(), c.Resolve<StylesContext>()));
            container.Register(c => new CellParagraphFormattingService(c.Resolve<ParagraphUnitContext>(), c.Resolve<ExcelParserContext>(), c.Resolve<CellContext>(),
                c.Resolve<StylesContext>(), c.Resolve<FormattingMapper>(), c.Resolve<FontColorMapper>(), c.Resolve<CellFormattingService>()));
            // The route that marks the tags a string item's run dispatch leaves to others, for the
            // names it is given.
            container.Register<Strings.MarkEntityHandledRoute, string[]>((c, localNames) => new Strings.MarkEntityHandledRoute(c.Resolve<DispatchContext>(), localNames));
            // The content handler is passed as a factory, and OutputParagraphUnitContent calls it
            // for each paragraph unit it outputs instead of holding on to one handler.
            container.Register(c => new CellParagraphUnitOutputService(c.Resolve<Func<IBilingualContentHandler>>(), c.Resolve<GarletorFrameworkService>(),
                c.Resolve<ContextInfoContext>(), c.Resolve<ParagraphUnitContext>(), c.Resolve<ISourceLanguageProvider>(),
                c.Resolve<ThreadedCommentTextContext>(), c.Resolve<PersonsContext>()));
        }
    }
}
