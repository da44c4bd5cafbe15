// Stand-in support: what the CCI type objects of this stand-in share, for TypeHelper.
using Mono.Cecil;

namespace Microsoft.Cci
{
    internal interface ICecilType
    {
        TypeReference CecilType { get; }

        MetadataReaderHost Host { get; }
    }
}
