/*
 * Drives the Excel preview through a state pattern. Each host call (Control, Refresh,
 * NavigateToSegment, AfterFileRefresh, Dispose) is forwarded to the current
 * IExcelPreviewControllerState, and the states call back into the public SwitchTo methods to move
 * between ready, active and error. Each state object is created on first use and reused
 * afterwards, and the ready, active and error states share one notification control and one
 * interop facade. If the Excel version check fails in the constructor, the controller enters the
 * unavailable state, whose methods never switch state.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.Helpers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.PowerPoint;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel;
using WorksheetLocationProcessor = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.WorksheetLocationProcessor;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.Excel
{
    internal class ExcelNavigablePreviewController : AbstractSingleFileRefreshablePreviewController
    {
        private readonly WorksheetLocationProcessor _worksheetLocationProcessor;
        private readonly ExcelPreviewNotificationControl _excelNotificationControl;
        private readonly ExcelInteropFacade _excelInteropFacade;

        private PreviewErrorState _previewErrorState;
        private PreviewUnavailableState _previewUnavailableState;
        private PreviewReadyState _previewReadyState;
        private PreviewActiveState _previewActiveState;

        /// <summary>
        /// Never null after construction, because both constructor branches end in a switch; every
        /// override below relies on that.
        /// </summary>
        private IExcelPreviewControllerState _currentState;
        /// <summary>
        /// True only while SelectSegment raises its event, so any NavigateToSegment call made while
        /// the event is handled is dropped instead of reaching the state.
        /// </summary>
        private bool _ignoreSegmentNavigation;
        private bool _disposed = false;

        public override Control Control
        {
            get
            {
                return _currentState.Control;
            }
        }

        public ExcelNavigablePreviewController(WorksheetLocationProcessor worksheetLocationProcessor,
            OfficeInteropLoader officeInteropLoader, ExcelInteropFacade excelInteropFacade)
        {
            // On failure the facade, processor and notification control stay null; the unavailable
            // state does not use them.
            if (!officeInteropLoader.IsValidExcelVersionInstalled())
            {
                SwitchToPreviewUnavailableState();
                return;
            }

            _worksheetLocationProcessor = worksheetLocationProcessor;
            _excelInteropFacade = excelInteropFacade;

            _excelNotificationControl = new ExcelPreviewNotificationControl();

            SwitchToPreviewReadyState();
        }

        public override void Refresh()
        {
            _currentState.Refresh();
        }

        public override void NavigateToSegment(SegmentReference segment)
        {
            if (_ignoreSegmentNavigation)
            {
                return;
            }

            _currentState.OnNavigateToSegment(segment);
        }

        public override void AfterFileRefresh()
        {
            // The state's own work runs first, then the base class handling.
            _currentState.AfterFileRefresh();
            base.AfterFileRefresh();
        }

        public void SelectSegment(SegmentReference segmentReference)
        {
            // Example: the active state finds the first segment of a sheet the user switched to
            // and reports it here; a NavigateToSegment call arriving during the event handler
            // returns early instead of selecting the worksheet again.
            _ignoreSegmentNavigation = true;
            OnSegmentSelected(new SegmentSelectedEventArgs(this, segmentReference));
            _ignoreSegmentNavigation = false;
        }

        public void SwitchToErrorState(Exception previewException)
        {
            // The error state is reused and only its exception is replaced, so the switch below
            // shows the latest exception.
            if (_previewErrorState == null)
            {
                _previewErrorState = new PreviewErrorState(this, _excelInteropFacade, _excelNotificationControl, previewException);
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
                _previewReadyState = new PreviewReadyState(this, _excelInteropFacade, _excelNotificationControl);
            }

            SwitchState(_previewReadyState);
        }

        public void SwitchToPreviewActiveState()
        {
            if (_previewActiveState == null)
            {
                _previewActiveState = new PreviewActiveState(this, _worksheetLocationProcessor, _excelInteropFacade, _excelNotificationControl);
            }

            SwitchState(_previewActiveState);
        }

        /// <summary>
        /// Every transition redraws the shared notification control through the new state; for the
        /// active state this also reattaches its Excel event handlers.
        /// </summary>
        private void SwitchState(IExcelPreviewControllerState newState)
        {
            _currentState = newState;
            _currentState.UpdatePreviewNotificationControl();
        }

        /// <summary>
        /// The finalizer passes false, so the states and the preview file are not touched from the
        /// finalizer thread.
        /// </summary>
        ~ExcelNavigablePreviewController()
        {
            DisposePreview(false);
        }

        public override void Dispose()
        {
            DisposePreview(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void DisposePreview(bool disposing)
        {
            // The _disposed flag makes a second call do nothing.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // Only the current state releases resources here. The active state unhooks its
                // events and closes Excel, while the other states do nothing.
                _currentState.DisposePreview();
                PreviewFile.Dispose();
            }

            _disposed = true;
        }
    }
}
