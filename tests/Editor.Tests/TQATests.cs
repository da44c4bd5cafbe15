/*
 * Drives the editor program through its action service and checks the active document, the editor
 * control and the TQA window. Each test runs inside a callback that receives the program's
 * container and window. Each test follows one pattern: a JSON file is prepared and opened as a
 * translatable document. Its target is written through the native bilingual document's active
 * range, and an action is then looked up by id and executed. Dialogs the actions open are answered
 * by a Windows Forms timer that finds the dialog by its type name, fills its single text box and
 * clicks its accept button.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TQA;
using Infragistics.Win.UltraWinChart;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's track changes toggle and quality assessments (TQAs, 319) in the program as its bootstrapper builds
    /// it: the toggle of the editor's TQA menu switches the active document's tracking of changes; a TQA recorded on
    /// a segment is one of the document's TQAs, listed in the TQA window and counted in its chart; its edit command
    /// changes it and its delete command takes it out again.
    /// </summary>
    public class TQATests : IDisposable
    {

        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test gets its own
        /// program, and Dispose releases it after that test.
        /// </summary>
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheTrackChangesToggleSwitchesTrackChangesForTheActiveDocument()
        {
            // The JSON holds one value, so the opened document has a single segment.
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                // Open returns the translatable document; its editing view holds the target edit
                // control whose TrackChanges flag the toggle sets.
                var view = _program.Open(container, file).EditingView;
                var editor = container.GetInstance<ITranslatableDocumentEditor>();
                var menu = editor.TQAMenu;
                // Only the type of the menu's parent is checked: it must be a dynamic action menu.
                Assert.IsAssignableFrom<ICommandBarDynamicActionMenu>(menu.ParentCommandBar);
                var toggle = window.ActionService.GetAction("ReviewAction_TrackChanges");

                // The menu's button checks the toggle and runs it.
                toggle.Checked = true;
                // The run follows the Checked value set just before it: true turns tracking on
                // here, and false turns it off again below.
                window.ActionService.ExecuteAction(toggle, ActionOrigin.Button);
                Assert.True(view.TargetEditControl.TrackChanges);

                toggle.Checked = false;
                window.ActionService.ExecuteAction(toggle, ActionOrigin.Button);
                Assert.False(view.TargetEditControl.TrackChanges);
            });
        }

        [Fact]
        public void TheAddActionWrapsTheRangeSelectedInATargetSegmentInATQA()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                var translatable = _program.Open(container, file);
                var view = translatable.EditingView;
                // The segment range and the selection both need the view and its target control,
                // so the test waits for both before writing.
                _program.WaitFor(() => view.IsInitialized && view.TargetEditControl != null);
                var target = translatable.NativeBilingualDocument.Target;
                var segment = translatable.TargetSegments.Single();
                // The active range covers the whole content of the only segment, so Replace puts
                // "Open the cover." in place of whatever the target held.
                target.MoveActiveRange(StudioPluginManager.Resolve<ISegmentContainerNodeOperations>().GetSegmentRange(segment, false, false));
                using (var fragment = target.CreateDocumentFragment())
                {
                    fragment.Add(fragment.NodeFactory.CreateNode(target.ItemFactory.CreateText(target.PropertiesFactory.CreateTextProperties("Open the cover."))));
                    target.Replace(fragment);
                }

                // "the cover" is selected and the add action's dialog confirmed with a comment.
                var text = segment.FindAllNodes(node => node is ITextNode, true).Cast<ITextNode>().Single();
                // Offsets count characters in the single text node: "Open ".Length is 5 and "Open
                // the cover".Length is 14, so the selection covers characters 5 to 14, the nine
                // characters of "the cover".
                view.TargetEditControl.Selection.From = new Position(text, "Open ".Length);
                view.TargetEditControl.Selection.Upto = new Position(text, "Open the cover".Length);
                // The timer starts before the action runs and is disposed after the action
                // returns. Every 100 ms its tick looks for the dialog, and once the dialog is
                // found it stops itself so it answers only once.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    // Matches the dialog by its type name among all open forms; the result stays
                    // null until the dialog appears.
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == "TQADlgN");
                    if (dialog != null)
                    {
                        timer.Stop();
                        dialog.Controls.OfType<TextBox>().Single().Text = "Use the glossary's term.";
                        ((Button)dialog.AcceptButton).PerformClick();
                    }
                };
                timer.Start();
                window.ActionService.GetAction("ReviewAction_TQA_Add").Execute();
                timer.Dispose();

                // The new TQA must be the document's only one, of type FeedbackComment, carrying
                // the text typed into the dialog.
                var tqa = Assert.Single(translatable.TQAs);
                Assert.Equal(RevisionType.FeedbackComment, tqa.Type);
                Assert.Equal("Use the glossary's term.", tqa.Comment);
                // The TQA's revision holds just the wrapped range, so its items read "the cover".
                Assert.Equal("the cover", string.Concat(tqa.Revision.Select(item => item.ToString())));
                // Wrapping splits the text but keeps it: the segment's text items still join to
                // the whole sentence.
                Assert.Equal("Open the cover.", string.Concat(segment.Segment.AllSubItems.OfType<IText>().Select(item => item.Properties.Text)));
            });
        }

        [Fact]
        public void ATQARecordedOnASegmentIsListedChartedEditedAndDeleted()
        {
            // Two values give two segments; ElementAt(1) later picks the second.
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var editorView = (AbstractDockingView)window.Views["EditorView"];
                // The TQA window's control is taken from the editor view's view part before the
                // document opens; its grid later reflects the document's TQAs.
                var part = (System.Windows.Forms.Control)editorView.ViewParts["EditorView.TQAsViewPart"].ViewPart.GetControl();
                var translatable = _program.Open(container, file);
                Assert.Empty(translatable.TQAs);

                // A reviewer's plug-in gives the second segment a translation marked with a comment of a category and a
                // severity, written in the document's target as one edit.
                var segment = translatable.TargetSegments.ElementAt(1);
                var factory = new DocumentItemFactory();
                // The feedback properties carry the category and severity that the grid and chart
                // read, and the comment that the TQA reports.
                var properties = (FeedbackProperties)factory.PropertiesFactory.CreateFeedbackProperties(RevisionType.FeedbackComment);
                properties.FeedbackCategory = "Terminology";
                properties.FeedbackSeverity = "Major";
                properties.FeedbackComment = factory.PropertiesFactory.CreateComment("Use the glossary's term.", "reviewer", Severity.Low);
                // The marker wraps the new text, so the whole translation "Press the red button."
                // lies inside the TQA.
                var marker = factory.CreateFeedback(properties);
                marker.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties("Press the red button.")));
                var target = translatable.NativeBilingualDocument.Target;
                // BeginCompositeCommand and EndCompositeCommand bracket the range move and the
                // replacement so that they form one edit; each begin is closed by its end.
                translatable.BeginCompositeCommand("TQA");
                target.MoveActiveRange(StudioPluginManager.Resolve<ISegmentContainerNodeOperations>().GetSegmentRange(segment, false, false));
                using (var fragment = target.CreateDocumentFragment())
                {
                    fragment.Add(fragment.NodeFactory.CreateNode(marker));
                    target.Replace(fragment);
                }
                translatable.EndCompositeCommand();

                var tqa = Assert.Single(translatable.TQAs);
                Assert.Equal(RevisionType.FeedbackComment, tqa.Type);
                Assert.Equal("Use the glossary's term.", tqa.Comment);
                // The TQA is tied to the second segment through that segment's id.
                Assert.Equal(segment.Segment.Properties.Id, tqa.SegmentId);

                var grid = part.Controls.OfType<DataGridView>().Single();
                // One TQA gives one row, and its Comment and Category cells come from the marker's
                // properties.
                var row = Assert.Single(grid.Rows.Cast<DataGridViewRow>());
                Assert.Equal("Use the glossary's term.", row.Cells["Comment"].Value);
                Assert.Equal("Terminology", row.Cells["Category"].Value);

                // The window's only button opens the chart dialog, which is then found among the
                // open forms.
                part.Controls.OfType<Button>().Single().PerformClick();
                var chart = Application.OpenForms.OfType<TQAChartViewerDlg>().Single();
                var data = (DataTable)chart.Controls.OfType<UltraChart>().Single().DataSource;
                // The chart's table has one row: its first column names the category, and the
                // severity's column counts the TQAs, 1 under "Major".
                var category = Assert.Single(data.Rows.Cast<DataRow>());
                Assert.Equal("Terminology", category[0]);
                Assert.Equal(1, category["Major"]);
                chart.Close();

                // Editing the TQA selected in the window: its dialog's comment is changed and confirmed.
                row.Selected = true;
                // Same timer pattern as in the add test, here replacing the comment the edit
                // dialog shows.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == "TQADlgN");
                    if (dialog != null)
                    {
                        timer.Stop();
                        dialog.Controls.OfType<TextBox>().Single().Text = "Use the term of the glossary.";
                        ((Button)dialog.AcceptButton).PerformClick();
                    }
                };
                timer.Start();
                window.ActionService.GetAction("ReviewAction_TQA_Edit").Execute();
                timer.Dispose();
                tqa = Assert.Single(translatable.TQAs);
                Assert.Equal("Use the term of the glossary.", tqa.Comment);
                // Only the comment changes; the severity set through the marker's properties stays
                // "Major".
                Assert.Equal("Major", tqa.Severity);

                // Deleting the TQA selected in the window takes its marker out and leaves the text.
                grid.Rows[0].Selected = true;
                window.ActionService.GetAction("ReviewAction_TQA_Delete").Execute();
                Assert.Empty(translatable.TQAs);
                // The second segment's items now join to the bare text, with no marker around it.
                Assert.Equal("Press the red button.", string.Concat(translatable.TargetSegments.ElementAt(1).Segment.Select(item => item.ToString())));
                // The grid follows the deletion and has no rows left.
                Assert.Empty(grid.Rows);
            });
        }
    }
}
