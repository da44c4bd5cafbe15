/*
 * Opens a three-segment document in the running editor and confirms segment 1 first, so that a
 * confirmed segment sits between two unconfirmed ones. One test checks that the move to the next
 * unconfirmed segment lands on segment 2. The other walks the document's segment iterator with a
 * skip predicate and checks that only segments 0 and 2 are returned, in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.DesktopEditor.EditorApi;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's confirm and move to the next unconfirmed segment (319, Ctrl+Enter) in the program as its
    /// bootstrapper builds it: the active segment is confirmed and the segments confirmed already are passed over, as
    /// they are by the document's segment iterator when its caller skips them.
    /// </summary>
    public class ConfirmationTests : IDisposable
    {
        /// <summary>
        /// One program per test instance, released in Dispose.
        /// </summary>
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void ConfirmAndMoveToNextUnconfirmedSegmentPassesOverTheConfirmedSegments()
        {
            // Three values with different texts give three segments, indexed 0 to 2 below.
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\", \"c\": \"Schließen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var view = document.EditingView;
                var segments = document.TargetSegments.ToList();
                view.ActivateSegment(segments[1], true, false);
                // Plain confirm and move: segment 1 becomes Translated and is the segment to be
                // passed over later.
                window.ActionService.GetAction("ConfirmAndMoveToNextSegmentAction").Execute();
                Assert.Equal(ConfirmationLevel.Translated, segments[1].Segment.Properties.ConfirmationLevel);

                view.ActivateSegment(segments[0], true, false);
                // From segment 0, the action confirms it and skips segment 1, which is already
                // Translated, landing on segment 2, which is still Unspecified.
                window.ActionService.GetAction("ConfirmAndMoveToNextUnconfirmedSegmentAction").Execute();
                Assert.Equal(ConfirmationLevel.Translated, segments[0].Segment.Properties.ConfirmationLevel);
                Assert.Same(segments[2], view.ActiveTargetSegment);
                Assert.Equal(ConfirmationLevel.Unspecified, segments[2].Segment.Properties.ConfirmationLevel);
            });
        }

        [Fact]
        public void TheDocumentsSegmentIteratorPassesOverTheSegmentsItsCallerSkips()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\", \"c\": \"Schließen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var segments = document.TargetSegments.ToList();
                document.EditingView.ActivateSegment(segments[1], true, false);
                window.ActionService.GetAction("ConfirmAndMoveToNextSegmentAction").Execute();

                // The confirmed segment is skipped; the others are returned.
                var iterator = document.GetDefaultSegmentIterator();
                // The predicate is the caller's choice; here it skips segments at Translated,
                // which after the confirm above is only segment 1.
                iterator.ShouldIteratorSkipSegment = node => node.Segment.Properties.ConfirmationLevel == ConfirmationLevel.Translated;
                var seen = new List<ISegmentContainerNode>();
                // Next returns false once no segment is left, and CurrentSegment is read after
                // each true.
                while (iterator.Next())
                {
                    seen.Add(iterator.CurrentSegment);
                }
                // Order matters: the list must hold segment 0 and then segment 2.
                Assert.Equal(new[] { segments[0], segments[2] }, seen);
            });
        }
    }
}
