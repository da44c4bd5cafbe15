using System;
using System.Linq;
using Garletor.TranslationStudio.Api.Editor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's display filter (319) in the program as its bootstrapper builds it: the refresh action shows only the
    /// rows whose source the search expression finds, and the clear action shows every segment again.
    /// </summary>
    public class DisplayFilterTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheSearchExpressionHidesTheOtherSegmentsUntilTheFilterIsCleared()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\", \"c\": \"Schließen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var rows = document.EditingView.TargetEditControl.Rows.Where(row => row.IsSegment).ToList();
                var provider = container.GetInstance<IFoldingFilterProvider>();
                provider.RegularExpression = "rote taste";

                window.ActionService.GetAction("FoldingToolBar_RefreshFiltersAction").Execute();
                var shown = Assert.Single(rows.Where(row => !row.Hidden));
                Assert.Same(document.TargetSegments.ElementAt(1), shown.SegmentContainer);

                window.ActionService.GetAction("FoldingToolBar_ClearFiltersAction").Execute();
                Assert.All(rows, row => Assert.False(row.Hidden));
                Assert.Equal(string.Empty, provider.RegularExpression);
            });
        }
    }
}
