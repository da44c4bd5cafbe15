/*
 * Checks, in the full program, that the quick tag list offers a tag placed in the active source
 * segment and that choosing it puts an empty tag pair with the same tag id into the target. The
 * test opens a prepared one-segment file, activates its segment, appends a bold tag pair to the
 * source through the native document's fragment API, then runs the action while a timer watches
 * for the modal list form and answers it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's quick tag list (319) in the program as its bootstrapper builds it: it offers the active source
    /// segment's tag, and the tag chosen goes into the target segment.
    /// </summary>
    public class QuickTagListTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheQuickTagListOffersTheSourceTagAndTheChosenOneGoesIntoTheTarget()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var view = document.EditingView;
                // Activating the first target segment also makes its source the view's active
                // source segment, which is where the tag is appended below.
                view.ActivateSegment(document.TargetSegments.First(), true, false);
                var source = document.NativeBilingualDocument.Source;
                var factory = document.NativeBilingualDocument.ItemFactory;
                var tagPair = factory.CreateTagPair(factory.PropertiesFactory.CreateStartTagProperties("<b>"), factory.PropertiesFactory.CreateEndTagProperties("</b>"));
                // The id set here is the one checked on the inserted target pair at the end.
                tagPair.StartTagProperties.TagId = new TagId("7");
                tagPair.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties("rot")));
                // An empty range at the segment's end node makes the following Replace insert at
                // the end of the source segment without removing anything.
                source.MoveActiveRange(new ContentRange(new Position(view.ActiveSourceSegment.EndNode), new Position(view.ActiveSourceSegment.EndNode)));
                using (var fragment = source.CreateDocumentFragment())
                {
                    fragment.Add(fragment.NodeFactory.CreateNode(tagPair));
                    source.Replace(fragment);
                }

                // Stays null unless the timer finds the form, in which case the Contains assertion
                // fails.
                string[] offered = null;
                // Execute shows the list as a modal form, so the test can only act on it from
                // timer ticks, which the form's message loop keeps delivering.
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.GetType().Name == "QuickTagListForm");
                        if (form != null)
                        {
                            timer.Stop();
                            // Column 1 of each row holds the tag's text, so "<b>" from the start
                            // tag properties shows up there.
                            var list = (ListView)form.Controls["_tags"];
                            offered = list.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToArray();
                            // Selecting the row and clicking the accept button is the user's
                            // choice; the action then puts the selected tag into the target.
                            list.Items.Cast<ListViewItem>().First(item => item.SubItems[1].Text == "<b>").Selected = true;
                            ((Button)form.AcceptButton).PerformClick();
                        }
                    };
                    timer.Start();
                    window.ActionService.GetAction("QuickTagListButton").Execute();
                }

                Assert.Contains("<b>", offered);
                // Single fails unless the target holds exactly one tag pair.
                var inserted = document.TargetSegments.First().Segment.AllSubItems.OfType<ITagPair>().Single();
                Assert.Equal("7", inserted.TagProperties.TagId.Id);
                // The inserted pair is empty: the source pair's text "rot" is not carried into the
                // target.
                Assert.Empty(inserted);
            });
        }
    }
}
