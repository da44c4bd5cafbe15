/*
 * Tests how the locked content protection visitor judges an edit, and how the outline builder
 * shapes a tag. Each operation passes itself to the visitor through AcceptVisitor, and the verdict
 * comes only from a later Evaluate call: a text change inside a LockedContainer makes Evaluate
 * throw, unless the same visitor also sees that container deleted. The outline case compares
 * angled and split edges around one text size.
 */
using System.Drawing;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    public class ControlSupportTests
    {
        [Fact]
        public void EditingInsideLockedContentIsRefusedWithItsMessage()
        {
            var inside = new Text("locked");
            var locked = new LockedContainer().With(inside);
            // Gives the locked container a parent, so it sits inside a tree like real content
            // does.
            new Container().With(locked);
            var visitor = new LockedContentProtectionVisitor();

            // Accepting the operation does not throw; the refusal only comes when Evaluate runs.
            new ChangeTextOperation(inside, "before").AcceptVisitor(visitor);

            var refused = Assert.Throws<InvalidEditOperationException>(() => visitor.Evaluate());
            Assert.Equal(ResourceManagerAccess.GetString("LockedContentProtectionVisitor_Error"), refused.Message);
            Assert.False(string.IsNullOrEmpty(refused.Title));
        }

        [Fact]
        public void EditingInsideLockedContentThatIsDeletedInTheSameEditIsAllowed()
        {
            var inside = new Text("locked");
            var locked = new LockedContainer().With(inside);
            var root = new Container().With(locked);
            var visitor = new LockedContentProtectionVisitor();

            new ChangeTextOperation(inside, "before").AcceptVisitor(visitor);
            new DeleteNodeOperation(locked, root, 1).AcceptVisitor(visitor);

            // The test passes because Evaluate returns without throwing: the deletion of the
            // locked container cancels the refusal.
            visitor.Evaluate();
        }

        [Fact]
        public void TagOutlinesTakeTheShapeOfTheirEdges()
        {
            // Width 40 and height 12. With an angled edge on both sides, the outline spans x = -6
            // to 46: 40 + 6 + 6 = 52 wide.
            var text = new SizeF(40, 12);

            var angled = new OutlineBuilder(text, EdgeShape.Angle, EdgeShape.Angle);
            var split = new OutlineBuilder(text, EdgeShape.Split, EdgeShape.Split);

            // An angled edge juts out half the text height on each side; a split edge not at all.
            Assert.Equal(new RectangleF(-6, 0, 52, 12), angled.EnclosingRect());
            Assert.Equal(new RectangleF(0, 0, 40, 12), split.EnclosingRect());
            // The outline closes where it started.
            var points = angled.Points;
            Assert.Equal(points[0], points[points.Length - 1]);
        }
    }
}
