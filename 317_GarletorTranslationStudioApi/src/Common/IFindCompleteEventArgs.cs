/*
 * Reports whether a finished find matched anything and whether its results span several pages.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Common
{
	public interface IFindCompleteEventArgs
	{
		bool HasMultiplePages { get; }
		bool MatchesFound { get; }
	}
}
