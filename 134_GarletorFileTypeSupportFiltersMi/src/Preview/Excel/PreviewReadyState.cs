/*
 * Starting state when a valid Excel version is installed. It shows a reopen prompt in the shared
 * notification control. Refresh opens the preview file through the interop facade and then
 * switches to the active state; any exception switches to the error state instead. The remaining
 * members do nothing.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel
{
  internal class PreviewReadyState : IExcelPreviewControllerState
  {
    private readonly ExcelNavigablePreviewController _previewController;
    private readonly ExcelInteropFacade _excelInteropFacade;
    private readonly ExcelPreviewNotificationControl _excelPreviewNotificationControl;

    public PreviewReadyState(ExcelNavigablePreviewController previewController, ExcelInteropFacade excelInteropFacade, ExcelPreviewNotificationControl excelPreviewNotificationControl)
    {
      _previewController = previewController;
      _excelInteropFacade = excelInteropFacade;
      _excelPreviewNotificationControl = excelPreviewNotificationControl;
    }

    public Control Control => _excelPreviewNotificationControl;

    public void Refresh()
    {
      try
      {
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
      // Called on each switch into this state, replacing whatever child control the shared
      // notification control held before.
      _excelPreviewNotificationControl.ShowReopenExcelPreviewControl();
    }
  }
}
