// The comments window's actions import the translation environment's command bars namespace without using a type of
// it; no part declares it, so it is declared here for those imports to resolve.
namespace Garletor.TranslationStudio.CommandBars
{
	internal static class NamespaceDoc
	{
	}
}
