// Stand-in for the CCI type reference objects: a type reference read through Mono.Cecil.
using Mono.Cecil;

namespace Microsoft.Cci
{
    internal sealed class TypeReferenceWrapper : ITypeReference, ICecilType
    {
        public TypeReferenceWrapper(MetadataReaderHost host, TypeReference type)
        {
            Host = host;
            CecilType = type;
        }

        public TypeReference CecilType { get; private set; }

        public MetadataReaderHost Host { get; private set; }

        public ITypeDefinition ResolvedType
        {
            get { return Host.Resolve(CecilType) ?? Dummy.TypeDefinition; }
        }

        public override string ToString()
        {
            return CecilType.FullName;
        }
    }
}
