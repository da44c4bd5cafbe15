using System.Linq;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// Helpers over the language platform's objects for the program's translation memory screens.
	/// </summary>
	public static class LanguagePlatformUtilities
	{
		/// <summary>The language pairs of the memory's language directions, in their order.</summary>
		public static LanguagePair[] GetLanguagePairs(ITranslationMemoryLanguageDirection[] languageDirections)
		{
			return languageDirections.Select(direction => new LanguagePair(direction.SourceLanguage, direction.TargetLanguage)).ToArray();
		}

		/// <summary>The language pairs of a memory's language directions given as pairs, as a list of their own.</summary>
		public static LanguagePair[] GetLanguagePairs(LanguagePair[] languageDirections)
		{
			return languageDirections.Select(direction => new LanguagePair(direction)).ToArray();
		}

		/// <summary>
		/// A template of the language resource group's own for a memory to take (its name, description, recognizers,
		/// word count flags and a copy of each bundle), so that what the memory changes leaves the group as it is.
		/// </summary>
		public static ILanguageResourcesTemplate CreateLanguageResourceGroupTemplate(ILanguageResourcesTemplate languageResourcesTemplate)
		{
			var template = new FileBasedLanguageResourcesTemplate
			{
				Name = languageResourcesTemplate.Name,
				Description = languageResourcesTemplate.Description,
				Recognizers = languageResourcesTemplate.Recognizers,
				WordCountFlags = languageResourcesTemplate.WordCountFlags
			};
			foreach (LanguageResourceBundle bundle in languageResourcesTemplate.LanguageResourceBundles)
			{
				template.LanguageResourceBundles.Add(bundle.Clone());
			}
			return template;
		}

		/// <summary>The source languages of the language pairs, each once, in the order they first come.</summary>
		public static Language[] GetSourceLanguages(LanguagePair[] languageDirections)
		{
			return languageDirections.Select(direction => direction.SourceCulture.Name).Distinct()
				.Select(name => new Language(name)).ToArray();
		}

		/// <summary>
		/// The path of an object on a server (a memory, a container, a template): its resource group's path, a slash
		/// and its name.
		/// </summary>
		public static string GetServerObjectPath(string parentResourceGroupPath, string name)
		{
			return (parentResourceGroupPath ?? string.Empty).TrimEnd('/') + "/" + name;
		}

		/// <summary>The name of the memory a server-based memory's URI names: the last part of its path.</summary>
		public static string GetServerBasedTranslationMemoryName(System.Uri uri)
		{
			string path = ServerBasedTranslationMemory.GetServerBasedTranslationMemoryPath(uri);
			return path.Substring(path.LastIndexOf('/') + 1);
		}
	}
}
