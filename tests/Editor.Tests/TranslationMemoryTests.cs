using System.Linq;
using Garletor.TranslationStudio.Api.Editor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's translation memory lookups (319), in the program as its bootstrapper builds it: the open
    /// document's translation provider is the project's cascade, which looks up the active segment's matches and
    /// searches the memories' concordance.
    /// </summary>
    public class TranslationMemoryTests : System.IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheActiveSegmentsMatchComesFromTheProjectsMemoryAndItsConcordanceFindsAUnit()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\", \"b\": \"Die rote Lampe leuchtet.\"}",
                ("Drücken Sie die grüne Taste.", "Press the green button."), ("Die Lampe ist aus.", "The lamp is off."));
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var view = document.EditingView;
                var segments = document.TargetSegments.ToList();
                view.ActivateSegment(segments[0], true, false);

                var results = view.ActiveSegmentTranslationResults;
                Assert.NotNull(results);
                Assert.Equal(TranslationResultsStatus.Completed, results.Status);
                var match = Assert.Single(results.LookupResults.Results);
                Assert.Equal("Press the green button.", match.MemoryTranslationUnit.TargetSegment.ToPlain());
                Assert.InRange(match.ScoringResult.Match, 50, 99);

                IConcordanceSearchResults found = null;
                document.EditorTranslationProvider.ConcordanceSearchFinished += concordance => found = concordance;
                document.EditorTranslationProvider.ConcordanceSearch("Lampe", ConcordanceSearchMode.Source);
                var hit = Assert.Single(found.LookupResults.Results);
                Assert.Equal("The lamp is off.", hit.MemoryTranslationUnit.TargetSegment.ToPlain());
                Assert.Same(found, document.EditorTranslationProvider.ConcordanceSearchHistory[0]);
            });
        }
    }
}
