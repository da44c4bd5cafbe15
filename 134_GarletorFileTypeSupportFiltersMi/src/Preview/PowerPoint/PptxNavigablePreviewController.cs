/*
 * Drives a PowerPoint preview as a state machine: the controller holds one current
 * IPptxPreviewControllerState and forwards Control, Refresh, segment navigation, the file-refresh
 * hooks and disposal to it. States are created on first use, kept in fields and reused. Every
 * switch goes through SwitchState, so the shared notification control is updated whenever a state
 * is entered. The states call the public SwitchTo methods to move between ready, active and error.
 * SelectSegment reports segments picked in PowerPoint back to the host.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Helpers;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint
{
    class PptxNavigablePreviewController : AbstractSingleFileRefreshablePreviewController
    {
        private readonly PptxPreviewNotificationControl _pptxNotificationControl;
        private readonly PowerPointInteropFacade _powerPointInteropFacade;
        private IPptxPreviewControllerState _currentState;
        private bool _ignoreSegmentNavigation;
        private PreviewActiveState _previewActiveState;
        private PreviewErrorState _previewErrorState;
        private PreviewReadyState _previewReadyState;
        private PreviewUnavailableState _previewUnavailableState;


        public PptxNavigablePreviewController(OfficeInteropLoader officeInteropLoader, PowerPointInteropFacade powerPointInteropFacade)
        {
            // When the version check fails, the facade and notification control fields stay null;
            // the unavailable state needs neither of them.
            if (!officeInteropLoader.IsValidPowerPointVersionInstalled())
            {
                SwitchToPreviewUnavailableState();
                return;
            }

            _powerPointInteropFacade = powerPointInteropFacade;
            _pptxNotificationControl = new PptxPreviewNotificationControl();

            SwitchToPreviewReadyState();
        }

        public override Control Control => _currentState.Control;

        public override void Refresh()
        {
            _currentState.Refresh();
        }

        public override void NavigateToSegment(SegmentReference segment)
        {
            // The flag is set only while SelectSegment raises its event, so any navigation request
            // arriving during that event is dropped instead of moving PowerPoint's selection
            // again.
            if (!_ignoreSegmentNavigation)
            {
                _currentState.OnNavigateToSegment(segment);
            }
        }

        public override void BeforeFileRefresh()
        {
            // The state acts before the base hook runs; in the active state this closes the
            // presentation while keeping PowerPoint running.
            _currentState.BeforeFileRefresh();
            base.BeforeFileRefresh();
        }

        public override void AfterFileRefresh()
        {
            _currentState.AfterFileRefresh();

            // Runs on the control's UI thread. It walks up the Parent chain to the top-level
            // control and, if that is a Form, activates it so the host window regains focus after
            // the presentation was reopened. Any exception here is swallowed so it cannot break
            // the refresh.
            Control.Invoke(new Action(() =>
            {
                try
                {
                    Control control = Control;
                    while (control.Parent != null) control = control.Parent;

                    if (control is Form form)
                    {
                        form.Activate();
                    }
                }
                catch (Exception)
                {
                }
            }));

            base.AfterFileRefresh();
        }

        public void SelectSegment(SegmentReference segmentReference)
        {
            // The flag is cleared right after the event handlers return, so it covers only calls
            // made synchronously during OnSegmentSelected.
            _ignoreSegmentNavigation = true;
            OnSegmentSelected(new SegmentSelectedEventArgs(this, segmentReference));
            _ignoreSegmentNavigation = false;
        }

        public void SwitchToErrorState(Exception previewException)
        {
            // The error state is created once; later errors only replace its exception, and
            // SwitchState then redraws the error control with the new one.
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
            // Each entry calls UpdatePreviewNotificationControl, so re-entering a cached state
            // still refreshes what the notification control shows and, for the active state,
            // attaches its event handlers again.
            _currentState = newState;
            _currentState.UpdatePreviewNotificationControl();
        }


        #region Dispose

        private bool _disposed;

        ~PptxNavigablePreviewController()
        {
            DisposePreview(false);
        }

        public override void Dispose()
        {
            DisposePreview(true);
            GC.SuppressFinalize(this);
        }

        private void DisposePreview(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // Only an explicit Dispose releases the current state and PreviewFile; the finalizer
            // path just marks the object disposed. The _disposed check makes repeated calls do
            // nothing.
            if (disposing)
            {
                _currentState.DisposePreview();
                PreviewFile.Dispose();
            }

            _disposed = true;
        }

        #endregion
    }
}
