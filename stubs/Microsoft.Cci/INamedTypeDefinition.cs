// Stand-in for Microsoft.Cci.INamedTypeDefinition: a type definition with a name.
namespace Microsoft.Cci
{
    public interface INamedTypeDefinition : ITypeDefinition
    {
        /// <summary>
        /// The simple name, without namespace or generic arity.
        /// </summary>
        IName Name { get; }
    }
}
