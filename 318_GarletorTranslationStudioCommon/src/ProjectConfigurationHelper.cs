using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// Tidies the translation provider cascades of a project's configuration.
	/// </summary>
	public static class ProjectConfigurationHelper
	{
		/// <summary>
		/// Removes from the cascade of each language direction the entries whose translation provider opens but
		/// doesn't serve that direction; with <paramref name="includeParent"/> also the project's own entries that
		/// serve none of its directions. A provider that can't be opened now (a server out of reach, credentials not
		/// given) stays: it is not known to fail.
		/// </summary>
		public static void RemoveRedundantCascadeEntryItemsFromAllLanguagePairs(IProjectConfiguration configuration, bool includeParent)
		{
			var pairs = new List<LanguagePair>();
			foreach (var languageDirection in configuration.LanguageDirections)
			{
				if (languageDirection.SourceLanguage?.CultureInfo == null || languageDirection.TargetLanguage?.CultureInfo == null)
				{
					continue;
				}
				var pair = new LanguagePair(languageDirection.SourceLanguage.CultureInfo, languageDirection.TargetLanguage.CultureInfo);
				pairs.Add(pair);
				RemoveEntries(configuration, languageDirection.CascadeItem, new[] { pair });
			}
			if (includeParent && pairs.Count > 0)
			{
				RemoveEntries(configuration, configuration.CascadeItem, pairs);
			}
		}

		private static void RemoveEntries(IProjectConfiguration configuration, ProjectCascadeItem cascadeItem, IList<LanguagePair> pairs)
		{
			if (cascadeItem?.CascadeEntryItems == null)
			{
				return;
			}
			foreach (var entry in cascadeItem.CascadeEntryItems.ToList())
			{
				var item = entry.MainTranslationProviderItem;
				if (item?.Uri == null)
				{
					continue;
				}
				ITranslationProvider provider;
				try
				{
					provider = configuration.TranslationProviderCache.GetTranslationProvider(item.Uri, item.State, null);
				}
				catch (Exception)
				{
					continue;
				}
				if (provider != null && !pairs.Any(provider.SupportsLanguageDirection))
				{
					cascadeItem.CascadeEntryItems.Remove(entry);
				}
			}
		}
	}
}
