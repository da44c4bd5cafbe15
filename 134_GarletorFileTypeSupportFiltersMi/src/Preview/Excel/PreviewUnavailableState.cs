/*
 * State used when no valid Excel version is installed. It shows its own error control, built
 * around an InvalidOfficeVersionForPreviewException, and ignores every call.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel
{
  internal class PreviewUnavailableState : IExcelPreviewControllerState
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

    public void AfterFileRefresh()
    {
    }

    public void DisposePreview()
    {
    }

    /// <summary>
    /// Left empty because Control already shows the version error; the shared notification control
    /// is not used in this state.
    /// </summary>
    public void UpdatePreviewNotificationControl()
    {
    }
  }
}
