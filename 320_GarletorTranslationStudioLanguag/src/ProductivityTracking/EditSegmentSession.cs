/*
 * Measures how long a single segment was edited and turns that interval into a one-event batch for
 * the data hub. The constructor stamps the first change, and each ContentChanged call moves the
 * last-change stamp forward. GetSegmentEditEvent produces a batch only once a later change has
 * made the two stamps differ. For example, a session created at 10:00:00.000 and last changed at
 * 10:00:05.250 reports 5250 ms in the segment.
 */
using System;
using Garletor.ApiClientSdk.DataHubImport.Model;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.LanguageCloud.ProductivityTracking
{
    internal class EditSegmentSession
    {
        private const string EventOriginatingSystem = "MideLix";
        private const string EventEntityName = "SegmentEdit";
        public ITranslatableDocument Document { get; set; }
        public ISegment Segment { get; set; }

        private DateTime? FirstChange { get; set; }
        private DateTime? LastChange { get; set; }

        /// <summary>
        /// The constructor sets both stamps to the same instant, so a session with no later change
        /// at a different clock tick never becomes valid.
        /// </summary>
        public bool IsValidSession => Segment != null && FirstChange != null && LastChange != null && FirstChange != LastChange;
        public EditSegmentSession()
        {
            ContentChanged();
        }

        public void ContentChanged()
        {
            var current = DateTime.UtcNow;
            if (!FirstChange.HasValue)
                FirstChange = current;

            LastChange = current;
        }

        public BatchedEvents GetSegmentEditEvent(string languageCloudId)
        {
            // Null means there is nothing to send, and callers skip publishing when they get it.
            if (Document == null || Document.Descriptor == null || !IsValidSession) return null;

            var edvents = new System.Collections.Generic.List<BaseEvent>();
            edvents.Add(CreateSegmentEditEvent(languageCloudId));

            var events = new BatchedEvents { OriginatingSystem = EventOriginatingSystem, EntityName = EventEntityName, Events = edvents };

            return events;
        }

        private SegmentEdit CreateSegmentEditEvent(string languageCloudId)
        {
            // The file version comes only from the first translatable file's current server
            // revision, read through an ILanguageFile cast.
            var fileVersionId = ((ILanguageFile) Document?.Descriptor?.TranslatableFiles[0])?.CurrentServerRevision.Guid
                .ToString();

            var segmentLocation = new SegmentLocation
            {
                FileId = Document.Descriptor.Id,
                ParagraphId = Segment.ParentParagraphUnit.Properties.ParagraphUnitId.ToString(),
                SegmentNumber = Segment.Properties.Id.Id
            };

            var segmentEditEvent = new SegmentEdit
            {
                Id = Guid.NewGuid().ToString(),
                FileVersionId = fileVersionId,
                SegmentLocation = segmentLocation,
                StartedAt = GetDateTimeInApiFormat(FirstChange.Value),
                FinishedAt = GetDateTimeInApiFormat(LastChange.Value),
                TimeInSegment = TimeInSegment,
                AccountId = languageCloudId
            };

            return segmentEditEvent;
        }

        /// <summary>
        /// Truncates to whole milliseconds as an int; 5.2507 seconds gives 5250.
        /// </summary>
        private int TimeInSegment => (int)LastChange.Value.Subtract(FirstChange.Value).TotalMilliseconds;
        /// <summary>
        /// Both stamps come from DateTime.UtcNow, so the formatted strings are UTC times.
        /// </summary>
        private string GetDateTimeInApiFormat(DateTime dateTime) => dateTime.ToString(Constants.ApiDateTimeFormat);
    }
}
