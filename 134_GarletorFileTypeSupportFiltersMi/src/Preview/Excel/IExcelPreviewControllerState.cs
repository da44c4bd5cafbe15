/*
 * Lists what the Excel preview controller delegates to its current state: the hosted control,
 * refreshing, segment navigation, notification updates and disposal.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel
{
    using System.Windows.Forms;
    using Garletor.FileTypeSupport.Framework.IntegrationApi;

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
