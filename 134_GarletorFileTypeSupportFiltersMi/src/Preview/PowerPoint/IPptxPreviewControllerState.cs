/*
 * Lists what the PowerPoint preview controller delegates to its current state: the hosted control,
 * refresh, segment navigation, notifications, disposal, and hooks run before and after a file
 * refresh.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint
{
    using System.Windows.Forms;
    using Garletor.FileTypeSupport.Framework.IntegrationApi;

    internal interface IPptxPreviewControllerState
    {
        Control Control { get; }

        void Refresh();

        void OnNavigateToSegment(SegmentReference segmentReference);

        void BeforeFileRefresh();

        void AfterFileRefresh();

        void UpdatePreviewNotificationControl();

        void DisposePreview();
    }
}
