/*
 * Checks, in the full program, that the spell check dialog reports a misspelt word in a target
 * segment and that changing it rewrites the segment text. The test writes a target with one
 * misspelling into the second segment, activates the first segment and runs the action; a timer
 * finds the modal dialog, reads the reported word, types the replacement, accepts, reads the
 * status text and closes the dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's spell check action (319) in the program as its bootstrapper builds it: its dialog finds the word of
    /// a target segment that Hunspell's English dictionary lacks, and the word the user changes it to replaces it.
    /// </summary>
    public class SpellCheckDialogTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheSpellCheckDialogFindsAMisspeltWordAndTheChangeReplacesIt()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var second = document.TargetSegments.ElementAt(1);
                // Inserting at the end of the second target gives it the text the final check
                // expects, once the one word is changed.
                document.ReplaceTargetRangeWithText(new ContentRange(new Position(second.EndNode), new Position(second.EndNode)), "Press the rde button.", null);
                // The active segment is the first, not the one with the misspelling, so the
                // reported word comes from further down the document.
                document.EditingView.ActivateSegment(document.TargetSegments.First(), true, false);

                string found = null;
                string status = null;
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        // The dialog is matched by its type name among the open modal forms; the
                        // timer stops as soon as it is found so it is handled only once.
                        var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && form.GetType().Name == "SpellCheckerDialog");
                        if (dialog != null)
                        {
                            timer.Stop();
                            found = dialog.Controls["_notInDictionary"].Text;
                            // Typing into the change-to box and clicking the accept button is the
                            // user's change of the reported word.
                            dialog.Controls["_changeTo"].Text = "red";
                            ((Button)dialog.AcceptButton).PerformClick();
                            // The status is read after the change and before closing; the test
                            // only needs it to be non-empty.
                            status = dialog.Controls["_status"].Text;
                            dialog.Close();
                        }
                    };
                    timer.Start();
                    window.ActionService.GetAction("SpellCheckDocumentAction").Execute();
                }

                Assert.Equal("rde", found);
                // Only IText items are joined, so the check compares the words of the segment with
                // any other markup left out.
                Assert.Equal("Press the red button.", string.Concat(second.Segment.AllSubItems.OfType<IText>().Select(text => text.Properties.Text)));
                Assert.False(string.IsNullOrEmpty(status));
            });
        }
    }
}
