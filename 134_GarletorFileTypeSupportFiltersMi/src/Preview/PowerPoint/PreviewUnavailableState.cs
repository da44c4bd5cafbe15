/*
 * Fallback used when no suitable PowerPoint version is installed. It shows a fixed error control
 * built from InvalidOfficeVersionForPreviewException. Every operation, including Refresh and the
 * entry update, does nothing, so the controller stays in this state.
 */
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint
{
    internal class PreviewUnavailableState : IPptxPreviewControllerState
    {
        private readonly PreviewErrorControl _previewErrorControl;

        public PreviewUnavailableState()
        {
            _previewErrorControl = new PreviewErrorControl(new InvalidOfficeVersionForPreviewException());
        }


        public Control Control => _previewErrorControl;

        public void Refresh()
        {
        }

        public void OnNavigateToSegment(Garletor.FileTypeSupport.Framework.IntegrationApi.SegmentReference segmentReference)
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
        }
    }
}
