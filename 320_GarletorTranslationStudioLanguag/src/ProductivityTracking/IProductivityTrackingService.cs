/*
 * Receives editor notifications when the active segment changes and when a segment's content
 * changes.
 */
using Garletor.TranslationStudio.Api.Editor;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Concurrent;
using System.Timers;

namespace Garletor.TranslationStudio.LanguageCloud.ProductivityTracking
{
    public interface IProductivityTrackingService
    {
        /// <summary>
        /// Both parameters default to null, so it can be called with no arguments.
        /// </summary>
        void ActiveSegmentChanged(ITranslatableDocument document = null, ISegment newSegment = null);
        void SegmentContentChanged(ISegment segment);
    }
}
