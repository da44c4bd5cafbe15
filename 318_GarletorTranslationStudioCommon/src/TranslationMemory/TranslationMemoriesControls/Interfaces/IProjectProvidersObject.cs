/*
 * Shared settings object for project translation provider controls. It carries the project
 * configuration, the language direction and the source and target languages. It also holds flags
 * that limit which changes are allowed, along with the services, cache and events those controls
 * use.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces
{
	public interface IProjectProvidersObject
	{
        bool AllowOverwrite { get; set; }
	    /// <summary>
	    /// Separate flags allow the source and target languages to be locked independently.
	    /// </summary>
	    bool CanChangeSourceLanguage { get; set; }
	    bool CanChangeTargetLanguage { get; set; }
		IEventAggregator EventAggregator { get; set; }
		ILanguageDirection LanguageDirection { get; set; }
		IEnumerable<LanguagePair> LanguageDirectionsFilter { get; set; }
		bool MultiLanguage { get; set; }
		bool OnlyAllowFileBasedTMChanges { get; set; }
		bool OpenDocument { get; set; }
		IProjectConfiguration ProjectConfiguration { get; set; }
		/// <summary>
		/// This is the only get-only member here, so the implementation has to provide it itself.
		/// </summary>
		IServerEvents ServerEvents { get; }
		Language SourceLanguage { get; set; }
		Language TargetLanguage { get; set; }

		ITranslationProviderService TranslationProviderService { get; set; }

		ITranslationProviderCache TranslationProviderCache { get; set; }

		/// <summary>
		/// Get or set the <see cref="ITranslationMemoryManagementService"/> instance.
		/// </summary>
		ITranslationMemoryManagementService TranslationMemoryManagementService { get; set; }
	}
}
