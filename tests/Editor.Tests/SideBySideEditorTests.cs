/*
 * Tests the side-by-side editor control on its own, without the program: each test builds a
 * one-paragraph bilingual document with a tagged source and an empty target, hosts the editor in a
 * form, and types into the target by invoking the control's protected key press handler. The first
 * test checks that each side has one row, that tag markers take horizontal room, and that typing
 * fills the target segment; the second checks that undo takes back one keystroke and that a locked
 * segment refuses typed text and reports why.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    public class SideBySideEditorTests
    {
        [Fact]
        public void TheEditorShowsBothSidesWithTagMarkersAndTypingChangesTheTargetSegment()
        {
            var (document, paragraphUnit, target) = Document();
            using (var form = new Form { ClientSize = new Size(640, 200) })
            {
                var editor = Editor(form, document);

                // Each side has one row, for the single segment pair that Document builds.
                Assert.Equal(1, editor.Source.Rows.Count);
                Assert.Equal(1, editor.Target.Rows.Count);
                // The tag pair's start and end are markers that take room before and after its text.
                var tag = (ITagPairContainerNode)editor.Document.Source.RootContainer.Find(node => node is ITagPairContainerNode, true);
                var inside = (ITextNode)tag.Find(node => node is ITextNode, false);
                var after = ContentNodeIterator.GetNextContentNode(tag.EndNode);
                // The text inside the tag lies right of the start tag and the text after lies
                // right of the end tag, so each marker takes width of its own.
                Assert.True(editor.Source.GetNearestLocation(new Position(inside)).X > editor.Source.GetNearestLocation(new Position(tag.StartNode)).X);
                Assert.True(editor.Source.GetNearestLocation(new Position(after)).X > editor.Source.GetNearestLocation(new Position(tag.EndNode)).X);

                editor.Target.Focus();
                Type(editor.Target, "Den");

                // Three key presses, one per character, give the target text "Den".
                Assert.Equal("Den", TextOf(target));
            }
        }

        [Fact]
        public void UndoTakesBackAKeystrokeAndTypingInALockedSegmentIsRefused()
        {
            var (document, paragraphUnit, target) = Document();
            using (var form = new Form { ClientSize = new Size(640, 200) })
            {
                var editor = Editor(form, document);
                string refusal = null;
                // Keeps the message of an aborted edit, so the test can check that the refusal was
                // reported.
                document.Target.AfterEditOperationAborted += (sender, e) => refusal = e.Message;

                Type(editor.Target, "Den");
                // Undo takes back only the last key press, the "n", leaving "De".
                editor.Undo();
                Assert.Equal("De", TextOf(target));

                // The paragraph unit id and segment id "1" address the single target segment,
                // since Segment gives every segment that id.
                document.LockSegment(paragraphUnit.Properties.ParagraphUnitId, new SegmentId("1"));
                Type(editor.Target, "x");
                // The text is unchanged: the "x" key press was refused.
                Assert.Equal("De", TextOf(target));
                Assert.False(string.IsNullOrEmpty(refusal));
            }
        }

        /// <summary>
        /// A bilingual document as a converter fills it: "Press the &lt;b&gt;Start&lt;/b&gt; button." and an empty
        /// target segment.
        /// </summary>
        private static (BilingualDocument, IParagraphUnit, ISegment) Document()
        {
            var document = new BilingualDocument();
            var factory = document.ItemFactory;
            var paragraphUnit = factory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            var source = Segment(factory);
            var tagPair = factory.CreateTagPair(factory.PropertiesFactory.CreateStartTagProperties("<b>"), factory.PropertiesFactory.CreateEndTagProperties("</b>"));
            tagPair.Add(Text(factory, "Start"));
            source.Add(Text(factory, "Press the "));
            source.Add(tagPair);
            source.Add(Text(factory, " button."));
            paragraphUnit.Source.Add(source);
            // Source and target both come from Segment, so both carry id "1" and form the pair.
            var target = Segment(factory);
            paragraphUnit.Target.Add(target);
            // The converter hands the content to the document's generator; it has no processors, so to its writer.
            var input = document.ContentInput.Writer;
            // The calls follow a converter's order: initialize with document properties, set file
            // properties, hand over the paragraph unit, then complete the file and the document.
            input.Initialize(factory.CreateDocumentProperties());
            input.SetFileProperties(factory.CreateFileProperties());
            input.ProcessParagraphUnit(paragraphUnit);
            input.FileComplete();
            input.Complete();
            return (document, paragraphUnit, target);
        }

        /// <summary>
        /// The editor as the preview dialog makes it, shown in the form with the document.
        /// </summary>
        private static SideBySideEditor Editor(Form form, BilingualDocument document)
        {
            // Dock fill makes the editor take the form's 640 by 200 client area once the form is
            // shown.
            var editor = new SideBySideEditor(new EditControlDisplaySettings(), new EditControlFontSizeSettings(),
                new EditControlFontSizeSettings(), new Dictionary<string, FontName>()) { Dock = DockStyle.Fill };
            form.Controls.Add(editor);
            form.Show();
            editor.SetDocument(document, true);
            return editor;
        }

        /// <summary>
        /// Types the text as the keyboard does: a key press a character.
        /// </summary>
        internal static void Type(System.Windows.Forms.Control control, string text)
        {
            // OnKeyPress is protected on Control, so it is found by reflection and invoked
            // directly; only the key press stage runs, with no key down or key up.
            var keyPress = typeof(System.Windows.Forms.Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (var key in text)
            {
                // Each character gets its own KeyPressEventArgs, so "Den" makes three separate
                // edits, which is why one undo removes a single character.
                keyPress.Invoke(control, new object[] { new KeyPressEventArgs(key) });
            }
        }

        private static string TextOf(IAbstractMarkupDataContainer container)
        {
            // Joins each item's ToString; for the plain text typed here that gives the text, for
            // example "De" after undo.
            return string.Concat(container.Select(item => item.ToString()));
        }

        private static ISegment Segment(IDocumentItemFactory factory)
        {
            var properties = factory.CreateSegmentPairProperties();
            // Every segment made here gets id "1", so a source and a target from two calls pair up
            // and LockSegment can address them.
            properties.Id = new SegmentId("1");
            return factory.CreateSegment(properties);
        }

        private static IText Text(IDocumentItemFactory factory, string text)
        {
            return factory.CreateText(factory.PropertiesFactory.CreateTextProperties(text));
        }
    }
}
