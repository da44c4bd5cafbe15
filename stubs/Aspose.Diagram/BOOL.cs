// Stand-in for Aspose.Diagram's BOOL: a yes/no setting that may be left undefined.
namespace Aspose.Diagram
{
    public enum BOOL
    {
        False,
        True,
        Undefined
    }
}
