using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Looks up localized strings: this library's own, or those of the assembly a type comes from
	/// (its "*.StringResources" resources), in the application's user interface language.
	/// </summary>
	public static class ResourceHelper
	{
		private const string StringResourcesSuffix = ".StringResources.resources";

		private static readonly ResourceManager CommonResources =
			MultilingualResources.StringResources.ResourceManager;

		private static readonly Dictionary<Assembly, ResourceManager> AssemblyResources = new Dictionary<Assembly, ResourceManager>();

		private static CultureInfo _uiLanguage = CultureInfo.CurrentUICulture;

		/// <summary>
		/// The language of the user interface; threads started for background work take it on.
		/// </summary>
		public static CultureInfo UILanguage
		{
			get { return _uiLanguage; }
			set { _uiLanguage = value ?? CultureInfo.CurrentUICulture; }
		}

		/// <summary>
		/// A string of this library, or null when it has none of that name.
		/// </summary>
		public static string GetCommonString(string key)
		{
			return CommonResources.GetString(key, UILanguage);
		}

		public static string GetString(string key)
		{
			return GetCommonString(key);
		}

		/// <summary>
		/// A string of the assembly <paramref name="type"/> comes from, else of this library, else null.
		/// </summary>
		public static string GetString(Type type, string key)
		{
			ResourceManager resources = GetResourceManager(type.Assembly);
			string value = null;
			if (resources != null)
			{
				try
				{
					value = resources.GetString(key, UILanguage);
				}
				catch (MissingManifestResourceException)
				{
				}
			}
			return value ?? GetCommonString(key);
		}

		private static ResourceManager GetResourceManager(Assembly assembly)
		{
			lock (AssemblyResources)
			{
				ResourceManager resources;
				if (!AssemblyResources.TryGetValue(assembly, out resources))
				{
					foreach (string name in assembly.GetManifestResourceNames())
					{
						if (name.EndsWith(StringResourcesSuffix, StringComparison.Ordinal))
						{
							resources = new ResourceManager(name.Substring(0, name.Length - ".resources".Length), assembly);
							break;
						}
					}
					AssemblyResources[assembly] = resources;
				}
				return resources;
			}
		}
	}
}
