// Stand-in for Microsoft.Cci.NameTable: the table a CCI host keeps its names in. Names here are plain strings, so it holds nothing.
namespace Microsoft.Cci
{
    public class NameTable
    {
    }
}
