/*
 * Wires the spreadsheet parsing routes into a dispatcher. Each message type (Entity,
 * EntityNotHandled, PreProcessWorksheet, PostProcessWorksheet) is mapped to route objects taken
 * from the container passed to the constructor. Configure is the only method, and it does nothing
 * but register. How each route is built and how long it lives are decided by the container, not
 * here.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Persons;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Archive
{
    class ExcelParserConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;
        public ExcelParserConfiguration(Container container)
        {
            _container = container;
        }
        public void Configure(IDispatcher dispatcher)
        {
            // Several routes share one message type. The order of these calls is the order in
            // which the dispatcher receives them, so moving a line within a group may change which
            // route sees a message first if the dispatcher keeps registration order.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
            dispatcher.RegisterRoute<EntityNotHandled>(_container.Resolve<NotHandledElementRoute>());
            // Worksheet pre-processing registers the structure-info route first, then the sheet
            // name route, then the route that loads the sheet's relationships.
            dispatcher.RegisterRoute<PreProcessWorksheet>(_container.Resolve<WorksheetStructureInfoPreProcessRoute>());
            dispatcher.RegisterRoute<PreProcessWorksheet>(_container.Resolve<SheetNameRoute>());
            dispatcher.RegisterRoute<PreProcessWorksheet>(_container.Resolve<LoadWorksheetRelationshipsRoute>());
            // Post-processing registers persons before comments and threaded comments, then pivot
            // tables and the grid, with the structure-info post route last.
            dispatcher.RegisterRoute<PostProcessWorksheet>(_container.Resolve<PersonsRoute>());
            dispatcher.RegisterRoute<PostProcessWorksheet>(_container.Resolve<CommentsRoute>());
            dispatcher.RegisterRoute<PostProcessWorksheet>(_container.Resolve<ThreadedCommentsRoute>());
            dispatcher.RegisterRoute<PostProcessWorksheet>(_container.Resolve<PivotTablesRoute>());
            dispatcher.RegisterRoute<PostProcessWorksheet>(_container.Resolve<ProcessSheetGridRoute>());
            dispatcher.RegisterRoute<PostProcessWorksheet>(_container.Resolve<WorksheetStructureInfoPostProcessRoute>());
        }
    }
}
