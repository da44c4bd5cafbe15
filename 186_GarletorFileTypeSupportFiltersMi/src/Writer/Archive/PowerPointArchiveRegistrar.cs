/*
 * Registers factories with the dependency container for the path identifiers and the ArchiveWriter
 * that drive the PowerPoint write. Each factory is a lambda that resolves its collaborators from
 * the container passed to it, so nothing is built until something resolves the type. The
 * ArchiveWriter factory also fixes the list of part writers, and ArchiveWriter runs them in
 * exactly that list order. Changing this list therefore changes both which parts are written and
 * the sequence in which they are written.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts.UserShapes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ContentTypes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.EmbeddedFiles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.HandoutMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Notes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.NotesMaster;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideLayouts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Slides;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Themes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Archive
{
    internal static class PowerPointArchiveRegistrar
    {
        /// <summary>
        /// Adds three registrations to the given container. All dependencies are looked up through
        /// the resolver argument c when a factory runs, not when Register is called.
        /// </summary>
        public static void Register(Container container)
        {
            // The archive part path identifier is built from the document properties writer
            // context and the relationships file processor. ArchiveWriter calls its LoadPaths with
            // the extracted archive path before it loads presentation paths.
            container.Register(c => new ArchivePartPathsIdentifierWriter(
                                        c.Resolve<DocumentPropertiesWriterContext>(),
                                        c.Resolve<RelationshipsFileProcessor>()));

            // The presentation path identifier takes the PowerPoint writer context together with
            // the contexts for the presentation, slide masters, layouts, themes, handout masters,
            // notes masters, notes, diagrams, charts and user shapes, plus the relationships file
            // processor. ArchiveWriter calls its LoadPaths after the part path identifier's and
            // before any part writer runs.
            container.Register(c => new PresentationPathsIdentifier(
                                        c.Resolve<PresentationWriterContext>(),
                                        c.Resolve<PowerPointWriterContext>(),
                                        c.Resolve<SlideMastersWriterContext>(),
                                        c.Resolve<SlideLayoutsWriterContext>(),
                                        c.Resolve<ThemeWriterContext>(),
                                        c.Resolve<HandoutMastersWriterContext>(),
                                        c.Resolve<NotesMasterWriterContext>(),
                                        c.Resolve<NotesWriterContext>(),
                                        c.Resolve<RelationshipsFileProcessor>(),
                                        c.Resolve<DiagramWriterContext>(),
                                        c.Resolve<ChartsWriterContext>(),
                                        c.Resolve<UserShapesWriterContext>()));

            // The list is created inside the factory, so every time the lambda runs it resolves
            // its writers again and builds a new list. ArchiveWriter iterates this List front to
            // back, making the entry order the execution order. Masters and layouts come before
            // slides, and most content writers sit directly before their matching relationship
            // writer. The comment authors writers run before PresentationWriter, while
            // CommentsWriter and ModernCommentsWriter run after it. ContentTypesWriter is last, so
            // it runs after every other part writer. Insert new writers with that order in mind.
            container.Register(c => new ArchiveWriter(
                                        c.Resolve<PowerPointWriterContext>(),
                                        c.Resolve<ArchiveContentCopier>(),
                                        c.Resolve<IFileService>(),
                                        c.Resolve<PresentationPathsIdentifier>(),
                                        c.Resolve<ArchivePartPathsIdentifierWriter>(),
                                        new List<IArchivePartWriter>
                                        {
                                            c.Resolve<SummaryPropertiesWriter>(),
                                            c.Resolve<CustomPropertiesWriter>(),
                                            c.Resolve<SlideMastersWriter>(),
                                            c.Resolve<SlideMasterRelationshipWriter>(),
                                            c.Resolve<SlideLayoutsWriter>(),
                                            c.Resolve<SlideLayoutRelationshipWriter>(),

                                            c.Resolve<SlidesWriter>(),

                                            c.Resolve<ChartsWriter>(),
                                            c.Resolve<ChartRelationshipsWriter>(),

                                            c.Resolve<DiagramDataFilesWriter>(),
                                            c.Resolve<DiagramRelationshipsWriter>(),

                                            c.Resolve<CommentAuthorsWriter>(),
                                            c.Resolve<ModernCommentAuthorsWriter>(),
                                            c.Resolve<PresentationWriter>(),
                                            c.Resolve<PresentationRelationshipWriter>(),

                                            c.Resolve<CommentsWriter>(),
                                            c.Resolve<ModernCommentsWriter>(),
                                            c.Resolve<SlideRelationshipWriter>(),

                                            c.Resolve<HandoutMastersWriter>(),
                                            c.Resolve<HandoutMasterRelationshipWriter>(),

                                            c.Resolve<NotesMasterWriter>(),
                                            c.Resolve<NotesMasterRelationshipWriter>(),

                                            c.Resolve<NotesWriter>(),
                                            c.Resolve<NotesRelationshipWriter>(),

                                            c.Resolve<UserShapesWriter>(),
                                            c.Resolve<UserShapesRelationshipsWriter>(),

                                            c.Resolve<PowerPointThemeWriter>(),
                                            c.Resolve<EmbeddedFilesWriter>(),
                                            c.Resolve<ContentTypesWriter>(),
                                        }
                                        ));
        }
    }
}
