/*
 * Tests the mini editor's JumpToTerm over mocked termbase objects. The termbase status wraps a
 * mocked termbase info whose termbase has one usable layout, two readable indexes and an entry 7.
 * The test checks that the entry is rendered in that layout with English as source and German as
 * target, that TitleChanged reports the term's text, and that the editor is not in edit mode
 * afterwards.
 */
using Garletor.MultiTerm.Client.TermAccess.DataContainers;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.TMO.Interop;
using Moq;
using Xunit;

namespace Garletor.MultiTerm.Tests.Client
{
    /// <summary>
    /// The mini editor (094) the terminology provider's viewer shows, over a termbase of the engine's object model
    /// (made here, as the engine is not installed).
    /// </summary>
    public class MiniEditorTests
    {
        [Fact]
        public void JumpingToATermShowsItsEntryInTheTermbasesLayoutAndTitlesTheEditorWithTheTerm()
        {
            // DefaultValue.Mock makes members without a setup return further mocks instead of
            // null, so the editor can walk property chains that are never set up.
            var layout = new Mock<LayoutDefinition> { DefaultValue = DefaultValue.Mock };
            layout.Setup(l => l.Usability).Returns(mtObjectUsability.mtUsable);
            var entry = new Mock<IEntry> { DefaultValue = DefaultValue.Mock };
            // The first index label, English, is expected as the source and the second, German, as
            // the target, with an empty third argument.
            entry.Setup(e => e.ApplyLayout("English", "German", "", layout.Object)).Returns("<html>house</html>");
            var termbase = new Mock<ITermbase> { DefaultValue = DefaultValue.Mock };
            termbase.Setup(t => t.Entries.Item(7)).Returns(entry.Object);
            termbase.Setup(t => t.LayoutDefinitions.Count).Returns(1);
            termbase.Setup(t => t.LayoutDefinitions[0]).Returns(layout.Object);
            termbase.Setup(t => t.Definition.Indexes.Count).Returns(2);
            termbase.Setup(t => t.Definition.Indexes[0].Label).Returns("English");
            termbase.Setup(t => t.Definition.Indexes[1].Label).Returns("German");
            // Both indexes are listed as readable, and every per-index Read check answers true.
            termbase.Setup(t => t.AccessPermissions.IndexesPermissions.ReadIndexes).Returns("English;German");
            termbase.Setup(t => t.AccessPermissions.IndexesPermissions[It.IsAny<object>()].Read).Returns(true);
            var info = new Mock<ITermbaseInfo> { DefaultValue = DefaultValue.Mock };
            info.Setup(i => i.Termbase).Returns(termbase.Object);
            // Indexes is forced to null instead of a default mock.
            info.Setup(i => i.Indexes).Returns((TermbaseIndexList)null);
            info.Setup(i => i.ConnectionAlive).Returns(true);
            string title = null;

            var editor = new Garletor.MultiTerm.Client.MiniEditor.MiniEditor(new TermbaseStatus(info.Object), null);
            editor.TitleChanged += newTitle => title = newTitle;
            editor.JumpToTerm(new TermHit { Id = "7", Text = "house", Index = "English", Termbase = "Glossary" });

            // Verify fails unless ApplyLayout was called with exactly these arguments, so a
            // different index order or layout fails the test.
            entry.Verify(e => e.ApplyLayout("English", "German", "", layout.Object));
            Assert.Equal("house", title);
            Assert.False(editor.IsEditing());
        }
    }
}
