using System;
using System.Reflection;
using System.Resources;

namespace Garletor.Core.Globalization
{
	/// <summary>
	/// A text given either as itself or as a resource reference "assembly://AssemblyName/ResourceBaseName/Key", read
	/// from the assembly's resources in the current UI culture each time Content is asked for.
	/// </summary>
	[Serializable]
	public class LocalizableString
	{
		private const string AssemblyPrefix = "assembly://";

		public LocalizableString(string value)
		{
			RawString = value;
		}

		/// <summary>
		/// The text or resource reference as given.
		/// </summary>
		public string RawString { get; }

		/// <summary>
		/// The text; for a resource reference, the resource string (throws when the assembly, resource or key is
		/// missing or the reference has not three parts).
		/// </summary>
		public string Content
		{
			get
			{
				if (RawString == null || !RawString.StartsWith(AssemblyPrefix, StringComparison.OrdinalIgnoreCase))
				{
					return RawString;
				}
				var parts = RawString.Substring(AssemblyPrefix.Length).Split('/');
				if (parts.Length != 3)
				{
					throw new FormatException("Resource reference must read assembly://AssemblyName/ResourceBaseName/Key: " + RawString);
				}
				var resources = new ResourceManager(parts[1], Assembly.Load(parts[0]));
				return resources.GetString(parts[2]) ?? throw new MissingManifestResourceException("No resource " + parts[2] + " in " + parts[1]);
			}
		}

		public override string ToString()
		{
			return Content;
		}
	}
}
