// Stand-in for Microsoft.Cci.MetadataCreateArray: an array attribute argument (its elements are not read).
namespace Microsoft.Cci
{
    internal sealed class MetadataCreateArray : IMetadataExpression
    {
        public MetadataCreateArray(ITypeReference type)
        {
            Type = type;
        }

        public ITypeReference Type { get; private set; }
    }
}
