using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview
{
	/// <summary>
	/// The single-file navigable preview of the XML file types: the page the preview tweaker made,
	/// in the common internal browser control.
	/// </summary>
	internal class XmlInternalPreviewController : InternalPreviewController
	{
	}
}
