/*
 * Overrides the shared preview controller's hook so that, when preview navigation cannot find a
 * segment, it shows the ODF filter's localized message format.
 */
using Garletor.FileTypeSupport.Filters.Odf.Resources;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Common
{
	internal class OdfInternalHtmlPreviewController : InternalPreviewController
	{
		protected override string GetCannotNavigateToSegmentMessageFormat()
		{
			return CommonStringResources.SegmentNotFoundInPreview;
		}
	}
}
