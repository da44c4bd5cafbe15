// Stand-in for Aspose.Diagram's Shape: a shape of a page or master: its text with the rows of properties that the text refers to, its fields, user cells, hyperlinks, screen tip, protection and the shapes it groups. MasterShape is the shape of a master it inherits from; TextStyle its text style.
namespace Aspose.Diagram
{
    public class Shape
    {
        public long ID { get; set; }

        public string Name { get; set; }

        public string NameU { get; set; }

        public Text Text { get; } = new Text();

        public CharCollection Chars { get; } = new CharCollection();

        public ParaCollection Paras { get; } = new ParaCollection();

        public TabsCollection TabsCollection { get; } = new TabsCollection();

        public FieldCollection Fields { get; } = new FieldCollection();

        public UserCollection Users { get; } = new UserCollection();

        public HyperlinkCollection Hyperlinks { get; } = new HyperlinkCollection();

        public Misc Misc { get; } = new Misc();

        public Protection Protection { get; } = new Protection();

        public ShapeCollection Shapes { get; } = new ShapeCollection();

        public Shape MasterShape { get; internal set; }

        public StyleSheet TextStyle { get; internal set; }
    }
}
