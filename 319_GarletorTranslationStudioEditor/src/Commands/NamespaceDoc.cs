// The auto-suggest settings category (AutoSuggestSettingsPage) imports the platform's commands namespace without
// using a type of it; no part declares it, so it is declared here for that import to resolve.
namespace Garletor.Desktop.Platform.Commands
{
	internal static class NamespaceDoc
	{
	}
}
