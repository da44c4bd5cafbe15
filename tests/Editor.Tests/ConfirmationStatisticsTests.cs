using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's confirmation statistics window (319) in the program as its bootstrapper builds it: it shows the
    /// active document's segments and words by confirmation level, and counts again when a segment is confirmed.
    /// </summary>
    public class ConfirmationStatisticsTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheWindowShowsTheActiveDocumentsConfirmationStatistics()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var editorView = (AbstractDockingView)window.Views["EditorView"];
                window.ActiveView = editorView;
                var statistics = editorView.ViewParts["EditorView_ConfirmationStatisticsViewPart"];
                editorView.ShowViewPart(statistics);
                var part = (System.Windows.Forms.Control)statistics.ViewPart.GetControl();
                var table = part.Controls.OfType<ListView>().Single();
                var document = _program.Open(container, file);
                // Rows: unspecified, draft, translated, …, total; columns: level, segments, words, characters.
                var total = table.Items[table.Items.Count - 1];
                Assert.Equal("2", total.SubItems[1].Text);
                Assert.Equal("9", total.SubItems[2].Text);
                Assert.Equal("0", table.Items[2].SubItems[1].Text);

                document.EditingView.ActivateSegment(document.TargetSegments.First(), true, false);
                window.ActionService.GetAction("ConfirmAndMoveToNextSegmentAction").Execute();
                Assert.Equal("1", table.Items[2].SubItems[1].Text);
                Assert.Equal("4", table.Items[2].SubItems[2].Text);
            });
        }
    }
}
