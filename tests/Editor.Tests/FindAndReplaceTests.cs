/*
 * Drives the editor's find and replace dialog the way a user would, over a document opened from a
 * prepared JSON file with two entries. Each test first types a translation into the second target
 * segment. It then executes the Find action and takes the dialog from the handler's static
 * DialogForm. It fills the dialog's combo boxes and presses its buttons, or calls FindNext.
 * Finally it checks the segment texts or the editor's selection, and closes the dialog. Child
 * locates a dialog control by its name, and TextOf flattens a segment into its text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Common.FindAndReplace;
using Garletor.TranslationStudio.Editor.FindAndReplace;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// Find and replace in the editor (319 over 318's find framework), in the program as its bootstrapper builds it: the
    /// editor's Find action opens the find and replace dialog over the document's editing view, whose Replace All
    /// replaces the text in every target segment and whose Find Next selects the next match.
    /// </summary>
    public class FindAndReplaceTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of this class for each test, so each test gets its own
        /// program, which Dispose releases.
        /// </summary>
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void ReplaceAllReplacesTheTextInEveryTargetSegmentAndFindNextSelectsAMatch()
        {
            // The two entries give two target segments. Only the second gets text, so the first
            // stays empty throughout.
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\", \"b\": \"Die rote Lampe leuchtet.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var view = document.EditingView;
                var segments = document.TargetSegments.ToList();
                // The segment must be active before Type, so that the text goes into its target
                // edit control.
                view.ActivateSegment(segments[1], true, false);
                SideBySideEditorTests.Type(view.TargetEditControl.Control, "Press the red button, not the red lamp.");

                // The editor's Find action opens the dialog; its replace tab replaces all.
                window.ActionService.GetAction("Find").Execute();
                // DialogForm is only read after the Find action has run, since executing that
                // action is what opens the dialog.
                var dialog = (FindAndReplaceDialog)FindAndReplaceActionHandler.DialogForm;
                dialog.ShowReplaceControl();
                Child<ComboBox>(dialog.ReplaceControl, "findCombo").Text = "red";
                Child<ComboBox>(dialog.ReplaceControl, "replaceCombo").Text = "green";
                Child<Button>(dialog.ReplaceControl, "replaceAllButton").PerformClick();
                // Both "red"s are replaced, so Replace All covers every occurrence within a
                // segment, not just the first one. The empty first segment is left as it is.
                Assert.Equal(new[] { "", "Press the green button, not the green lamp." }, segments.Select(TextOf));

                // The find tab selects the first match after the caret, in the next segment.
                view.ActivateSegment(segments[0], true, false);
                // Moving the caret to the empty first segment means the nearest match after it can
                // only lie in the second segment.
                dialog.ShowFindControl();
                // The upper-case "GREEN" still finds "green", as the assertion below shows, so
                // this search ignores case.
                Child<ComboBox>(dialog.FindControl, "findCombo").Text = "GREEN";
                dialog.FindControl.FindNext();
                // The selection is copied into a ContentRange and normalized before its text and
                // its From node are read.
                var selection = new ContentRange(view.TargetEditControl.Selection);
                selection.Normalize();
                Assert.Equal("green", FilterFrameworkUtilities.GetTextFromRange(selection));
                // Assert.Same checks that the match lies in the second segment itself, not in an
                // equal copy of it.
                Assert.Same(segments[1], FilterFrameworkUtilities.FindParentSegmentContainerNode(selection.From.Node));
                dialog.Close();
            });
        }

        [Fact]
        public void ReplaceAllAfterAFindReplacesOnlyTheNewFindText()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\", \"b\": \"Die rote Lampe leuchtet.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var view = document.EditingView;
                var segments = document.TargetSegments.ToList();
                view.ActivateSegment(segments[1], true, false);
                SideBySideEditorTests.Type(view.TargetEditControl.Control, "Press the red button, not the red lamp.");

                // A match of an earlier find is still selected when another text is replaced in all segments.
                window.ActionService.GetAction("Find").Execute();
                var dialog = (FindAndReplaceDialog)FindAndReplaceActionHandler.DialogForm;
                dialog.ShowReplaceControl();
                Child<ComboBox>(dialog.ReplaceControl, "findCombo").Text = "lamp";
                // The first Find Next leaves "lamp" selected. The find text then changes to "red"
                // before Replace All, so "lamp" must be left as it is.
                Child<Button>(dialog.ReplaceControl, "findNextButton").PerformClick();
                Child<ComboBox>(dialog.ReplaceControl, "findCombo").Text = "red";
                Child<ComboBox>(dialog.ReplaceControl, "replaceCombo").Text = "green";
                Child<Button>(dialog.ReplaceControl, "replaceAllButton").PerformClick();
                Assert.Equal(new[] { "", "Press the green button, not the green lamp." }, segments.Select(TextOf));
                dialog.Close();
            });
        }

        [Fact]
        public void FindNextFindsTextWithBracesAsWritten()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\", \"b\": \"Die rote Lampe leuchtet.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var view = document.EditingView;
                var segments = document.TargetSegments.ToList();
                view.ActivateSegment(segments[1], true, false);
                // "{1}" would be read as a quantifier if the find text were treated as a regular
                // expression.
                SideBySideEditorTests.Type(view.TargetEditControl.Control, "Page {1} of 2");

                // A numbered placeholder is plain text to the find tab, not a regex quantifier.
                view.ActivateSegment(segments[0], true, false);
                window.ActionService.GetAction("Find").Execute();
                var dialog = (FindAndReplaceDialog)FindAndReplaceActionHandler.DialogForm;
                dialog.ShowFindControl();
                Child<ComboBox>(dialog.FindControl, "findCombo").Text = "{1}";
                dialog.FindControl.FindNext();
                var selection = new ContentRange(view.TargetEditControl.Selection);
                selection.Normalize();
                Assert.Equal("{1}", FilterFrameworkUtilities.GetTextFromRange(selection));
                dialog.Close();
            });
        }

        /// <summary>
        /// Controls.Find also searches nested controls, because its second argument is true. Single
        /// throws if no control, or more than one, has the given name.
        /// </summary>
        private static T Child<T>(System.Windows.Forms.Control parent, string name) where T : System.Windows.Forms.Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static string TextOf(ISegmentContainerNode segment)
        {
            // This joins the ToString of every item in the segment, so an empty segment gives "".
            return string.Concat(segment.Segment.Select(item => item.ToString()));
        }
    }
}
