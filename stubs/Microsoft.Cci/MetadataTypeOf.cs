// Stand-in for Microsoft.Cci.MetadataTypeOf: a typeof attribute argument.
namespace Microsoft.Cci
{
    internal sealed class MetadataTypeOf : IMetadataTypeOf
    {
        public MetadataTypeOf(ITypeReference type, ITypeReference typeToGet)
        {
            Type = type;
            TypeToGet = typeToGet;
        }

        public ITypeReference Type { get; private set; }

        public ITypeReference TypeToGet { get; private set; }
    }
}
