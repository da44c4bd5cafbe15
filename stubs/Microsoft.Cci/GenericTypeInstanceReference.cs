// Stand-in for the CCI generic type instance objects: a generic instance read through Mono.Cecil.
using System.Collections.Generic;
using System.Linq;
using Mono.Cecil;

namespace Microsoft.Cci
{
    internal sealed class GenericTypeInstanceReference : IGenericTypeInstanceReference, ICecilType
    {
        private readonly GenericInstanceType _instance;

        public GenericTypeInstanceReference(MetadataReaderHost host, GenericInstanceType instance)
        {
            Host = host;
            _instance = instance;
        }

        public TypeReference CecilType
        {
            get { return _instance; }
        }

        public MetadataReaderHost Host { get; private set; }

        public ITypeReference GenericType
        {
            get { return Host.Wrap(_instance.ElementType); }
        }

        public IEnumerable<ITypeReference> GenericArguments
        {
            get { return _instance.GenericArguments.Select(argument => Host.Wrap(argument)).ToList(); }
        }

        public ITypeDefinition ResolvedType
        {
            get { return Host.Resolve(_instance) ?? Dummy.TypeDefinition; }
        }

        public override string ToString()
        {
            return _instance.FullName;
        }
    }
}
