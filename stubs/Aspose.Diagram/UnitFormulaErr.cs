// Stand-in for Aspose.Diagram's UnitFormulaErr: the unit, formula and error of a cell.
namespace Aspose.Diagram
{
    public class UnitFormulaErr
    {
        public string Unit { get; set; }

        public string F { get; set; }

        public string Err { get; set; }
    }
}
