// Stand-in for Microsoft.Cci.IAssemblyReference: a reference to an assembly.
namespace Microsoft.Cci
{
    public interface IAssemblyReference : IUnitReference
    {
        AssemblyIdentity AssemblyIdentity { get; }
    }
}
