// Stand-in for Microsoft.Cci.ITypeReference: a reference to a type, resolved through the host.
namespace Microsoft.Cci
{
    public interface ITypeReference
    {
        /// <summary>
        /// The type referred to, or Dummy.TypeDefinition when its assembly cannot be loaded.
        /// </summary>
        ITypeDefinition ResolvedType { get; }
    }
}
