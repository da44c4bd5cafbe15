/*
 * Declares the read-only list of language pairs that an implementer supports.
 */
using System.Collections.ObjectModel;
using Garletor.LanguagePlatform.Core;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
	public interface ISupportsMultipleLanguageDirections
	{
		ReadOnlyCollection<LanguagePair> SupportedLanguageDirections { get; }
	}
}
