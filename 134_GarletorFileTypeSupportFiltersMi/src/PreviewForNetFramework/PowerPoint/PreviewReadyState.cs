/*
 * Ready state of the PowerPoint preview, used at start-up and after PowerPoint closes the
 * presentation. Nothing is open, so it shows the reopen prompt and does nothing on navigation,
 * file refresh or disposal. A refresh opens the file and moves to the active state, or to the
 * error state if opening throws.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.PowerPoint
{
	internal class PreviewReadyState : IPptxPreviewControllerState
	{
		private readonly PptxNavigablePreviewController _previewController;
		private readonly PowerPointInteropFacade _powerPointInteropFacade;
		private readonly PptxPreviewNotificationControl _pptxPreviewNotificationControl;

		public PreviewReadyState(PptxNavigablePreviewController previewController, PowerPointInteropFacade pptxInteropFacade, PptxPreviewNotificationControl pptxPreviewNotificationControl)
		{
			_previewController = previewController;
			_powerPointInteropFacade = pptxInteropFacade;
			_pptxPreviewNotificationControl = pptxPreviewNotificationControl;
		}

		public Control Control => _pptxPreviewNotificationControl;

		public void Refresh()
		{
			try
			{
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
			// Replaces whatever the shared notification control showed, such as the
			// external-preview notice, with the reopen prompt.
			_pptxPreviewNotificationControl.ShowReopenPptxPreviewControl();
		}
	}
}
