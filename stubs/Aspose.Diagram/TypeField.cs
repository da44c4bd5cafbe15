// Stand-in for Aspose.Diagram's TypeField: the cell that holds a field's TypeFieldValue.
namespace Aspose.Diagram
{
    public class TypeField
    {
        public TypeFieldValue Value { get; set; }
    }
}
