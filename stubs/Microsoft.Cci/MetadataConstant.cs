// Stand-in for Microsoft.Cci.MetadataConstant: a constant attribute argument.
namespace Microsoft.Cci
{
    internal sealed class MetadataConstant : IMetadataConstant
    {
        public MetadataConstant(ITypeReference type, object value)
        {
            Type = type;
            Value = value;
        }

        public ITypeReference Type { get; private set; }

        public object Value { get; private set; }
    }
}
