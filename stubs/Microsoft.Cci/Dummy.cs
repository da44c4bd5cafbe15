// Stand-in for Microsoft.Cci.Dummy: the objects CCI gives for what it cannot resolve.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Cci
{
    public static class Dummy
    {
        public static readonly IAssembly Assembly = new DummyAssembly();

        public static readonly INamedTypeDefinition TypeDefinition = new DummyTypeDefinition();

        private sealed class DummyAssembly : IAssembly
        {
            private static readonly IName DummyName = new Name("Dummy");

            public IName Name
            {
                get { return DummyName; }
            }

            public AssemblyIdentity AssemblyIdentity
            {
                get { return new AssemblyIdentity(DummyName, string.Empty, new Version(0, 0, 0, 0), new byte[0]); }
            }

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
                get { return string.Empty; }
            }

            public IEnumerable<byte> PublicKeyToken
            {
                get { return new byte[0]; }
            }

            public IEnumerable<IAssemblyReference> AssemblyReferences
            {
                get { return Enumerable.Empty<IAssemblyReference>(); }
            }

            public IEnumerable<ICustomAttribute> Attributes
            {
                get { return Enumerable.Empty<ICustomAttribute>(); }
            }

            public IEnumerable<INamedTypeDefinition> GetAllTypes()
            {
                return Enumerable.Empty<INamedTypeDefinition>();
            }
        }

        private sealed class DummyTypeDefinition : INamedTypeDefinition
        {
            private static readonly IName DummyName = new Name("Dummy");

            public IName Name
            {
                get { return DummyName; }
            }

            public IEnumerable<ICustomAttribute> Attributes
            {
                get { return Enumerable.Empty<ICustomAttribute>(); }
            }

            public ITypeDefinition ResolvedType
            {
                get { return this; }
            }
        }
    }
}
