/*
 * Error state of the PowerPoint preview: it shows the last failure on the shared notification
 * control and ignores navigation, file refresh and disposal. A refresh retries opening the file
 * and moves to the active state on success. A new failure re-enters this state with the new
 * exception.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.PowerPoint
{
	internal class PreviewErrorState : IPptxPreviewControllerState
	{
		private readonly PptxNavigablePreviewController _previewController;
		private readonly PowerPointInteropFacade _powerPointInteropFacade;
		private readonly PptxPreviewNotificationControl _pptxPreviewNotificationControl;

		public Exception PreviewException { get; set; }
		public Control Control => _pptxPreviewNotificationControl;

		public PreviewErrorState(PptxNavigablePreviewController previewController, PowerPointInteropFacade pptxInteropFacade, PptxPreviewNotificationControl pptxPreviewNotificationControl, Exception previewException)
		{
			_previewController = previewController;
			_powerPointInteropFacade = pptxInteropFacade;
			_pptxPreviewNotificationControl = pptxPreviewNotificationControl;
			PreviewException = previewException;
		}

		public void Refresh()
		{
			try
			{
				// If OpenTarget throws, SwitchToPreviewActiveState is skipped; the controller
				// stays in error, and the new exception replaces PreviewException.
				_powerPointInteropFacade.OpenTarget(_previewController.PreviewFile.FilePath);
				_previewController.SwitchToPreviewActiveState();
			}
			catch (Exception exception)
			{
				_previewController.SwitchToErrorState(exception);
			}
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
			_pptxPreviewNotificationControl.ShowPreviewErrorControl(PreviewException);
		}
	}
}
