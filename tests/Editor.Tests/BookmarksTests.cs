using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectAutomation.Core;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Bookmarks;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's bookmarks (319) in the program as its bootstrapper builds it: the bookmarks of the segment last worked
    /// on follow the active segment, and the bookmarks view part lists the one of the segment last worked on anywhere.
    /// (The add bookmark action's dialog is a platform dialog, which asks WPF for its owner when no form is active, as
    /// none is under Xvfb: it can't be shown under Mono.)
    /// </summary>
    public class BookmarksTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheBookmarksFollowTheSegmentLastWorkedOnAndTheViewPartListsThem()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var editorView = (AbstractDockingView)window.Views["EditorView"];
                var part = (System.Windows.Forms.Control)editorView.ViewParts["BookmarksViewPart"].ViewPart.GetControl();
                var document = (TranslatableDocument)container.GetInstance<IEditorService>().OpenTranslatableFile(file);
                _program.WaitFor(() => document.LoadStatus == JobStatus.Completed || document.LoadStatus == JobStatus.Failed);
                Assert.Equal(JobStatus.Completed, document.LoadStatus);
                var view = document.EditingView;
                _program.WaitFor(() => view.IsInitialized && view.TargetEditControl != null);
                var second = document.TargetSegments.ElementAt(1).Segment;
                Assert.True(view.GoToSegmentNumber(second.ParentParagraphUnit.Properties.ParagraphUnitId.Id, second.Properties.Id.Id, true, false));

                // The segment last worked on in the document, in its project and anywhere is the second.
                var bookmarks = container.GetInstance<IBookmarkRepository>().Bookmarks;
                var inDocument = bookmarks.Single(b => b.BookmarkType == BookmarkType.LastSegmentInDocument);
                Assert.Equal(second.Properties.Id.Id, inDocument.SegmentNumber);
                Assert.Equal(file.Guid, inDocument.Files[inDocument.ActiveFileIndex].Id);
                var anywhere = bookmarks.Single(b => b.BookmarkType == BookmarkType.LastSegmentAnywhere);
                Assert.Equal(second.Properties.Id.Id, anywhere.SegmentNumber);
                Assert.Equal(document.Descriptor.Project.Guid, anywhere.ProjectId);

                // The bookmarks view part lists the one of the segment last worked on anywhere.
                var grid = Controls(part).OfType<DataGridView>().Single();
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), row => ReferenceEquals(row.DataBoundItem, anywhere));
            });
        }

        [Fact]
        public void TheBookmarksSortByAColumnThatHoldsNoValues()
        {
            // Twenty bookmarks without notes (more than a sort handles by insertion alone), sorted by the notes column as a
            // click on its header sorts them.
            var bookmarks = new SortableList<Bookmark> { Comparer = new BookmarksListComparer() };
            for (var i = 1; i <= 20; i++)
            {
                bookmarks.Add(new Bookmark { BookmarkType = BookmarkType.Manual, SegmentNumber = i.ToString() });
            }

            ((System.ComponentModel.IBindingList)bookmarks).ApplySort(
                System.ComponentModel.TypeDescriptor.GetProperties(typeof(Bookmark))[nameof(Bookmark.Text)], System.ComponentModel.ListSortDirection.Ascending);
            Assert.Equal(20, bookmarks.Select(b => b.SegmentNumber).Distinct().Count());
        }

        [Fact]
        public void ABookmarksFileThatCouldNotBeReadIsKeptAtTheStop()
        {
            var stored = new BookmarksFile();
            stored.Bookmarks.Add(new Bookmark { BookmarkType = BookmarkType.Manual, SegmentNumber = "2", Text = "Check the colour." });
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            using (var writer = XmlWriter.Create(path))
            {
                new XmlSerializer(typeof(BookmarksFile)).Serialize(writer, stored);
            }
            var content = File.ReadAllText(path);
            try
            {
                // The program's repository, over this test's file instead of the one in the user's documents.
                var events = new Garletor.Desktop.Platform.Implementation.Services.EventAggregator();
                var type = typeof(IBookmarkRepository).Assembly.GetType("Garletor.TranslationStudio.Editor.Bookmarks.XmlBookmarkRepository", true);
                var repository = (IBookmarkRepository)Activator.CreateInstance(type,
                    Activator.CreateInstance(typeof(Microsoft.Extensions.Logging.Abstractions.NullLogger<>).MakeGenericType(type)), events);
                type.GetField("_bookmarksFilePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(repository, path);

                // Another program holds the file while the bookmarks are read; at the stop the file is written no more.
                using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    repository.Load();
                }
                events.Publish(new Garletor.Desktop.Platform.Events.OnApplicationStopEvent());
                Assert.Equal(content, File.ReadAllText(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        private static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> Controls(System.Windows.Forms.Control parent)
        {
            foreach (System.Windows.Forms.Control child in parent.Controls)
            {
                yield return child;
                foreach (var inner in Controls(child))
                {
                    yield return inner;
                }
            }
        }
    }
}
