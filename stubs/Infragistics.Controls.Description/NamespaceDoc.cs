// Stand-in for namespaces of Infragistics' controls that the description sources import without using a type
// from them; each is declared here so those imports resolve.
namespace Infragistics.Controls.Editors.Primitives
{
	internal static class NamespaceDoc
	{
	}
}

namespace Infragistics.Controls.Menus
{
	internal static class NamespaceDoc
	{
	}
}

namespace Infragistics.Framework
{
	internal static class NamespaceDoc
	{
	}
}
