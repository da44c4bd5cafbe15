// The track changes finder (TrackChangesFindRevisionsHelper) imports the platform's bilingual processing visitor
// namespace without using a type of it (the row's IsVisible it reads is the editor API's own member); no part declares
// it, so it is declared here for that import to resolve.
namespace Garletor.Desktop.Platform.Studio.BilingualProcessing.Visitor
{
	internal static class NamespaceDoc
	{
	}
}
