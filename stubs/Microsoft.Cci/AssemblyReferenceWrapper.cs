// Stand-in for the CCI assembly reference objects: a reference read through Mono.Cecil.
using Mono.Cecil;

namespace Microsoft.Cci
{
    internal sealed class AssemblyReferenceWrapper : IAssemblyReference
    {
        private readonly MetadataReaderHost _host;

        public AssemblyReferenceWrapper(MetadataReaderHost host, AssemblyNameReference reference)
        {
            _host = host;
            AssemblyIdentity = new AssemblyIdentity(new Name(reference.Name), reference.Culture, reference.Version, reference.PublicKeyToken);
        }

        public AssemblyIdentity AssemblyIdentity { get; private set; }

        public UnitIdentity UnitIdentity
        {
            get { return AssemblyIdentity; }
        }

        public IUnit ResolvedUnit
        {
            get { return (IUnit)_host.FindAssembly(AssemblyIdentity.Name.Value) ?? Dummy.Assembly; }
        }

        public override string ToString()
        {
            return AssemblyIdentity.ToString();
        }
    }
}
