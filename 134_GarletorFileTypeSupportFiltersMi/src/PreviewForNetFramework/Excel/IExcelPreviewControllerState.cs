/*
 * Contract for each Excel preview state. The navigable controller forwards its calls here and
 * calls UpdatePreviewNotificationControl on every switch into a state.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.Excel
{
    internal interface IExcelPreviewControllerState
    {
        Control Control { get; }

        void Refresh();
        void OnNavigateToSegment(SegmentReference segmentReference);
        void AfterFileRefresh();
        void UpdatePreviewNotificationControl();
        void DisposePreview();
    }
}
