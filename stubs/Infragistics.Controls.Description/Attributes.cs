// Stand-in for the code generation attributes of Infragistics' description sources (they live in
// System.Runtime.CompilerServices): the client-side name of a member, and marks for the obfuscator and
// the code generator.
namespace System.Runtime.CompilerServices
{
	/// <summary>The name the member has on the client side.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class ClientNameAttribute : Attribute
	{
		public ClientNameAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	/// <summary>The member keeps its name when the assembly is obfuscated.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class DontObfuscateAttribute : Attribute
	{
	}

	/// <summary>The type stays visible to the code generator.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class DontHideAttribute : Attribute
	{
	}

	/// <summary>The property maps to a native property of the platform control.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class NativePropertyAttribute : Attribute
	{
	}
}
