// Stand-in for Aspose.Diagram's Font: a font face the diagram names, by its number.
namespace Aspose.Diagram
{
    public class Font
    {
        public Font(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int ID { get; }

        public string Name { get; }
    }
}
