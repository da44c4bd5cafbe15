// Stand-in for Microsoft.Cci.TypeHelper: comparing, naming and locating types of the CCI model.
using System;
using System.Text.RegularExpressions;
using Mono.Cecil;

namespace Microsoft.Cci
{
    public static class TypeHelper
    {
        /// <summary>
        /// True when both name the same type of the same assembly (after following type
        /// forwarders, when the names alone differ).
        /// </summary>
        public static bool TypesAreEquivalent(ITypeReference type1, ITypeReference type2)
        {
            var cecil1 = type1 as ICecilType;
            var cecil2 = type2 as ICecilType;
            if (cecil1 == null || cecil2 == null)
            {
                return false;
            }
            if (Key(cecil1.CecilType) == Key(cecil2.CecilType))
            {
                return true;
            }

            var resolved1 = type1.ResolvedType as ICecilType;
            var resolved2 = type2.ResolvedType as ICecilType;
            return resolved1 != null && resolved2 != null && Key(resolved1.CecilType) == Key(resolved2.CecilType);
        }

        /// <summary>
        /// True when type1 derives, directly or through its base classes, from type2.
        /// </summary>
        public static bool Type1DerivesFromType2(ITypeDefinition type1, ITypeDefinition type2)
        {
            var current = type1 as TypeDefinitionWrapper;
            while (current != null)
            {
                ITypeReference baseClass = current.BaseClass;
                if (baseClass == null)
                {
                    return false;
                }
                if (TypesAreEquivalent(baseClass, type2))
                {
                    return true;
                }
                current = baseClass.ResolvedType as TypeDefinitionWrapper;
            }
            return false;
        }

        /// <summary>
        /// Gets the assembly (or the reference to it) that defines the type; null when it is unknown.
        /// </summary>
        public static IUnitReference GetDefiningUnitReference(ITypeReference type)
        {
            var cecil = type as ICecilType;
            if (cecil == null)
            {
                return null;
            }

            TypeReference cecilType = cecil.CecilType.GetElementType();
            var definition = cecilType as TypeDefinition;
            if (definition != null)
            {
                return (IUnitReference)cecil.Host.FindAssembly(definition.Module.Assembly.Name.Name)
                    ?? new AssemblyReferenceWrapper(cecil.Host, definition.Module.Assembly.Name);
            }

            IMetadataScope scope = cecilType.Scope;
            var module = scope as ModuleDefinition;
            if (module != null)
            {
                return new AssemblyReferenceWrapper(cecil.Host, module.Assembly.Name);
            }
            var reference = scope as AssemblyNameReference;
            return reference == null ? null : new AssemblyReferenceWrapper(cecil.Host, reference);
        }

        /// <summary>
        /// Gets the namespace-qualified name of the type without generic arity or arguments.
        /// </summary>
        public static string GetTypeName(ITypeReference type, NameFormattingOptions options)
        {
            var cecil = type as ICecilType;
            if (cecil == null)
            {
                return type == null ? null : type.ToString();
            }

            TypeReference cecilType = cecil.CecilType;
            var instance = cecilType as GenericInstanceType;
            if (instance != null)
            {
                cecilType = instance.ElementType;
            }

            // Unlike CCI's TypeHelper.GetTypeName, which writes generic parameters or arguments in
            // angle brackets, this stub removes every arity suffix and leaves the arguments out,
            // so List`1 of Int32 gives System.Collections.Generic.List.
            string name = Regex.Replace(cecilType.FullName, @"`\d+", string.Empty);
            return name.Replace('/', (options & NameFormattingOptions.UseReflectionStyleForNestedTypeNames) != 0 ? '+' : '.');
        }

        private static string Key(TypeReference type)
        {
            TypeReference element = type.GetElementType();
            var definition = element as TypeDefinition;
            string assembly;
            if (definition != null)
            {
                assembly = definition.Module.Assembly.Name.Name;
            }
            else if (element.Scope is ModuleDefinition)
            {
                assembly = ((ModuleDefinition)element.Scope).Assembly.Name.Name;
            }
            else
            {
                assembly = element.Scope == null ? string.Empty : element.Scope.Name;
            }
            return type.FullName + ", " + assembly.ToLowerInvariant();
        }
    }
}
