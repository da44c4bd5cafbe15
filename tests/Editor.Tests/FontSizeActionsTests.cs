/*
 * Checks the editor's font size actions on an open one-segment document. Grow is disabled until
 * adapting is checked and run. Each grow or shrink step then changes the font limits and the
 * laid-out height of both panes.
 */
using System;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The font size actions (319) in the program as its bootstrapper builds it: with font sizes adapting, growing and
    /// shrinking the font through them lays the open document's source and target out in the new size.
    /// </summary>
    public class FontSizeActionsTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void GrowingAndShrinkingTheFontChangesTheOpenEditorsFont()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var editor = _program.Open(container, file).EditingView.SideBySideEditor;
                var adapt = window.ActionService.GetAction("AdaptFontSizesAction");
                var grow = window.ActionService.GetAction("AdaptFontSizesGrowAction");
                var shrink = window.ActionService.GetAction("AdaptFontSizesShrinkAction");
                // Before adapting is switched on, the grow action is not available.
                Assert.False(grow.Enabled);
                // Checked is set before the action is executed, so the execution runs with the
                // action already checked.
                adapt.Checked = true;
                window.ActionService.ExecuteAction(adapt);
                // These heights are the baseline that the later comparisons measure against.
                var source = editor.Source.ContentHeight;
                var target = editor.Target.ContentHeight;

                window.ActionService.ExecuteAction(grow);
                window.ActionService.ExecuteAction(grow);
                // After two grow steps the target's largest font size is 12.
                Assert.Equal(12, editor.Target.FontSizeSettings.MaxFontSize);
                // The message carries the old and new heights, so a failure shows both.
                Assert.True(editor.Source.ContentHeight > source, source + " " + editor.Source.ContentHeight);
                Assert.True(editor.Target.ContentHeight > target, target + " " + editor.Target.ContentHeight);

                var grown = editor.Target.ContentHeight;
                window.ActionService.ExecuteAction(shrink);
                // One shrink step after the two grows leaves the source's smallest font size at
                // 10. The target's height then falls below its grown height.
                Assert.Equal(10, editor.Source.FontSizeSettings.MinFontSize);
                Assert.True(editor.Target.ContentHeight < grown);
            });
        }
    }
}
