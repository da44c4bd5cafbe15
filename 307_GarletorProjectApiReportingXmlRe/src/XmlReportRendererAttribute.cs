/*
 * Declares a sealed extension attribute tagged with the static "Report Renderers" extension point
 * info.
 */
using Garletor.Core.PluginFramework;

namespace Garletor.ProjectApi.Reporting.XmlReporting
{
	[ExtensionPointInfo("Report Renderers", ExtensionPointBehavior.Static)]
	public sealed class XmlReportRendererAttribute : ExtensionAttribute
	{
		public XmlReportRendererAttribute()
		{
		}			
	}
}
