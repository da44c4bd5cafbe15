/*
 * Loads each kind of culture data from JSON resources embedded in the executing assembly and hands
 * the text to loading methods of the base service. Both constructors run Initialize, which loads
 * the language registry, then language metadata, number metadata, unit definitions with unit
 * metadata, and finally the data version. Resource names join the assembly name to a fixed suffix.
 * Single files are read whole, while families of files are matched by name prefix and streamed in
 * ordinal order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Garletor.Core.Globalization.Async.CultureMetadataService;

namespace Garletor.Core.Globalization.CultureMetadataService
{
	/// <summary>
	/// Provides access to the language registry, language metadata, number metadata, unit definitions,
	/// unit metadata and data version that are embedded in the assembly.
	/// </summary>
	public class EmbeddedCultureMetadataService : AbstractCultureMetadataService
	{
		#region Constructors

		public EmbeddedCultureMetadataService()
		{
			Initialize(null);
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Lets internal callers rewrite the raw registry JSON text before it is parsed; a null
		/// delegate leaves the text unchanged.
		/// </summary>
		internal EmbeddedCultureMetadataService(Func<string, string> languageRegistryJsonTransformation)
		{
			Initialize(languageRegistryJsonTransformation);
		}

		internal static string GetLanguageRegistryJson(Assembly a)
		{
			// If the resource is absent the stream is null and the StreamReader constructor throws
			// ArgumentNullException.
			using (Stream st = a.GetManifestResourceStream(a.GetName().Name + ".LanguageRegistry.LanguageRegistry.json"))
			{
				using (StreamReader sr = new StreamReader(st))
				{
					return sr.ReadToEnd();
				}
			}
		}

		internal static string GetDataVersionJson(Assembly a)
		{
			using (Stream st = a.GetManifestResourceStream(a.GetName().Name + ".DataVersion.DataVersion.json"))
			{
				using (StreamReader sr = new StreamReader(st))
				{
					return sr.ReadToEnd();
				}
			}
		}

		void LoadDataVersion()
		{
			var a = Assembly.GetExecutingAssembly();
			var jsonStr = GetDataVersionJson(a);
			// Only the Version property is used; the rest of the deserialized object is dropped.
			var dataVersionData = JsonConvert.DeserializeObject<DataVersion.DataVersion>(jsonStr);
			SetDataVersion(dataVersionData.Version);
		}

		void LoadLanguageRegistry(Func<string, string> languageRegistryJsonTransformation)
		{
			var a = Assembly.GetExecutingAssembly();
			var jsonStr = GetLanguageRegistryJson(a);

			if (languageRegistryJsonTransformation != null)
			{
				jsonStr = languageRegistryJsonTransformation(jsonStr);
			}

			LoadLanguagesFromJson(jsonStr);
		}

		internal static IEnumerable<string> GetLanguageMetadataJson(Assembly a)
		{
			// Unlike the number and unit lookups, this prefix has no second name segment, so every
			// .json resource whose name starts with it matches.
			string prefix = a.GetName().Name + ".LanguageMetadata";
			return GetMultipleJson(a, prefix);
		}

		internal static IEnumerable<string> GetNumberMetadataJson(Assembly a)
		{
			string prefix = a.GetName().Name + ".NumberMetadata";
			string json = prefix + ".NumberMetadata";
			return GetMultipleJson(a, json);
		}

		internal static IEnumerable<string> GetUnitMetadataJson(Assembly a)
		{
			string prefix = a.GetName().Name + ".UnitMetadata";
			string json = prefix + ".UnitMetadataSet";
			return GetMultipleJson(a, json);
		}

		internal static IEnumerable<string> GetMultipleJson(Assembly a, string prefix)
		{
			// Sorting ordinally fixes the load order whatever order the resources are listed in,
			// e.g. "X.B.json" precedes "X.a.json" because 'B' (66) is below 'a' (97).
			var metadataSetResourceNames = a.GetManifestResourceNames().
				Where(r => r.StartsWith(prefix) && r.EndsWith(".json")).ToList();
			metadataSetResourceNames.Sort((x, y) => string.CompareOrdinal(x, y));
			// As an iterator this runs lazily: the filtering, sorting and each read happen only
			// when the consumer asks for the next string, and each stream is disposed before the
			// next opens.
			foreach (string resource in metadataSetResourceNames)
			{
				using (Stream st = a.GetManifestResourceStream(resource))
				{
					using (StreamReader sr = new StreamReader(st))
					{
						yield return sr.ReadToEnd();
					}
				}
			}
		}

		void LoadLanguageMetadata()
		{
			var a = Assembly.GetExecutingAssembly();
			LoadLanguageMetadata(GetLanguageMetadataJson(a));
		}

		internal static string GetUnitDefinitionsJson(Assembly a)
		{
			using (Stream st = a.GetManifestResourceStream(a.GetName().Name + ".UnitDefinition.UnitDefinitions.json"))
			{
				using (StreamReader sr = new StreamReader(st))
				{
					return sr.ReadToEnd();
				}
			}
		}

		void LoadUnitDefinitionsAndMetadata()
		{
			var a = Assembly.GetExecutingAssembly();
			LoadUnitDefinitionsAndMetadata(GetUnitDefinitionsJson(a), GetUnitMetadataJson(a));
		}

		void LoadNumberMetadata()
		{
			var a = Assembly.GetExecutingAssembly();
			LoadNumberMetadata(GetNumberMetadataJson(a));
		}

		#endregion

		void Initialize(Func<string, string> languageRegistryJsonTransformation)
		{
			LoadLanguageRegistry(languageRegistryJsonTransformation);
			LoadLanguageMetadata();
			LoadNumberMetadata();
			LoadUnitDefinitionsAndMetadata();
			LoadDataVersion();
		}
	}
}
