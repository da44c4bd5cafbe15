/*
 * Declares an empty, internal marker attribute that can only be placed on type declarations.
 */
namespace Microsoft.CodeAnalysis;

/// <summary>
/// Methods, properties, fields and assemblies are not allowed targets, so putting it there fails to
/// compile.
/// </summary>
[global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
internal sealed class EmbeddedAttribute : global::System.Attribute {}
