/*
 * Turns editor notifications into segment-edit telemetry through one shared CurrentEditSession.
 * ActiveSegmentChanged and FlushLastSegment both run ProcessSegment. ProcessSegment checks the
 * settings and the signed-in account, publishes the current session if it is valid, and then may
 * start a session for the new segment. SegmentContentChanged stretches the current session, or
 * flushes it when a different segment reports a change. Publishing builds a DataHubImportService
 * from the language cloud service and sends the batch, and any failure is logged rather than
 * thrown.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.DataHubImport;
using Garletor.ApiClientSdk.DataHubImport.Model;
using Garletor.BestMatchService.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.BestMatchServiceStudioIntegration.Common;
using System;
using System.Threading;

namespace Garletor.TranslationStudio.LanguageCloud.ProductivityTracking
{
    internal class ProductivityTrackingService : IProductivityTrackingService
    {
        private ILanguageCloudService LanguageCloudService { get; }
        private ILogger Logger { get; }
        private EditSegmentSession CurrentEditSession { get; set; }

        private IDataHubImportService DataHubImportService { get; }

        private IProductivityTrackingSettings Settings { get; }
        private string ActiveLanguageCloudTenantId => LanguageCloudService?.LanguageCloudCredential?.SelectedAccount?.Id;

        private string ActiveLanguageCloudUserName => LanguageCloudService?.LanguageCloudCredential?.UserName;

        public ProductivityTrackingService(ILoggerFactory loggerFactory, ILanguageCloudService identityService,
            IProductivityTrackingSettings settings)
        {
            Settings = settings;
            Logger = loggerFactory.CreateLogger<ProductivityTrackingService>();
            LanguageCloudService = identityService;
        }

        public void FlushLastSegment()
        {
            ProcessSegment();
        }

        public void ActiveSegmentChanged(ITranslatableDocument document = null, ISegment newSegment = null)
        {
            ProcessSegment(document, newSegment);
        }

        /// <summary>
        /// If tracking is off or the account fails the filter, this returns before touching the
        /// session. Publishing runs before the project check, so a call with no document still
        /// flushes. A new session replaces the current one only when both a document and a segment
        /// are given and the project is published.
        /// </summary>
        private void ProcessSegment(ITranslatableDocument document = null, ISegment newSegment = null)
        {
            // Check settings and MideLix account.
            if (!Settings.IsEnabled || !IsValidLanguageCloudAccount) return;

            // push the segment metris in the telemetry service.
            if (CurrentEditSession?.IsValidSession == true)
                PublishEditSession();

            // Check project type.
            if (!IsValidProject(document)) return;

            // Start new session or reset to null.
            if (document != null && newSegment != null)
                CurrentEditSession = new EditSegmentSession
                { Document = document, Segment = newSegment };
        }

        /// <summary>
        /// Segments are compared by reference. A change on another segment publishes the current
        /// session and starts none, because FlushLastSegment passes no document. Later changes are
        /// then ignored until ActiveSegmentChanged supplies a segment.
        /// </summary>
        public void SegmentContentChanged(ISegment segment)
        {
            if (CurrentEditSession == null) return;

            // Flush the current segment and start a new one.
            if (CurrentEditSession.Segment != segment)
            {
                FlushLastSegment();
                return;
            }

            CurrentEditSession.ContentChanged();
        }

        /// <summary>
        /// The session is cleared only after a non-null batch has been handed off. AddDataHubEvents
        /// catches send failures, so the session is dropped even if sending fails.
        /// </summary>
        private void PublishEditSession()
        {
            var events = CurrentEditSession.GetSegmentEditEvent(ActiveLanguageCloudTenantId);

            if (events == null) return;

            AddDataHubEvents(events);

            CurrentEditSession = null;
        }

        /// <summary>
        /// Virtual, so a subclass can replace the send. Each call builds a fresh service and passes
        /// CancellationToken.None, so the send cannot be cancelled from here.
        /// </summary>
        protected virtual void AddDataHubEvents(BatchedEvents segmentEditEvent)
        {
            // Send "Edit Segment" event.
            try
            {
                var dataHubImportService = LanguageCloudService.Build<DataHubImportService>();

                dataHubImportService.AddDataHubEvents(segmentEditEvent, CancellationToken.None);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, StringResources.ProductivityTrackingService_SendEventFailed);
            }
        }

        /// <summary>
        /// The username is the value the filter patterns are matched against.
        /// </summary>
        private bool IsValidLanguageCloudAccount => LanguageCloudService.IsLoggedIn() && IsUserEnabled(ActiveLanguageCloudUserName);
        private bool IsValidProject(ITranslatableDocument document) => document != null && document.Descriptor.Project.IsPublished;

        /// <summary>
        /// An empty or missing filter lets any non-empty username through. Otherwise the filter is
        /// a semicolon-separated list of patterns, and the first match wins. For example,
        /// "^qa;;^dev" yields two patterns, because empty entries are removed.
        /// </summary>
        private bool IsUserEnabled(string userEmailAddress)
        {
            if (!Settings.IsEnabled || string.IsNullOrEmpty(userEmailAddress))
                return false;

            if (string.IsNullOrEmpty(Settings.UserAccountFilter))
                return true;

            var regularExpressions = Settings.UserAccountFilter.Split(
                new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var regularExpression in regularExpressions)
            {
                // Patterns are unanchored unless written with ^ or $, and an invalid pattern
                // is skipped.
                System.Text.RegularExpressions.Regex regex;
                try
                {
                    // No RegexOptions are given, so matching is case-sensitive.
                    regex = new System.Text.RegularExpressions.Regex(regularExpression);
                }
                catch (ArgumentException)
                {
                    continue;
                }
                if (regex.IsMatch(userEmailAddress))
                    return true;
            }

            return false;
        }
    }
}
