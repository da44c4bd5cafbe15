// Stand-in for Microsoft.Cci.IBinaryDocument: a file the CCI reader reads.
namespace Microsoft.Cci
{
    public interface IBinaryDocument
    {
        string Location { get; }
    }
}
