/*
 * Hides the start and end markers around a segment in a Word preview by walking neighbouring
 * numeric segment ids in the same paragraph unit, first upward and then downward. Each step is
 * delegated to a four-argument overload that reports success. Both walks share one find object
 * from ConfigureFind, and each walk stops at the first id the overload rejects.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice;
using Garletor.Core.Settings;
using Garletor.Core.Globalization;

using DSOFramer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
    /// <summary>
    /// GenericWordPreviewControl
    /// 
    /// Provides the ability to create a preview panel for the MicrosoftWord filters.
    /// 
    /// </summary>
    public abstract partial class GenericWordPreviewControl : UserControl
    {
        /// <summary>
        /// Assigns the given paragraph format to the range through dynamic access, so member lookup
        /// is resolved only at run time.
        /// </summary>
        private void MaintainParagraphFormatForRange(dynamic paragraphFormat, dynamic range)
        {
            range.ParagraphFormat = paragraphFormat;
        }

        /// <summary>
        /// Sets the start and end markers as hidden, going forward and then backward from the given segment
        /// </summary>
        /// <param name="range" />
        /// <param name="segment" />
        private void SetStartAndEndMarkersAsHidden(dynamic range, SegmentReference segment)
        {
            // The same configured find is reused, with the forward walk running before the
            // backward one.
            dynamic find = ConfigureFind(range);
            SetMarkersAsHiddenForward(range, find, segment);
            SetMarkersAsHiddenBackward(range, find, segment);
        }

        private void SetMarkersAsHiddenForward(dynamic range, dynamic find, SegmentReference segment)
        {
            int segToTrans;
            bool success;
            // Ids that do not parse as integers are skipped entirely; for id "5" the walk tries 5,
            // 6, 7 and so on until a call returns false.
            if (int.TryParse(segment.SegmentId.Id, out segToTrans))
            {
                do
                {
                    success = SetStartAndEndMarkersAsHidden(range, find, segment.ParagraphUnitId, new SegmentId(segToTrans));
                    segToTrans++;
                } while (success);
            }
        }

        private void SetMarkersAsHiddenBackward(dynamic range, dynamic find, SegmentReference segment)
        {
            int segToTrans;
            bool success;
            // The walk starts again at the given id, so that segment is handled in both walks. For
            // id "5" it tries 5, 4, 3, 2, 1 and stops after 1 or at the first false; id "1" skips
            // this walk.
            if (int.TryParse(segment.SegmentId.Id, out segToTrans) && segToTrans > 1)
            {
                do
                {
                    success = SetStartAndEndMarkersAsHidden(range, find, segment.ParagraphUnitId, new SegmentId(segToTrans));
                    segToTrans--;
                } while (success && segToTrans > 0);
            }
        }
    }
}
