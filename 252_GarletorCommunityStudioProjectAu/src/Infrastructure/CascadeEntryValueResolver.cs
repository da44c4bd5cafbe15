/*
 * Maps a project template to the translation memories in its cascades. Resolve passes the
 * template's cascade, then each kept direction's cascade, to AddMemories. AddMemories fills a
 * dictionary keyed by memory URI, so a memory found in several cascades becomes one entry whose
 * language pairs add up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AutoMapper;
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;

namespace Garletor.Community.Studio.Project.Automation.Service.Infrastructure
{
	/// <summary>
	/// The translation memories of a template's cascades: those of the template's own cascade serve all its language
	/// pairs, those of a language direction's cascade that direction's pair. A memory stands once, with all its pairs
	/// ("en-US->de-DE").
	/// </summary>
	public class CascadeEntryValueResolver : IValueResolver<IProjectTemplate, ProjectTemplateInfo, List<TranslationMemoryInfo>>
	{
		public List<TranslationMemoryInfo> Resolve(IProjectTemplate source, ProjectTemplateInfo destination, List<TranslationMemoryInfo> destMember, ResolutionContext context)
		{
			var memories = new Dictionary<Uri, TranslationMemoryInfo>();
			// Directions with a null or invalid target are dropped here, so they add no pairs at
			// either level.
			var languageDirections = source.LanguageDirections
				.Where(languageDirection => !Language.IsNullOrInvalid(languageDirection.TargetLanguage)).ToList();
			AddMemories(memories, source.CascadeItem, languageDirections);
			foreach (var languageDirection in languageDirections)
			{
				AddMemories(memories, languageDirection.CascadeItem, new[] { languageDirection });
			}
			return memories.Values.ToList();
		}

		private static void AddMemories(Dictionary<Uri, TranslationMemoryInfo> memories, ProjectCascadeItem cascadeItem, IEnumerable<ILanguageDirection> languageDirections)
		{
			if (cascadeItem == null)
			{
				return;
			}
			foreach (var cascadeEntryItem in cascadeItem.CascadeEntryItems)
			{
				var uri = cascadeEntryItem.MainTranslationProviderItem?.Uri;
				// Skips entries with no main provider, no URI, or a provider that is not a
				// translation memory.
				if (uri == null || !cascadeEntryItem.MainTranslationProviderItem.IsTranslationMemory())
				{
					continue;
				}
				if (!memories.TryGetValue(uri, out var memory))
				{
					var isFileBased = FileBasedTranslationMemory.IsFileBasedTranslationMemory(uri);
					// A file memory is named by its file name without extension, so
					// C:\TMs\Legal.tm gives "Legal". A server memory's name and path are both its
					// URI string.
					var path = isFileBased ? FileBasedTranslationMemory.GetFileBasedTranslationMemoryFilePath(uri) : uri.ToString();
					memory = new TranslationMemoryInfo
					{
						Name = isFileBased ? Path.GetFileNameWithoutExtension(path) : uri.ToString(),
						Path = path,
						IsServer = !isFileBased,
						LanguagePairs = new List<string>()
					};
					memories.Add(uri, memory);
				}
				foreach (var languageDirection in languageDirections)
				{
					var languagePair = $"{languageDirection.SourceLanguage.IsoAbbreviation}->{languageDirection.TargetLanguage.IsoAbbreviation}";
					// Without this check, a memory in both the template cascade and a direction's
					// cascade would list that direction's pair twice.
					if (!memory.LanguagePairs.Contains(languagePair))
					{
						memory.LanguagePairs.Add(languagePair);
					}
				}
			}
		}
	}
}
