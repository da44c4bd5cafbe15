// Stand-in for Microsoft.Cci.IName: a name of the CCI metadata model.
namespace Microsoft.Cci
{
    public interface IName
    {
        string Value { get; }
    }
}
