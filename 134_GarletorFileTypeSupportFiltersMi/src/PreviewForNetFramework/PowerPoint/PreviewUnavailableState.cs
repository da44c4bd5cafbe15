/*
 * Used when the installed PowerPoint version is rejected. It shows a fixed error control built
 * around an InvalidOfficeVersionForPreviewException and ignores every controller call, since the
 * controller has no interop facade in this case.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.PowerPoint
{
	internal class PreviewUnavailableState : IPptxPreviewControllerState
	{
		private readonly PreviewErrorControl _previewErrorControl;

		public Control Control => _previewErrorControl;

		public PreviewUnavailableState()
		{
			_previewErrorControl = new PreviewErrorControl(new InvalidOfficeVersionForPreviewException());
		}

		public void Refresh()
		{
		}

		public void OnNavigateToSegment(SegmentReference segmentReference)
		{
		}

		public void BeforeFileRefresh()
		{
		}

		public void AfterFileRefresh()
		{
		}

		public void DisposePreview()
		{
		}

		public void UpdatePreviewNotificationControl()
		{
		}
	}
}
