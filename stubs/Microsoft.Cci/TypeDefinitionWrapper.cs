// Stand-in for the CCI type definition objects: a type of an assembly read through Mono.Cecil.
using System.Collections.Generic;
using System.Linq;
using Mono.Cecil;

namespace Microsoft.Cci
{
    internal sealed class TypeDefinitionWrapper : INamedTypeDefinition, ICecilType
    {
        private readonly TypeDefinition _definition;

        public TypeDefinitionWrapper(MetadataReaderHost host, CecilAssembly assembly, TypeDefinition definition)
        {
            Host = host;
            Assembly = assembly;
            _definition = definition;
            string name = definition.Name;
            int arity = name.IndexOf('`');
            Name = new Name(arity < 0 ? name : name.Substring(0, arity));
        }

        public TypeReference CecilType
        {
            get { return _definition; }
        }

        public MetadataReaderHost Host { get; private set; }

        public CecilAssembly Assembly { get; private set; }

        public IName Name { get; private set; }

        public ITypeDefinition ResolvedType
        {
            get { return this; }
        }

        public IEnumerable<ICustomAttribute> Attributes
        {
            get { return _definition.CustomAttributes.Select(attribute => new CustomAttributeWrapper(Host, attribute)).ToList(); }
        }

        /// <summary>
        /// Gets the base class, or null for System.Object and interfaces.
        /// </summary>
        public ITypeReference BaseClass
        {
            get { return _definition.BaseType == null ? null : Host.Wrap(_definition.BaseType); }
        }

        public override string ToString()
        {
            return _definition.FullName;
        }
    }
}
