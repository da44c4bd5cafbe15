// Stand-in for Aspose.Diagram's TypeFieldValue: the kind of value a text field shows.
namespace Aspose.Diagram
{
    public enum TypeFieldValue
    {
        String = 0,
        Number = 2,
        DateTime = 5,
        Duration = 6,
        Currency = 7
    }
}
