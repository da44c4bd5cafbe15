// The confirmation statistics window (ConfirmationStatisticsViewPart) imports the platform's singletons namespace
// without using a type of it; no part declares it, so it is declared here for that import to resolve.
namespace Garletor.Desktop.Platform.Singletons
{
	internal static class NamespaceDoc
	{
	}
}
