// Stand-in for Aspose.Diagram's ValueUnitFormulaErr: a cell's value (Val) with its unit, formula and error (Ufev).
namespace Aspose.Diagram
{
    public class ValueUnitFormulaErr
    {
        public string Val { get; set; }

        public UnitFormulaErr Ufev { get; } = new UnitFormulaErr();
    }
}
