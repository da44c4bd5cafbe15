// Stand-in for Aspose.Diagram's Field: a text field of a shape (row IX), with its value, formula, kind and format picture.
namespace Aspose.Diagram
{
    public class Field
    {
        public int IX { get; set; }

        public ValueUnitFormulaErr Value { get; } = new ValueUnitFormulaErr();

        public TypeField Type { get; } = new TypeField();

        public StrValue Format { get; } = new StrValue(null);
    }
}
