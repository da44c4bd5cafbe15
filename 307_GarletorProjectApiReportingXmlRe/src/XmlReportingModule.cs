using System.Diagnostics.CodeAnalysis;
using Garletor.Platform.Interfaces.DI;

namespace Garletor.ProjectApi.Reporting.XmlReporting
{
	/// <summary>
	/// The report renderers of the XML reporting: the built-in XML, HTML and web archive renderers and
	/// those plug-ins add, over the program's plug-in registry.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class XmlReportingModule : IModule
	{
		public void Initialize(IContainer container)
		{
			MinimumAPIFunctionality(container);
		}

		/// <summary>
		/// The one configuration the stylesheets' extension objects are kept in.
		/// </summary>
		public void MinimumAPIFunctionality(IContainer container)
		{
			container.Register<IXmlReportRendererConfiguration>(() => XmlReportRendererConfiguration.Instance, Lifestyle.Singleton);
		}

		public void StartServices(IContainer container)
		{
		}
	}
}
