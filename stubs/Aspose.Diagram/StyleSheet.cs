// Stand-in for Aspose.Diagram's StyleSheet: a style of a diagram, with its rows of character, paragraph and tab properties.
namespace Aspose.Diagram
{
    public class StyleSheet
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public CharCollection Chars { get; } = new CharCollection();

        public ParaCollection Paras { get; } = new ParaCollection();

        public TabsCollection TabsCollection { get; } = new TabsCollection();
    }
}
