// Stand-in for Microsoft.Cci.IMetadataExpression: a value in metadata, such as an attribute argument.
namespace Microsoft.Cci
{
    public interface IMetadataExpression
    {
        ITypeReference Type { get; }
    }
}
