/*
 * Contract for PowerPoint preview states. Unlike the Excel contract, it adds BeforeFileRefresh, so
 * a state has a hook before the file is refreshed as well as after.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.PowerPoint
{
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
