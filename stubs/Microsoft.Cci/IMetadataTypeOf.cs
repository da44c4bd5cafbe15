// Stand-in for Microsoft.Cci.IMetadataTypeOf: a typeof(...) value.
namespace Microsoft.Cci
{
    public interface IMetadataTypeOf : IMetadataExpression
    {
        ITypeReference TypeToGet { get; }
    }
}
