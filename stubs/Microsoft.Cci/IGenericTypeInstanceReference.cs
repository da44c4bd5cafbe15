// Stand-in for Microsoft.Cci.IGenericTypeInstanceReference: a generic type with its type arguments.
using System.Collections.Generic;

namespace Microsoft.Cci
{
    public interface IGenericTypeInstanceReference : ITypeReference
    {
        ITypeReference GenericType { get; }

        IEnumerable<ITypeReference> GenericArguments { get; }
    }
}
