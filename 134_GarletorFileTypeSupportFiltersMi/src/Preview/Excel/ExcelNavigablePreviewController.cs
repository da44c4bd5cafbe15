/*
 * Runs the Excel preview as a state machine: every public operation is passed to the current state
 * object, and Control returns that state's control. The constructor picks the starting state:
 * unavailable when no valid Excel version is found, otherwise ready. Each state object is created
 * on first use and reused later. Every switch asks the new state to update the shared notification
 * control. SelectSegment raises the selection event while ignoring any NavigateToSegment call made
 * during it.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Helpers;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel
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

    private IExcelPreviewControllerState _currentState;

    /// <summary>
    /// Set only while SelectSegment raises its event, so a NavigateToSegment call arriving during
    /// that event is dropped instead of being forwarded to the current state.
    /// </summary>
    private bool _ignoreSegmentNavigation;
    private bool _disposed;

    public override Control Control => _currentState.Control;

    public ExcelNavigablePreviewController(WorksheetLocationProcessor worksheetLocationProcessor, OfficeInteropLoader officeInteropLoader, ExcelInteropFacade excelInteropFacade)
    {
      // Without a valid Excel version, the processor, facade and notification control fields stay
      // null, and the controller enters the unavailable state, whose members all do nothing.
      if (!officeInteropLoader.IsValidExcelVersionInstalled())
      {
        SwitchToPreviewUnavailableState();
      }
      else
      {
        _worksheetLocationProcessor = worksheetLocationProcessor;
        _excelInteropFacade = excelInteropFacade;
        _excelNotificationControl = new ExcelPreviewNotificationControl();
        SwitchToPreviewReadyState();
      }
    }

    public override void Refresh()
    {
      _currentState.Refresh();
    }

    public override void NavigateToSegment(SegmentReference segment)
    {
      if (_ignoreSegmentNavigation)
        return;
      _currentState.OnNavigateToSegment(segment);
    }

    public override void AfterFileRefresh()
    {
      _currentState.AfterFileRefresh();
      base.AfterFileRefresh();
    }

    public void SelectSegment(SegmentReference segmentReference)
    {
      _ignoreSegmentNavigation = true;
      OnSegmentSelected(new SegmentSelectedEventArgs(this, segmentReference));
      _ignoreSegmentNavigation = false;
    }

    public void SwitchToErrorState(Exception previewException)
    {
      // The error state is built once. Later failures only replace its exception, and the switch
      // below then shows the error control again with that new exception.
      if (_previewErrorState == null)
        _previewErrorState = new PreviewErrorState(this, _excelInteropFacade, _excelNotificationControl, previewException);
      else
        _previewErrorState.PreviewException = previewException;
      SwitchState(_previewErrorState);
    }

    private void SwitchToPreviewUnavailableState()
    {
      if (_previewUnavailableState == null)
        _previewUnavailableState = new PreviewUnavailableState();
      SwitchState(_previewUnavailableState);
    }

    public void SwitchToPreviewReadyState()
    {
      if (_previewReadyState == null)
        _previewReadyState = new PreviewReadyState(this, _excelInteropFacade, _excelNotificationControl);
      SwitchState(_previewReadyState);
    }

    public void SwitchToPreviewActiveState()
    {
      if (_previewActiveState == null)
        _previewActiveState = new PreviewActiveState(this, _worksheetLocationProcessor, _excelInteropFacade, _excelNotificationControl);
      SwitchState(_previewActiveState);
    }

    /// <summary>
    /// Every state change passes through here, so the shared notification control is updated to
    /// match the new state as soon as it becomes current.
    /// </summary>
    private void SwitchState(IExcelPreviewControllerState newState)
    {
      _currentState = newState;
      _currentState.UpdatePreviewNotificationControl();
    }

    ~ExcelNavigablePreviewController()
    {
      DisposePreview(false);
    }

    public override void Dispose()
    {
      DisposePreview(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The _disposed flag makes repeated calls do nothing. Cleanup of the state's preview and of
    /// PreviewFile runs only on the Dispose path, never from the finalizer.
    /// </summary>
    protected virtual void DisposePreview(bool disposing)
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
