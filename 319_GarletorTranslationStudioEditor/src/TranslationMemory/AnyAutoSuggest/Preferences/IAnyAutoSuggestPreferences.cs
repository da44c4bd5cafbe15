using Garletor.TranslationStudio.Api.Editor;


namespace Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest.Preferences;

/// <summary>
/// Auto suggest preferences; each setting has a matching Default value for resetting it.
/// </summary>
public interface IAnyAutoSuggestPreferences : IIntellisensePreference
{
		/// <summary>
		/// User names to search machine translations
		/// if CreatedBy matches one of these users
		/// MT translations will be searched
		/// empty string for all users      
		/// </summary>
		string MachineTranslationCreatedByUsers { get; set; }

		/// <summary>
		/// Content of chunk info tag that denotes
		/// the beginning and end of MT chunk info.
		/// </summary>
		string ChunkInfoTag { get; set; }

		/// <summary>
		/// Enable exact match type results
		/// </summary>
		bool EnableExactTranslationMemoryMatch { get; set; }

		/// <summary>
		/// Enable fuzzy match type results
		/// </summary>
		bool EnableFuzzyTranslationMemoryMatch { get; set; }

		/// <summary>
		/// Enable machine translation results.
		/// </summary>
		bool EnableMachineTranslation { get; set; }

		/// <summary>
		/// Enable concordance results.
		/// </summary>
		bool EnableConcordanceMatch { get; set; }

		/// <summary>
		/// Minimum word count for prefix window is showing
		/// </summary>
		int MinTokenCount { get; set; }

		/// <summary>
		/// Minimum prefix length for prefix window is showing
		/// </summary>
		int MinPrefixLength { get; set; }

		/// <summary>
		/// Default values used when a setting is reset.
		/// </summary>
		string DefaultMachineTranslationCreatedByUsers { get; }
		string DefaultChunkInfoTag { get; }
		bool DefaultEnableExactTranslationMemoryMatch { get; }
		bool DefaultEnableFuzzyTranslationMemoryMatch { get; }
		bool DefaultEnableMachineTranslation { get; }
		bool DefaultEnableConcordanceMatch { get; }
		int DefaultMinTokenCount { get; }
		int DefaultMinPrefixLength { get; }
}
