// Stand-in for the CCI assembly objects: an assembly read through Mono.Cecil.
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Cecil;

namespace Microsoft.Cci
{
    internal sealed class CecilAssembly : IAssembly
    {
        private readonly MetadataReaderHost _host;
        private readonly Dictionary<TypeDefinition, TypeDefinitionWrapper> _types = new Dictionary<TypeDefinition, TypeDefinitionWrapper>();

        public CecilAssembly(MetadataReaderHost host, AssemblyDefinition definition, string location)
        {
            _host = host;
            Definition = definition;
            Location = location;
            Name = new Name(definition.Name.Name);
            AssemblyIdentity = new AssemblyIdentity(Name, definition.Name.Culture, definition.Name.Version, definition.Name.PublicKeyToken);
        }

        public AssemblyDefinition Definition { get; private set; }

        public string Location { get; private set; }

        public IName Name { get; private set; }

        public AssemblyIdentity AssemblyIdentity { get; private set; }

        public UnitIdentity UnitIdentity
        {
            get { return AssemblyIdentity; }
        }

        public IUnit ResolvedUnit
        {
            get { return this; }
        }

        public Version Version
        {
            get { return AssemblyIdentity.Version; }
        }

        public string Culture
        {
            get { return AssemblyIdentity.Culture; }
        }

        public IEnumerable<byte> PublicKeyToken
        {
            get { return AssemblyIdentity.PublicKeyToken; }
        }

        public IEnumerable<IAssemblyReference> AssemblyReferences
        {
            get { return Definition.MainModule.AssemblyReferences.Select(reference => new AssemblyReferenceWrapper(_host, reference)).ToList(); }
        }

        public IEnumerable<ICustomAttribute> Attributes
        {
            get { return Definition.CustomAttributes.Select(attribute => new CustomAttributeWrapper(_host, attribute)).ToList(); }
        }

        public IEnumerable<INamedTypeDefinition> GetAllTypes()
        {
            return Definition.Modules.SelectMany(module => module.GetTypes()).Select(type => (INamedTypeDefinition)GetTypeDefinition(type)).ToList();
        }

        internal TypeDefinitionWrapper GetTypeDefinition(TypeDefinition definition)
        {
            TypeDefinitionWrapper wrapper;
            if (!_types.TryGetValue(definition, out wrapper))
            {
                wrapper = new TypeDefinitionWrapper(_host, this, definition);
                _types.Add(definition, wrapper);
            }
            return wrapper;
        }

        public override string ToString()
        {
            return AssemblyIdentity.ToString();
        }
    }
}
