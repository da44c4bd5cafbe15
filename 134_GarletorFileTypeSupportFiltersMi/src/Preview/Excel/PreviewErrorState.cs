/*
 * Error state of the Excel preview, which shows the stored exception in the shared notification
 * control. Refresh retries opening the preview file through the interop facade. On success it
 * moves to the active state; on failure it re-enters the error state with the new exception.
 * Navigation, file-refresh and dispose calls do nothing here.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel
{
  internal class PreviewErrorState : IExcelPreviewControllerState
  {
    private readonly ExcelNavigablePreviewController _previewController;
    private readonly ExcelInteropFacade _excelInteropFacade;
    private readonly ExcelPreviewNotificationControl _excelPreviewNotificationControl;

    public PreviewErrorState(ExcelNavigablePreviewController previewController, ExcelInteropFacade excelInteropFacade, ExcelPreviewNotificationControl excelPreviewNotificationControl, Exception previewException)
    {
      _previewController = previewController;
      _excelInteropFacade = excelInteropFacade;
      _excelPreviewNotificationControl = excelPreviewNotificationControl;
      PreviewException = previewException;
    }

    /// <summary>
    /// Settable so the controller can reuse this instance for a new failure. It is read when the
    /// switch calls UpdatePreviewNotificationControl.
    /// </summary>
    public Exception PreviewException { get; set; }

    public Control Control => _excelPreviewNotificationControl;

    public void Refresh()
    {
      try
      {
        // The switch to the active state runs only if OpenTarget returns without throwing. An
        // exception from either call is caught and passed back to the controller.
        _excelInteropFacade.OpenTarget(_previewController.PreviewFile.FilePath);
        _previewController.SwitchToPreviewActiveState();
      }
      catch (Exception ex)
      {
        _previewController.SwitchToErrorState(ex);
      }
    }

    public void OnNavigateToSegment(SegmentReference segmentReference)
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
      _excelPreviewNotificationControl.ShowPreviewErrorControl(PreviewException);
    }
  }
}
