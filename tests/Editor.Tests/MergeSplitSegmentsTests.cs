using System;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's merge and split segments actions (319, over 276's merge and split of segment pairs) in the program as
    /// its bootstrapper builds it: the two sentences of a paragraph merged into one segment pair, which is split at the
    /// source caret into two again, the second a new pair; undoing the split and the merge gives the pairs back.
    /// </summary>
    public class MergeSplitSegmentsTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TwoSegmentsMergedAreSplitAgainAtTheSourceCaret()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung. Drücken Sie die rote Taste.\", \"b\": \"Schließen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var view = document.EditingView;
                var first = document.TargetSegments.First();
                var paragraphUnit = first.Segment.ParentParagraphUnit;
                Assert.Equal(2, paragraphUnit.SegmentPairs.Count());
                view.ActivateSegment(first, true, false);

                window.ActionService.GetAction("MergeSegmentsAction").Execute();
                var merged = Assert.Single(paragraphUnit.SegmentPairs);
                Assert.Equal(first.Segment.Properties.Id, merged.Properties.Id);
                Assert.Equal("Öffnen Sie die Abdeckung. Drücken Sie die rote Taste.", Text(merged.Source));
                Assert.Equal(2, document.TargetSegments.Count());

                // At the start of the segment there is nothing to split off.
                var start = view.ActiveSourceSegment.FindAllNodes(node => node is ITextNode, true).Cast<ITextNode>().First();
                view.SourceEditControl.Selection.MoveTo(new ContentRange(new Position(start, 0)));
                window.ActionService.GetAction("SplitSegmentsAction").Execute();
                Assert.Single(paragraphUnit.SegmentPairs);

                var text = view.ActiveSourceSegment.FindAllNodes(node => node is ITextNode, true).Cast<ITextNode>().First(node => node.Text.Properties.Text.Contains("Drücken"));
                view.SourceEditControl.Selection.MoveTo(new ContentRange(new Position(text, text.Text.Properties.Text.IndexOf("Drücken"))));
                window.ActionService.GetAction("SplitSegmentsAction").Execute();
                var pairs = paragraphUnit.SegmentPairs.ToList();
                Assert.Equal(new[] { "Öffnen Sie die Abdeckung. ", "Drücken Sie die rote Taste." }, pairs.Select(pair => Text(pair.Source)));
                Assert.Equal(merged.Properties.Id, pairs[0].Properties.Id);
                Assert.Equal(merged.Properties.Id.Id + "a", pairs[1].Properties.Id.Id);
                Assert.Same(pairs[1].Properties, pairs[1].Target.Properties);
                Assert.Equal(pairs[1].Properties.Id, view.ActiveTargetSegment.Segment.Properties.Id);

                document.Undo();
                Assert.Equal("Öffnen Sie die Abdeckung. Drücken Sie die rote Taste.", Text(Assert.Single(paragraphUnit.SegmentPairs).Source));
                document.Undo();
                Assert.Equal(new[] { "Öffnen Sie die Abdeckung.", "Drücken Sie die rote Taste." }, paragraphUnit.SegmentPairs.Select(pair => Text(pair.Source)));
            });
        }

        private static string Text(ISegment segment)
        {
            return string.Concat(segment.AllSubItems.OfType<IText>().Select(text => text.Properties.Text));
        }
    }
}
