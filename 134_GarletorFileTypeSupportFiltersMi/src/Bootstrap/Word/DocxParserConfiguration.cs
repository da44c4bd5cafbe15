using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word
{
    /// <summary>
    /// The routes the parser's dispatcher gives every entity of every part it reads, in this order:
    /// the scopes and batches first, then the roots of the parts (notes, comments, relationships,
    /// diagram data and drawing, settings, the document and its headers and footers, styles,
    /// numbering, glossary), then the routes of the part being read (the active configuration),
    /// then the context information; and the routes of the messages the routes publish.
    /// </summary>
    internal class DocxParserConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public DocxParserConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ElementScopeRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<EntityBatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TableBatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<MarkWhitespaceAsHandledRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<SwitchReferenceContentRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<OfficeMathReferenceContentRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<EndnotesDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<FootnotesDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<CommentsDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<RelationshipsDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DiagramDataModelDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DrawingPersistLayoutDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<SettingsDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<RunStyleInParagraphPropertiesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ComplexFieldValidationRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<FileRootEntitiesRouter>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<WordDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ContextInformationRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<SwitchBackReferenceContentRoute>());

            // Unhandled entities and processed paragraph units arrive as messages of their own.
            dispatcher.RegisterRoute<EntityNotHandled>(_container.Resolve<NotHandledElementRoute>().Handle);
            dispatcher.RegisterRoute<ParagraphUnitProcessed>(_container.Resolve<ParagraphUnitProcessedRoute>());
        }
    }
}
