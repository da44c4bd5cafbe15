// The auto-suggest settings (AutoSuggest/AutoSuggestSettings) import the integration API's internal helpers namespace
// without using a type of it; no part declares it, so it is declared here for that import to resolve.
namespace Garletor.TranslationStudioAutomation.IntegrationApi.Internal.Helpers
{
	internal static class NamespaceDoc
	{
	}
}
