// Stand-in for Microsoft.Cci.ITypeDefinition: a type with its custom attributes.
using System.Collections.Generic;

namespace Microsoft.Cci
{
    public interface ITypeDefinition : ITypeReference
    {
        IEnumerable<ICustomAttribute> Attributes { get; }
    }
}
