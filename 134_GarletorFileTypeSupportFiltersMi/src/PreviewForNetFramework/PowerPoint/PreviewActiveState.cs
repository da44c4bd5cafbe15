/*
 * Active state of the PowerPoint preview, used while the presentation is open in PowerPoint. It
 * remembers the last segment the host navigated to. After a file refresh it reopens the
 * presentation and navigates there again. When a slide is activated in PowerPoint, it maps that
 * slide back to a segment of the same file and reports it through the controller's SelectSegment.
 * When PowerPoint reports the presentation closed, it unhooks its events and returns the
 * controller to the ready state.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.PowerPoint
{
	internal class PreviewActiveState : IPptxPreviewControllerState
	{
		private readonly PptxNavigablePreviewController _previewController;
		private readonly PowerPointInteropFacade _powerPointInteropFacade;
		private readonly PptxPreviewNotificationControl _pptxPreviewNotificationControl;
		/// <summary>
		/// Stays null until the first navigation; while null, slide activation selects nothing and
		/// AfterFileRefresh skips navigating.
		/// </summary>
		private SegmentReference _currentSegmentReference;

		public PreviewActiveState(PptxNavigablePreviewController previewController, PowerPointInteropFacade pptxInteropFacade, PptxPreviewNotificationControl pptxPreviewNotificationControl)
		{
			_previewController = previewController;
			_powerPointInteropFacade = pptxInteropFacade;
			_pptxPreviewNotificationControl = pptxPreviewNotificationControl;

			_powerPointInteropFacade.SlideActivated += SlideActivated;
			_powerPointInteropFacade.PresentationClosed += PresentationClosed;
		}

		public Control Control => _pptxPreviewNotificationControl;

		public void Refresh()
		{
			try
			{
				// The state is already active, so a successful reopen keeps it; only a failure
				// switches to the error state.
				_powerPointInteropFacade.OpenTarget(_previewController.PreviewFile.FilePath);
			}
			catch (Exception exception)
			{
				_previewController.SwitchToErrorState(exception);
			}
		}

		public void OnNavigateToSegment(SegmentReference segmentReference)
		{
			_currentSegmentReference = segmentReference;
			_powerPointInteropFacade.SelectSlideContentLocationForSegment(segmentReference);
		}

		public void BeforeFileRefresh()
		{
			_powerPointInteropFacade.ClosePresentationAndLeaveApplicationOpen();
		}

		public void AfterFileRefresh()
		{
			_powerPointInteropFacade.OpenPresentation(_previewController.PreviewFile.FilePath);

			if (_currentSegmentReference != null)
			{
				OnNavigateToSegment(_currentSegmentReference);
			}
		}

		private void SlideActivated(dynamic slideRange)
		{
			TrySelectFirstSegmentInActiveView(slideRange);
		}

		private void PresentationClosed(IInteractivePreviewComponent component)
		{
			RemoveEventHandlers();
			_previewController.SwitchToPreviewReadyState();
		}

		private void TrySelectFirstSegmentInActiveView(dynamic slideRange)
		{
			// The remembered segment is the only source of the FileId, so nothing can be reported
			// before the host has navigated once.
			if (_currentSegmentReference == null)
				return;

			var segmentReference = _powerPointInteropFacade.FindFirstSegmentForCurrentSelection(_currentSegmentReference.FileId, slideRange);
			if (segmentReference != null)
			{
				_previewController.SelectSegment(segmentReference);
			}
		}

		public void DisposePreview()
		{
			// Handlers are removed before PowerPoint is closed, so a PresentationClosed raised
			// during the close no longer reaches this state and cannot switch the controller back
			// to ready.
			RemoveEventHandlers();
			_powerPointInteropFacade.CloseApplication();
		}

		private void RemoveEventHandlers()
		{
			_powerPointInteropFacade.SlideActivated -= SlideActivated;
			_powerPointInteropFacade.PresentationClosed -= PresentationClosed;
		}

		/// <summary>
		/// Runs each time the controller switches to this state, so the handlers that
		/// PresentationClosed removed are attached again.
		/// </summary>
		public void UpdatePreviewNotificationControl()
		{
			RemoveEventHandlers();
			_powerPointInteropFacade.SlideActivated += SlideActivated;
			_powerPointInteropFacade.PresentationClosed += PresentationClosed;
			_pptxPreviewNotificationControl.ShowExternalPptxNotificationControl();
		}
	}
}
