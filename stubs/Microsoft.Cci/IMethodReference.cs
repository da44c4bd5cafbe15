// Stand-in for Microsoft.Cci.IMethodReference: here only what is known of an attribute constructor.
namespace Microsoft.Cci
{
    public interface IMethodReference
    {
        ushort ParameterCount { get; }
    }
}
