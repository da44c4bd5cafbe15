// Stand-in for Microsoft.Cci.IAssembly: an assembly read by the CCI reader.
using System;
using System.Collections.Generic;

namespace Microsoft.Cci
{
    public interface IAssembly : IUnit, IAssemblyReference
    {
        Version Version { get; }

        string Culture { get; }

        IEnumerable<byte> PublicKeyToken { get; }

        IEnumerable<IAssemblyReference> AssemblyReferences { get; }

        /// <summary>
        /// The assembly's own custom attributes.
        /// </summary>
        IEnumerable<ICustomAttribute> Attributes { get; }

        /// <summary>
        /// Every type defined in the assembly, nested types included.
        /// </summary>
        IEnumerable<INamedTypeDefinition> GetAllTypes();
    }
}
