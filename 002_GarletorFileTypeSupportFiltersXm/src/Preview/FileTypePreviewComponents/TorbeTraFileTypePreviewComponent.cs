/*
 * Preview component that takes all of its behaviour from FileTypePreviewComponentWithNoXsltBase
 * and supplies only its own fixed id.
 */
using Garletor.FileTypeSupport.Filters.Xml.Preview.SpecificBuiltInPreviews;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.FileTypePreviewComponents
{
	internal class TorbeTraFileTypePreviewComponent : FileTypePreviewComponentWithNoXsltBase
	{
		internal const string Id = "TorbeTraFileTypePreviewComponent";
		public override string FileTypePreviewComponentId => Id;
	}
}
