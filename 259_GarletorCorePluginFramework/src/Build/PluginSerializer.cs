/*
 * Turns custom-attribute metadata read through Microsoft.Cci into XML and into strings that
 * reflection can resolve later. SerializeAttribute writes constructor arguments and named
 * properties and passes each value to SerializeMetadataExpression. That method sends constants to
 * SerializeValue and typeof expressions to GetAssemblyQualifiedName. GetAssemblyQualifiedName
 * recurses through generic arguments, appends the defining assembly's identity and uses
 * FormatPublicKeyToken for the token. All methods are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Microsoft.Cci;

namespace Garletor.Core.PluginFramework.Build
{
    internal class PluginSerializer
    {
        // Support for basic primitives including:
		// Boolean, Char, Byte, SByte, Int16, UInt16, Int32, UInt32, Int64, UInt64, Single, Double, String
        public static string SerializeValue(object value)
        {
            // A null constant returns null instead of calling ToString.
            if (value == null)
            {
                return null;
            }

            // The text comes from each primitive's own ToString, so true is written as True.
            return value.ToString();
        }

        // WARNING: Changes made in this method should probably also be made to PluginModelReader.ProcessCustomAttributesNode(XmlNode)
        public static void SerializeAttribute(ICustomAttribute customAttribute, XmlWriter writer)
        {
            // Write constructor args.
            writer.WriteStartElement("constructorArgs");
            // Positional arguments are written in declaration order, each with its type's
            // assembly-qualified name, so a reader can rebuild the constructor call by position
            // and type.
            foreach (var constructorArgument in customAttribute.Arguments)
            {
                writer.WriteStartElement("arg");
                writer.WriteAttributeString("type", GetAssemblyQualifiedName(constructorArgument.Type));
                writer.WriteString(SerializeMetadataExpression(constructorArgument));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            // Write named properties.
            writer.WriteStartElement("properties");
            // Named arguments keep only the name and the value text, with no type attribute.
            foreach (var namedArgument in customAttribute.NamedArguments)
            {
                writer.WriteStartElement("property");
                writer.WriteAttributeString("name", namedArgument.ArgumentName.Value);
                writer.WriteString(SerializeMetadataExpression(namedArgument.ArgumentValue));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private static string SerializeMetadataExpression(IMetadataExpression expression)
        {
            // Only constant and typeof expressions are handled; any other expression kind reaches
            // the ArgumentException below.
            IMetadataConstant constant = expression as IMetadataConstant;
            if (constant != null)
            {
                return SerializeValue(constant.Value);
            }

            IMetadataTypeOf typeOf = expression as IMetadataTypeOf;
            if (typeOf != null)
            {
                // A typeof argument is stored as the type's assembly-qualified name, the form that
                // Type.GetType accepts.
                return GetAssemblyQualifiedName(typeOf.TypeToGet);
            }

            throw new ArgumentException("Unsupported expression type: " + expression.GetType().AssemblyQualifiedName, "expression");
        }

        /// <summary>
        /// Gets a string of fields and values that can be resolved to a type via Type.GetType/Activator.CreateInstance.
        /// </summary>
        /// <param name="typeReference">A reference to the type.</param>
        public static string GetAssemblyQualifiedName(ITypeReference typeReference)
        {
            string typeName = null;
            IUnitReference assemblyReference = null;

            // Constructed generics are spelled in reflection style: the open type's name, a
            // backtick and the argument count, then each argument's full name in its own brackets.
            IGenericTypeInstanceReference genericTypeInstanceReference = typeReference as IGenericTypeInstanceReference;
            if (genericTypeInstanceReference != null)
            {
                int genericArgCount = genericTypeInstanceReference.GenericArguments.Count();

                StringBuilder genericArgBuilder = new StringBuilder();

                int genericArgIndex = 0;
                // Each argument is resolved recursively, so nested generics get fully qualified
                // names at every level.
                foreach (var genericTypeArgument in genericTypeInstanceReference.GenericArguments)
                {
                    genericArgBuilder.Append('[');
                    genericArgBuilder.Append(GetAssemblyQualifiedName(genericTypeArgument));
                    genericArgBuilder.Append(']');
                    // Commas go only between arguments, so a type N.Pair with arguments A and B
                    // gives N.Pair`2[[A'],[B']], where A' and B' are the qualified forms.
                    if (genericArgIndex < (genericArgCount - 1))
                    {
                        genericArgBuilder.Append(',');
                    }

                    genericArgIndex++;
                }

                typeName = String.Format("{0}`{1}[{2}]", GetNonGenericTypeAssemblyQualifiedName(genericTypeInstanceReference.GenericType), genericArgCount, genericArgBuilder);

                // The assembly comes from the generic definition, because each argument already
                // carries its own assembly inside its brackets.
                assemblyReference = TypeHelper.GetDefiningUnitReference(genericTypeInstanceReference.GenericType);
            }
            else
            {
				typeName = GetNonGenericTypeAssemblyQualifiedName(typeReference);
				assemblyReference = TypeHelper.GetDefiningUnitReference(typeReference);
            }

            // When there is no defining unit, the bare type name is returned with no assembly
            // part.
            if (assemblyReference == null)
            {
                return typeName;
            }

            IAssembly assembly = (IAssembly)assemblyReference.ResolvedUnit;
            // Dummy.Assembly marks a reference that CCI could not resolve, and without it the
            // assembly identity can't be written, so the call throws.
            if (assembly == Dummy.Assembly)
            {
                throw new ArgumentException(String.Format("Type not loaded: typeName={0}, assembly={1}", typeName, assemblyReference.UnitIdentity.Name.Value));
            }

            var publicKeyToken = FormatPublicKeyToken(assembly.PublicKeyToken);
            // An empty culture becomes neutral, matching the Culture=neutral form of assembly
            // display names.
            return String.Format("{0}, {1}, Version={2}, Culture={3}, PublicKeyToken={4}",
                typeName, assembly.Name.Value, assembly.Version,
                String.IsNullOrEmpty(assembly.Culture) ? "neutral" : assembly.Culture,
                publicKeyToken);
        }

        private static string GetNonGenericTypeAssemblyQualifiedName(ITypeReference typeReference)
        {
            return TypeHelper.GetTypeName(typeReference, NameFormattingOptions.UseReflectionStyleForNestedTypeNames);
        }

        public static string FormatPublicKeyToken(IEnumerable<byte> tokenEnumerable)
        {
            var publicKeyToken = tokenEnumerable.ToArray();

            string publicKeyTokenString = null;
            // An empty token is written as the literal text null, as in PublicKeyToken=null.
            if (publicKeyToken.Length == 0)
            {
                publicKeyTokenString = "null";
            }
            else
            {
                StringBuilder bld = new StringBuilder();
                foreach (byte b in publicKeyToken)
                {
                    // Each byte becomes two lowercase hex digits, so the bytes 0x0A and 0xFF give
                    // 0aff.
                    bld.AppendFormat(b.ToString("x2")); // Lowercase hex
                }
                publicKeyTokenString = bld.ToString();
            }
            return publicKeyTokenString;
        }
    }
}
