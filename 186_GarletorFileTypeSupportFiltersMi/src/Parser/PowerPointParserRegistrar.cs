/*
 * Fills a dependency container with the services the PowerPoint parser needs. Two quick-tag
 * services are registered directly, then one area registrar is called per parser concern, among
 * them context, archive, document properties, slides, drawings, tables, charts, fields,
 * hyperlinks, equations and comments. Every area registrar gets the same container, so types
 * registered in one area can be resolved by components from another. Register must run before
 * anything is resolved from the container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.QuickTags;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser
{
    internal static class PowerPointParserRegistrar
    {
        public static void Register(Container container)
        {
            container.Register(c => new QuickTagMetadataRepository());
            // AsSingleInstance makes every resolver share one PptxQuickTagBuilder, which is built
            // over the QuickTagMetadataRepository resolved when the builder is first created.
            container.Register(c => new PptxQuickTagBuilder(c.Resolve<QuickTagMetadataRepository>())).AsSingleInstance();

            Context.PowerPointContextRegistrar.Register(container);
            Archive.PowerPointArchiveRegistrar.Register(container);
            DocumentProperties.DocumentPropertiesRegistrar.Register(container);
            Presentation.PresentationRegistrar.Register(container);
            SlideTemplates.SlideTemplatesRegistrar.Register(container);
            SlideMasters.SlideMastersRegistrar.Register(container);
            SlideLayouts.SlideLayoutsRegistrar.Register(container);
            HandoutMaster.HandoutMasterRegistrar.Register(container);
            NotesMaster.NotesMasterRegistrar.Register(container);
            Notes.NotesRegistrar.Register(container);
            Slides.SlidesRegistrar.Register(container);
            Drawings.DrawingsRegistrar.Register(container);
            Tables.TablesRegistrar.Register(container);
            Diagrams.DiagramsRegistrar.Register(container);
            Charts.ChartsRegistrar.Register(container);
            Charts.UserShapes.UserShapesRegistrar.Register(container);
            EmbeddedFiles.EmbeddedFilesRegistrar.Register(container);
            Fields.FieldsRegistrar.Register(container);
            Hyperlinks.HyperlinksRegistrar.Register(container);
            SlideContentLocation.SlideContentLocatorRegistrar.Register(container);
            Equations.MathRegistrar.Register(container);
            Comments.CommentsRegistrar.Register(container);
            Masters.MastersRegistrar.Register(container);
            ModernComments.ModernCommentsRegistrar.Register(container);
        }
    }
}
