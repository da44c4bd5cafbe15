/*
 * Preview component that inherits everything from FileTypePreviewComponentWithNoXsltBase and
 * supplies only its own fixed component id.
 */
using Garletor.FileTypeSupport.Filters.Xml.Preview.SpecificBuiltInPreviews;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.FileTypePreviewComponents
{
	internal class XhtmlFileTypePreviewComponent : FileTypePreviewComponentWithNoXsltBase
	{
		internal const string Id = "XhtmlFileTypePreviewComponent";
		public override string FileTypePreviewComponentId => Id;
	}
}
