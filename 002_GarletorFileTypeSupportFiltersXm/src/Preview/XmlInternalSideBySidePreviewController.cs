using Garletor.FileTypeSupport.Framework.PreviewControls;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview
{
	/// <summary>
	/// The side-by-side navigable preview of the XML file types: source and target pages in the
	/// common side-by-side browser control.
	/// </summary>
	internal class XmlInternalSideBySidePreviewController : SideBySideNavigableWebBrowserPreviewController
	{
	}
}
