/*
 * Hosts the basic segment edit control in a shown form, gives it a segment built directly with
 * DocumentItemFactory, types into it, and checks that the typed text lands in that same segment
 * object and raises SegmentContentChanged.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.DesktopEditor.BasicControls;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    public class BasicSegmentEditControlTests
    {
        [Fact]
        public void TypingInTheControlEditsTheSegmentItWasGivenAndReportsIt()
        {
            // A standalone segment with a single text item "Tür"; no document or program is
            // involved.
            var factory = new DocumentItemFactory();
            var segment = factory.CreateSegment(factory.CreateSegmentPairProperties());
            segment.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties("Tür")));
            // The form is shown so that the control has a handle and handles typed input.
            using (var form = new Form { ClientSize = new Size(300, 80) })
            {
                var control = new BasicSegmentEditControl { Dock = DockStyle.Fill, IsReadOnly = false };
                form.Controls.Add(control);
                form.Show();
                int changes = 0;
                control.SegmentContentChanged += (sender, e) => changes++;

                control.ReplaceDocumentSegment(segment);
                // Types into the inner editing control, Controls[0]. The text is expected to land
                // before "Tür", so typing starts at the segment's beginning.
                SideBySideEditorTests.Type(control.Controls[0], "Die ");

                // It is the same object that was handed in, so the edits are made in place.
                Assert.Same(segment, control.GetDocumentSegment());
                Assert.Equal("Die Tür", string.Concat(segment.Select(item => item.ToString())));
                Assert.True(changes > 0);
            }
        }
    }
}
