// Stand-in for namespaces of Infragistics' chart that the chart's data series sources import without using a
// type from them; each is declared here so those imports resolve.
namespace Infragistics.UltraChart.Core.Primitives
{
	internal static class NamespaceDoc
	{
	}
}

namespace Infragistics.UltraChart.Core.Style
{
	internal static class NamespaceDoc
	{
	}
}

namespace Infragistics.UltraChart.Core.Serialization
{
	internal static class NamespaceDoc
	{
	}
}

namespace Infragistics.UltraChart.Resources.Serialization
{
	internal static class NamespaceDoc
	{
	}
}
