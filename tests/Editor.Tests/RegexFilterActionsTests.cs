/*
 * Checks the two regex display filter actions and the status bar labels that report the filter.
 * The first test sets the provider to target mode with an expression the test expects to match
 * only the second source text, then runs the source action and the target action in turn and reads
 * which segment rows stay visible; the second reads the editor view's status bar before and after
 * an expression is set.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The regex display filter actions (319, Alt+F6 and Shift+Alt+F6) in the program as its bootstrapper builds it: each
    /// sets the search box's expression to search the source or the target text and applies it; the editor view's status
    /// bar shows the filter and the expression.
    /// </summary>
    public class RegexFilterActionsTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheSourceAndTargetRegexFiltersSearchTheirSide()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                // Rows are taken once, before filtering, and their Hidden flags are read again
                // after each action; non-segment rows are left out.
                var rows = document.EditingView.TargetEditControl.Rows.Where(row => row.IsSegment).ToList();
                var provider = container.GetInstance<IFoldingFilterProvider>();
                // Starting in target mode shows that the source action sets the filter type itself
                // rather than keeping what was set.
                provider.RegexFilterType = RegexFilterType.Target;
                provider.RegularExpression = "rote taste";

                window.ActionService.GetAction("FoldingToolBar_SourceRegexFilterAction").Execute();
                Assert.Equal(RegexFilterType.Source, provider.RegexFilterType);
                // Exactly one segment row stays visible, and it belongs to the second pair, the
                // one whose source holds the expression.
                Assert.Same(document.TargetSegments.ElementAt(1), Assert.Single(rows.Where(row => !row.Hidden)).SegmentContainer);

                window.ActionService.GetAction("FoldingToolBar_TargetRegexFilterAction").Execute();
                Assert.Equal(RegexFilterType.Target, provider.RegexFilterType);
                // With the same expression searched on the target side, no segment row is left
                // visible.
                Assert.All(rows, row => Assert.True(row.Hidden));
            });
        }

        [Fact]
        public void TheEditorViewsStatusBarShowsTheDisplayFilterAndTheSearchExpression()
        {
            _program.Run(null, (container, window) =>
            {
                var statusBar = window.Views["EditorView"].ViewSite.CommandBars.StatusBar;
                var search = (ICommandBarLabel)statusBar["EditorView_CurrentSearchFilterStatusLabel"];
                // Before any expression is set, the search label is hidden while the display
                // filter label already has text.
                Assert.False(search.Visible);
                Assert.False(string.IsNullOrEmpty(((ICommandBarLabel)statusBar["EditorView_CurrentDisplayFilterStatusLabel"]).Text));

                // Setting the expression on the provider alone, with no action run, updates the
                // label.
                container.GetInstance<IFoldingFilterProvider>().RegularExpression = "rote taste";
                Assert.True(search.Visible);
                Assert.Equal("rote taste", search.Text);
            });
        }
    }
}
