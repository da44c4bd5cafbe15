// Stand-in for namespaces of Infragistics' Windows Forms controls that the project's files import without using
// a type from them; each is declared here so those imports resolve.
namespace Infragistics.Win.UltraWinToolTip
{
	internal static class NamespaceDoc
	{
	}
}

namespace Infragistics.Win.UltraMessageBox
{
	internal static class NamespaceDoc
	{
	}
}
