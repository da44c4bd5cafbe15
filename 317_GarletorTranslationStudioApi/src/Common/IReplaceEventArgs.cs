/*
 * Carries the content range to replace and its replacement text; both can be set.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Common
{
	public interface IReplaceEventArgs
	{
		ContentRange Range { get; set; }
		string Replacement { get; set; }
	}
}
