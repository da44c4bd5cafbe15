/*
 * Drives an interactive PowerPoint preview of a .pptx file as a small state machine, forwarding
 * each host call (refresh, segment navigation, file refresh, disposal) to whichever state object
 * is current. If the installed PowerPoint version is rejected, the controller goes to the
 * unavailable state, where every hook does nothing. Otherwise it starts in the ready state. A
 * refresh there opens the file and moves to the active state, or to the error state if opening
 * fails. The ready, active and error states share one notification control and one interop facade,
 * and the control the host sees is always the current state's.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.Helpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.PowerPoint
{
	/// <summary>
	/// Represents a preview control for .pptx files.
	/// </summary>
	internal class PptxNavigablePreviewController : AbstractSingleFileRefreshablePreviewController
	{
		private readonly PptxPreviewNotificationControl _pptxNotificationControl;
		private readonly PowerPointInteropFacade _powerPointInteropFacade;

		private PreviewErrorState _previewErrorState;
		private PreviewUnavailableState _previewUnavailableState;
		private PreviewReadyState _previewReadyState;
		private PreviewActiveState _previewActiveState;

		/// <summary>
		/// Both constructor branches set this through SwitchState, so it is non-null by the time
		/// any override runs.
		/// </summary>
		private IPptxPreviewControllerState _currentState;

		private bool _ignoreSegmentNavigation;
		private bool _disposed;

		public override Control Control => _currentState.Control;

		public PptxNavigablePreviewController(OfficeInteropLoader officeInteropLoader, PowerPointInteropFacade powerPointInteropFacade)
		{
			// Without a usable PowerPoint, the facade and notification control are left unset, and
			// the unavailable state needs neither.
			if (!officeInteropLoader.IsValidPowerPointVersionInstalled())
			{
				SwitchToPreviewUnavailableState();
				return;
			}

			_powerPointInteropFacade = powerPointInteropFacade;
			_pptxNotificationControl = new PptxPreviewNotificationControl();
			SwitchToPreviewReadyState();
		}

		public override void Refresh()
		{
			_currentState.Refresh();
		}

		public override void NavigateToSegment(SegmentReference segment)
		{
			if (_ignoreSegmentNavigation) return;

			_currentState.OnNavigateToSegment(segment);
		}

		public override void BeforeFileRefresh()
		{
			// The state hook runs before the base class's own handling; in the active state it
			// closes the presentation and leaves PowerPoint open.
			_currentState.BeforeFileRefresh();
			base.BeforeFileRefresh();
		}

		public override void AfterFileRefresh()
		{
			_currentState.AfterFileRefresh();

			// Refreshing always switch focus to the outer form, so let's re-activate the correct form
			Control.Invoke(new Action(() =>
			{
				try
				{
					// Walks up the Parent chain to the top-level control and activates it only if
					// it is a Form; any exception here is swallowed.
					var externalNotificationForm = Control;
					while (externalNotificationForm.Parent != null)
					{
						externalNotificationForm = externalNotificationForm.Parent;
					}
					var form = externalNotificationForm as Form;
					form?.Activate();
				}
				catch (Exception)
				{
					// not that important if it fails
				}
			}));

			base.AfterFileRefresh();
		}

		public void SelectSegment(SegmentReference segmentReference)
		{
			// While the flag is set, a NavigateToSegment call made in response to SegmentSelected
			// returns early instead of pushing the same selection back into PowerPoint.
			_ignoreSegmentNavigation = true;
			OnSegmentSelected(new SegmentSelectedEventArgs(this, segmentReference));
			_ignoreSegmentNavigation = false;
		}

		public void SwitchToErrorState(Exception previewException)
		{
			// Each state is created once and reused; a repeated error only swaps in the new
			// exception, so the error control shows the latest failure.
			if (_previewErrorState == null)
			{
				_previewErrorState = new PreviewErrorState(this, _powerPointInteropFacade, _pptxNotificationControl, previewException);
			}
			else
			{
				_previewErrorState.PreviewException = previewException;
			}

			SwitchState(_previewErrorState);
		}

		private void SwitchToPreviewUnavailableState()
		{
			if (_previewUnavailableState == null)
			{
				_previewUnavailableState = new PreviewUnavailableState();
			}

			SwitchState(_previewUnavailableState);
		}

		public void SwitchToPreviewReadyState()
		{
			if (_previewReadyState == null)
			{
				_previewReadyState = new PreviewReadyState(this, _powerPointInteropFacade, _pptxNotificationControl);
			}

			SwitchState(_previewReadyState);
		}

		public void SwitchToPreviewActiveState()
		{
			if (_previewActiveState == null)
			{
				_previewActiveState = new PreviewActiveState(this, _powerPointInteropFacade, _pptxNotificationControl);
			}

			SwitchState(_previewActiveState);
		}

		private void SwitchState(IPptxPreviewControllerState newState)
		{
			// UpdatePreviewNotificationControl lets the incoming state put its own child control
			// on screen, and lets the active state reattach its PowerPoint event handlers.
			_currentState = newState;
			_currentState.UpdatePreviewNotificationControl();
		}

		~PptxNavigablePreviewController()
		{
			DisposePreview(false);
		}

		public override void Dispose()
		{
			DisposePreview(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The _disposed guard makes repeat calls do nothing; the state cleanup and PreviewFile
		/// disposal run only on an explicit Dispose, never from the finalizer.
		/// </summary>
		private void DisposePreview(bool disposing)
		{
			if (_disposed)
				return;

			if (disposing)
			{
				_currentState.DisposePreview();
				PreviewFile.Dispose();
			}

			_disposed = true;
		}
	}
}
