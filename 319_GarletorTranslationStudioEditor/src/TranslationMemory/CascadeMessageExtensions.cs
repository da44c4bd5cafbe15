using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// Provides a means to get a nice human readable message text from a <see cref="CascadeMessage"/>.
	/// </summary>
	public static class CascadeMessageExtensions
	{
		/// <summary>
		/// Gets the cascade message text for a cascade message.
		/// </summary>
		/// <param name="cascadeMessage">
		/// The cascade message to get the cascade message text for.
		/// </param>
		/// <returns>
		/// The cascade message text for the cascade message.
		/// </returns>
		public static string GetCascadeMessageText(this CascadeMessage cascadeMessage)
		{
			// This assumes the entry, its language direction and its provider are all non-null;
			// any null here throws before the text is built.
			var providerName = cascadeMessage.Entry.TranslationProviderLanguageDirection.TranslationProvider.Name;
			// With no exception, the second format argument is an empty string, so the message
			// still formats with placeholder 1 left blank.
			var exceptionMessage = cascadeMessage.Exception != null ? cascadeMessage.Exception.Message : string.Empty;
			string format;
			switch (cascadeMessage.Code)
			{
				case CascadeMessageCode.TranslationProviderThrewException:
					format = StringResources.CascadeMessageCode_TranslationProviderThrewException;
					break;
				case CascadeMessageCode.TranslationProviderDoesNotSupportConcordanceSearch:
					format = StringResources.CascadeMessageCode_TranslationProviderDoesNotSupportConcordanceSearch;
					break;
				case CascadeMessageCode.TranslationProviderDoesNotSupportSourceConcordanceSearch:
					format = StringResources.CascadeMessageCode_TranslationProviderDoesNotSupportSourceConcordanceSearch;
					break;
				case CascadeMessageCode.TranslationProviderDoesNotSupportTargetConcordanceSearch:
					format = StringResources.CascadeMessageCode_TranslationProviderDoesNotSupportTargetConcordanceSearch;
					break;
				case CascadeMessageCode.TranslationProviderDoesNotSupportSearchForTranslationUnits:
					format = StringResources.CascadeMessageCode_TranslationProviderDoesNotSupportSearchForTranslationUnits;
					break;
				case CascadeMessageCode.TranslationProviderIsReadOnly:
					format = StringResources.CascadeMessageCode_TranslationProviderIsReadOnly;
					break;
				case CascadeMessageCode.TranslationProviderDoesNotSupportUpdate:
					format = StringResources.CascadeMessageCode_TranslationProviderDoesNotSupportUpdate;
					break;
				case CascadeMessageCode.TranslationProviderRequiersUpgrade:
					format = StringResources.CascadeMessageCode_TranslationProviderRequiersUpgrade;
					break;
				// Codes not listed here, including any new ones, fall back to the unknown-code
				// text instead of failing.
				default:
					format = StringResources.CascadeMessageCode_Unknown;
					break;
			}

			// The upgrade text is only given the provider name. The choice is made by comparing
			// the chosen format text, not the code, so any other code whose resource text matches
			// would also take this path.
			if (format.Equals(StringResources.CascadeMessageCode_TranslationProviderRequiersUpgrade))
			{
				return string.Format(format, providerName);
			}
			
			// The other formats receive the provider name as argument 0 and the exception message
			// as argument 1.
			return string.Format(format, providerName, exceptionMessage);
			
		}


	}
}
