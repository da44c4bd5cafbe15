/*
 * Immutable message holding the Language passed to its constructor; CurrentLanguage returns that
 * value unchanged.
 */
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Common.Files.Events
{
	public class FileListSelectedLanguageChangedEvent
	{
		public FileListSelectedLanguageChangedEvent(Language currentLanguage)
		{
			CurrentLanguage = currentLanguage;
		}

		public Language CurrentLanguage { get; }
	}
}
