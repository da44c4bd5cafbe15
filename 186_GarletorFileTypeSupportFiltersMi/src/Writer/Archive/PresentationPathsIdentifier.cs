/*
 * Collects the paths of the parts the presentation writers rewrite by walking the package's
 * relationship files from the top down. LoadPaths is the one public method. It finds the
 * presentation part, then reads that part's relationships for slides, slide masters, the notes
 * master, handout masters and comment authors. It also reads each slide's, chart's and master's
 * own relationships for notes, diagram data, charts, chart user shapes, layouts and themes. Each
 * path found is added to a writer context given to the constructor. The slide relationships go, id
 * and target, into the PowerPoint context, where the comments writer later finds slides again by
 * relationship id.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts.UserShapes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.HandoutMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Notes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.NotesMaster;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideLayouts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Archive
{
    /// <summary>
    /// Finds the parts of the presentation the writers write, by the relationships that lead from
    /// the package to the presentation part and from it to its slides, masters, layouts, notes,
    /// themes, diagrams and charts. A part's path is kept relative to the presentation's folder,
    /// joined from the folder of the part that refers to it and the relationship's target, as the
    /// reader names the parts in its metadata; theme paths are kept from the package root.
    /// </summary>
    internal class PresentationPathsIdentifier
    {
        /// <summary>
        /// Each kind is compared with the last segment of a relationship's type, so "slide" matches
        /// a type ending in "/slide" but not one ending in "/slideLayout".
        /// </summary>
        private const string OfficeDocumentRelationshipType = "officeDocument";
        private const string SlideRelationshipType = "slide";
        private const string SlideMasterRelationshipType = "slideMaster";
        private const string SlideLayoutRelationshipType = "slideLayout";
        private const string NotesSlideRelationshipType = "notesSlide";
        private const string NotesMasterRelationshipType = "notesMaster";
        private const string HandoutMasterRelationshipType = "handoutMaster";
        private const string ThemeRelationshipType = "theme";
        private const string DiagramDataRelationshipType = "diagramData";
        private const string ChartRelationshipType = "chart";
        private const string ChartUserShapesRelationshipType = "chartUserShapes";
        private const string CommentAuthorsRelationshipType = "commentAuthors";
        private const string AuthorsRelationshipType = "authors";

        private readonly PresentationWriterContext _presentationWriterContext;
        private readonly PowerPointWriterContext _powerPointWriterContext;
        private readonly SlideMastersWriterContext _slideMastersWriterContext;
        private readonly SlideLayoutsWriterContext _slideLayoutsWriterContext;
        private readonly ThemeWriterContext _themeWriterContext;
        private readonly HandoutMastersWriterContext _handoutMastersWriterContext;
        private readonly NotesMasterWriterContext _notesMasterWriterContext;
        private readonly NotesWriterContext _notesWriterContext;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;
        private readonly DiagramWriterContext _diagramWriterContext;
        private readonly ChartsWriterContext _chartsWriterContext;
        private readonly UserShapesWriterContext _userShapesWriterContext;
        /// <summary>
        /// Folder of the presentation part on disk, set by LoadPaths before any theme is looked up;
        /// its parent serves as the package root for theme paths.
        /// </summary>
        private string _presentationFolderPath;

        public PresentationPathsIdentifier(PresentationWriterContext presentationWriterContext, PowerPointWriterContext powerPointWriterContext,
            SlideMastersWriterContext slideMastersWriterContext, SlideLayoutsWriterContext slideLayoutsWriterContext,
            ThemeWriterContext themeWriterContext, HandoutMastersWriterContext handoutMastersWriterContext,
            NotesMasterWriterContext notesMasterWriterContext, NotesWriterContext notesWriterContext,
            RelationshipsFileProcessor relationshipsFileProcessor, DiagramWriterContext diagramWriterContext,
            ChartsWriterContext chartsWriterContext, UserShapesWriterContext userShapesWriterContext)
        {
            _presentationWriterContext = presentationWriterContext;
            _powerPointWriterContext = powerPointWriterContext;
            _slideMastersWriterContext = slideMastersWriterContext;
            _slideLayoutsWriterContext = slideLayoutsWriterContext;
            _themeWriterContext = themeWriterContext;
            _handoutMastersWriterContext = handoutMastersWriterContext;
            _notesMasterWriterContext = notesMasterWriterContext;
            _notesWriterContext = notesWriterContext;
            _relationshipsFileProcessor = relationshipsFileProcessor;
            _diagramWriterContext = diagramWriterContext;
            _chartsWriterContext = chartsWriterContext;
            _userShapesWriterContext = userShapesWriterContext;
        }

        /// <summary>
        /// Reads the package from its unpacked folder. When the top-level relationships name no
        /// office document, nothing is recorded and every context keeps what it had.
        /// </summary>
        public void LoadPaths(string extractedArchivePath)
        {
            var presentationRelationship = OfType(_relationshipsFileProcessor.ExtractTopLevelRelationships(extractedArchivePath), OfficeDocumentRelationshipType).FirstOrDefault();
            if (presentationRelationship == null)
            {
                return;
            }

            // A top-level target is from the package root and may begin with '/', as in
            // "/ppt/presentation.xml"; trimming leaves "ppt/presentation.xml".
            _powerPointWriterContext.RelativePresentationPath = presentationRelationship.Target.TrimStart('/');
            var presentationFilePath = presentationRelationship.FullTargetPath;
            // Must be set here, before the AddThemePaths calls below, which take the package root
            // from it.
            _presentationFolderPath = Path.GetDirectoryName(presentationFilePath);
            // Targets in the presentation's own relationships are relative to its folder, so
            // slide, master and authors targets are stored as they stand, with no join.
            var presentationRelationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(presentationFilePath);

            foreach (var slideRelationship in OfType(presentationRelationships, SlideRelationshipType))
            {
                _powerPointWriterContext.SlideRelationships.Add(slideRelationship);
                LoadSlidePartPaths(slideRelationship.Target, slideRelationship.FullTargetPath);
            }

            foreach (var slideMasterRelationship in OfType(presentationRelationships, SlideMasterRelationshipType))
            {
                _slideMastersWriterContext.RelativeSlideMasterPaths.Add(slideMasterRelationship.Target);
                LoadSlideMasterPartPaths(slideMasterRelationship.Target, slideMasterRelationship.FullTargetPath);
            }

            // Only the first notes-master relationship is used; any further ones are ignored,
            // while every handout master below is kept.
            var notesMasterRelationship = OfType(presentationRelationships, NotesMasterRelationshipType).FirstOrDefault();
            if (notesMasterRelationship != null)
            {
                _notesMasterWriterContext.RelativeNotesMasterPath = notesMasterRelationship.Target;
                AddThemePaths(notesMasterRelationship.FullTargetPath);
            }

            foreach (var handoutMasterRelationship in OfType(presentationRelationships, HandoutMasterRelationshipType))
            {
                _handoutMastersWriterContext.RelativeHandoutMasterPaths.Add(handoutMasterRelationship.Target);
                AddThemePaths(handoutMasterRelationship.FullTargetPath);
            }

            // The presentation part's own themes are read last; a theme already listed through a
            // master is not added again.
            AddThemePaths(presentationFilePath);
            // Either type names the authors part, and the first match is taken.
            var authorsRelationship = OfType(presentationRelationships, CommentAuthorsRelationshipType, AuthorsRelationshipType).FirstOrDefault();
            if (authorsRelationship != null)
            {
                _presentationWriterContext.RelativeAuthorsPath = authorsRelationship.Target;
            }
        }

        private void LoadSlidePartPaths(string slideRelativePath, string slideFilePath)
        {
            // A slide without a full path yields an empty set of relationships instead of a read.
            var slideRelationships = ExtractExistingRelationships(slideFilePath);
            foreach (var notesRelationship in OfType(slideRelationships, NotesSlideRelationshipType))
            {
                // Example: slide target "slides/slide1.xml" and notes target
                // "../notesSlides/notesSlide1.xml" give "slides" combined with that target, the
                // ".." left as it is, so the path stays relative to the presentation folder.
                _notesWriterContext.RelativeNotesPaths.Add(Join(slideRelativePath, notesRelationship.Target));
            }

            foreach (var diagramDataRelationship in OfType(slideRelationships, DiagramDataRelationshipType))
            {
                _diagramWriterContext.DataFileRelativePaths.Add(Join(slideRelativePath, diagramDataRelationship.Target));
            }

            foreach (var chartRelationship in OfType(slideRelationships, ChartRelationshipType))
            {
                // User-shape targets are relative to the chart part, so they are joined to the
                // chart's path, not the slide's.
                var chartRelativePath = Join(slideRelativePath, chartRelationship.Target);
                _chartsWriterContext.ChartsFileRelativePaths.Add(chartRelativePath);
                foreach (var userShapesRelationship in OfType(ExtractExistingRelationships(chartRelationship.FullTargetPath), ChartUserShapesRelationshipType))
                {
                    _userShapesWriterContext.UserShapeFileRelativePaths.Add(Join(chartRelativePath, userShapesRelationship.Target));
                }
            }
        }

        private void LoadSlideMasterPartPaths(string slideMasterRelativePath, string slideMasterFilePath)
        {
            foreach (var slideLayoutRelationship in OfType(ExtractExistingRelationships(slideMasterFilePath), SlideLayoutRelationshipType))
            {
                // Layout targets are relative to the master, hence the join; the layouts' own
                // relationships are not opened, so only the master's themes are collected.
                _slideLayoutsWriterContext.RelativeSlideLayoutPaths.Add(Join(slideMasterRelativePath, slideLayoutRelationship.Target));
            }

            AddThemePaths(slideMasterFilePath);
        }

        /// <summary>
        /// The themes a part refers to, by their paths from the package root.
        /// </summary>
        private void AddThemePaths(string partFilePath)
        {
            // Example: a presentation folder "C:\x\ppt" gives the root "C:\x", and a theme at
            // "C:\x\ppt\theme\theme1.xml" is kept as "ppt\theme\theme1.xml". A null from
            // GetDirectoryName becomes an empty root.
            var packageRoot = Path.GetDirectoryName(_presentationFolderPath) ?? string.Empty;
            foreach (var themeRelationship in OfType(ExtractExistingRelationships(partFilePath), ThemeRelationshipType))
            {
                var themePath = GetRelativePath(packageRoot, themeRelationship.FullTargetPath);
                // Several masters can share one theme, so a path already listed is skipped.
                if (!_themeWriterContext.RelativeThemePaths.Contains(themePath))
                {
                    _themeWriterContext.RelativeThemePaths.Add(themePath);
                }
            }
        }

        private Relationships ExtractExistingRelationships(string partFilePath)
        {
            return string.IsNullOrEmpty(partFilePath) ? new Relationships() : _relationshipsFileProcessor.ExtractRelationshipsForFile(partFilePath);
        }

        private static string Join(string referringPartRelativePath, string target)
        {
            // A referring path with no folder, such as "slide1.xml", gives an empty directory, and
            // the target is then returned alone.
            return Path.Combine(Path.GetDirectoryName(referringPartRelativePath) ?? string.Empty, target);
        }

        private static string GetRelativePath(string folderPath, string filePath)
        {
            // The separator is appended so that "C:\out" is not taken as a prefix of
            // "C:\output\theme1.xml". A path outside the folder falls back to its file name alone.
            var folder = folderPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return filePath.StartsWith(folder) ? filePath.Substring(folder.Length) : Path.GetFileName(filePath);
        }

        /// <summary>
        /// The relationships of the given kinds: the last segment of the type names the kind, in
        /// both the transitional and the strict form of the type.
        /// </summary>
        private static IEnumerable<Relationship> OfType(Relationships relationships, params string[] relationshipKinds)
        {
            // Relationships with no type are skipped. A type with no '/' gives -1 + 1 = 0 and is
            // compared whole.
            return relationships.EnumerateRelationships()
                .Where(relationship => relationship.Type != null && relationshipKinds.Contains(relationship.Type.Substring(relationship.Type.LastIndexOf('/') + 1)));
        }
    }
}
