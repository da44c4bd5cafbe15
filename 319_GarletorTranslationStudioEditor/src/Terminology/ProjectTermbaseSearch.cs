using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.MultiTerm.Core.Settings;
using Garletor.ProjectApi.TermbaseApi;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;
using Microsoft.Extensions.Logging;
using HitList = Garletor.TranslationStudio.Terminology.HitList.HitList;

namespace Garletor.TranslationStudio.Editor.Terminology
{
	/// <summary>
	/// Opens the enabled termbases of a project (for the documents' termbase providers, the termbase viewer and the
	/// termbase search window), searches them for the termbase search window, and shows what a search or a recognition
	/// found in a window's hit list. Each termbase opens through the terminology provider manager from its termbase
	/// settings and is searched in its index of the source language for the translations in its index of the target
	/// language: the indexes the project's language indexes name, else those of the languages' cultures. The project's
	/// recognition options give the search depth and the order of the hits.
	/// </summary>
	internal static class ProjectTermbaseSearch
	{
		private const int DefaultSearchDepth = 200;

		/// <summary>
		/// Searches the text in each termbase and keeps all the termbases find. Stops between termbases once
		/// <paramref name="cancelled"/> says so.
		/// </summary>
		public static TermSearchResult Search(IProjectTermbaseConfiguration configuration, Language source, Language target, string text, SearchMode mode,
			Func<bool> cancelled, ILogger logger)
		{
			var options = configuration.RecognitionOptions;
			var result = new TermSearchResult { SearchOrder = options?.SearchOrder == TermbaseSearchOrder.Parallel ? SearchOrder.Parallel : SearchOrder.Hierarchical, TargetLocale = target?.IsoAbbreviation };
			var searchDepth = options != null && options.SearchDepth > 0 ? options.SearchDepth : DefaultSearchDepth;
			foreach (var (termbase, sourceIndex, targetIndex) in OpenTermbases(configuration, source, target, logger))
			{
				if (cancelled())
				{
					break;
				}
				if (sourceIndex == null || !termbase.SearchEnabled)
				{
					continue;
				}
				result.Termbases.Add(termbase);
				result.SourceLanguage = result.SourceLanguage ?? sourceIndex.Name;
				result.TargetLanguage = result.TargetLanguage ?? targetIndex?.Name;
				foreach (var found in termbase.Search(text, sourceIndex, targetIndex, searchDepth, mode, options != null && !options.ShowWithNoAvailableTranslation))
				{
					result.Hits.Add(new TermHit
					{
						Termbase = termbase,
						TermbaseName = termbase.Name,
						SourceIndex = sourceIndex,
						TargetIndex = targetIndex,
						Id = found.Id,
						Text = found.Text,
						Score = found.Score
					});
				}
			}
			return result;
		}

		/// <summary>
		/// Shows the result (none: an empty list) in the hit list.
		/// </summary>
		public static void Show(HitList hitList, TermSearchResult result)
		{
			hitList.Clear();
			if (result == null)
			{
				return;
			}
			hitList.SearchOrder = result.SearchOrder;
			hitList.SourceLanguage = result.SourceLanguage;
			hitList.TargetLanguage = result.TargetLanguage;
			hitList.TargetLocale = result.TargetLocale;
			hitList.Termbases = result.Termbases;
			hitList.AddHits(result.Hits);
		}

		/// <summary>
		/// The enabled termbases of the configuration, each with its index of the source and the target language; a
		/// termbase that doesn't open or is out of date is left out (and logged).
		/// </summary>
		internal static IEnumerable<(ITerminologyProvider Termbase, ILanguage Source, ILanguage Target)> OpenTermbases(IProjectTermbaseConfiguration configuration, Language source, Language target, ILogger logger)
		{
			foreach (var projectTermbase in configuration.Termbases.Where(t => t.Enabled))
			{
				var termbase = Open(projectTermbase, logger);
				if (termbase == null)
				{
					continue;
				}
				IList<ILanguage> languages;
				try
				{
					if (!termbase.IsProviderUpToDate())
					{
						continue;
					}
					languages = termbase.GetLanguages();
				}
				catch (Exception exception)
				{
					logger?.LogWarning(exception, "The termbase {0} could not be opened.", projectTermbase.Name);
					continue;
				}
				ILanguage Index(Language language) =>
					languages.FirstOrDefault(l => l.Name == configuration.LanguageIndexes.FirstOrDefault(i => Equals(i.Language, language))?.TermbaseIndex?.Name)
					?? languages.FirstOrDefault(l => string.Equals(l.Locale?.Name, language?.IsoAbbreviation, StringComparison.OrdinalIgnoreCase))
					?? languages.FirstOrDefault(l => string.Equals(l.Locale?.RegionNeutralName, language?.CultureInfo?.TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase));
				yield return (termbase, Index(source), Index(target));
			}
		}

		/// <summary>
		/// The termbase its settings name, opened through the terminology provider manager and initialised; null (and
		/// logged) when it doesn't open.
		/// </summary>
		internal static ITerminologyProvider Open(IProjectTermbase projectTermbase, ILogger logger)
		{
			try
			{
				var termbase = TerminologyProviderManager.Instance.GetTerminologyProvider(TermbaseSettings.FromXml(projectTermbase.SettingsXml).GetProviderUri());
				if (!termbase.IsInitialized)
				{
					termbase.Initialize();
				}
				return termbase;
			}
			catch (Exception exception)
			{
				logger?.LogWarning(exception, "The termbase {0} could not be opened.", projectTermbase.Name);
				return null;
			}
		}

		/// <summary>
		/// What a search found: the termbases searched, their hits and how the hit list shows them.
		/// </summary>
		internal sealed class TermSearchResult
		{
			public Termbases Termbases { get; } = new Termbases();
			public List<TermHit> Hits { get; } = new List<TermHit>();
			public SearchOrder SearchOrder { get; set; }
			public string SourceLanguage { get; set; }
			public string TargetLanguage { get; set; }
			public string TargetLocale { get; set; }
		}
	}
}
