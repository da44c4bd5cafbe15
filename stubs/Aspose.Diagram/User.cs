// Stand-in for Aspose.Diagram's User: a user-defined cell (its row name NameU, its value Value.Val).
namespace Aspose.Diagram
{
    public class User
    {
        public string NameU { get; set; }

        public ValueUnitFormulaErr Value { get; } = new ValueUnitFormulaErr();
    }
}
