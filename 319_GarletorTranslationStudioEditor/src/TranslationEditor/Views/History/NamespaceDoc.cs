// The markup display actions (TrackChangesMarkupAction) import the history views' namespace without using a type of it
// (the modes they set are the editor API's); no part declares it, so it is declared here for that import to resolve.
namespace Garletor.TranslationStudio.Editor.TranslationEditor.Views.History
{
	internal static class NamespaceDoc
	{
	}
}
