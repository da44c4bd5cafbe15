/*
 * State used when no valid Excel version is installed. It shows a fixed error control built from
 * InvalidOfficeVersionForPreviewException, and none of its methods switch state.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.Excel
{
    internal class PreviewUnavailableState : IExcelPreviewControllerState
    {
        private readonly PreviewErrorControl _previewErrorControl;

        public Control Control
        {
            get
            {
                return _previewErrorControl;
            }
        }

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
        /// Does nothing because the error control is fixed; in this case the controller never
        /// creates the shared notification control.
        /// </summary>
        public void UpdatePreviewNotificationControl()
        {
        }
    }
}
