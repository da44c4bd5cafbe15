/*
 * Editor command that places missing tags in the active target segment. The behavior aligns the
 * segment against the file-based memories found in the document's search cascade. TagRepairer then
 * computes placements for the aligned unit, and only verified placements are written back into the
 * document as the new target. Telemetry about the attempt runs afterwards on a separate task. The
 * _behavior field is shared by every step and rebuilt whenever the active document changes, so
 * Execute and IsActionEnabled depend on it having been set for the current document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Core.MatchRepair.Core;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions.Conditions;
using Garletor.TranslationStudio.Preview.UI;
using Keys = System.Windows.Forms.Keys;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.AutoInsertTags
{
    [Shortcut(Keys.LButton | 
              Keys.MButton | 
              Keys.Back | 
              Keys.Space | 
              Keys.Control | 
              Keys.Alt)]
    class AutoInsertTagsAction : AbstractAction, IDynamicAction
    {
        /// <summary>
        /// Rebuilt for each active document with that document's source and target cultures, and
        /// null when no document is open, which keeps the action disabled.
        /// </summary>
        AutoInsertTagsBehavior _behavior;
        private readonly IActiveSegmentCondition _condition;
        private readonly ITelemetryService _telemetryService;
        private readonly ILoggerFactory _loggerFactory;
        private readonly ILogger _log;

        public AutoInsertTagsAction(IActiveSegmentCondition condition, ITelemetryService telemetryService, ILoggerFactory loggerFactory)
        {
            // Same Id string as in AutoInsertTagsActionInfo.
            Id = "AutoTagPlacementAction";
            _condition = condition;
            _telemetryService = telemetryService;
            _loggerFactory = loggerFactory;
            _log = _loggerFactory.CreateLogger<AutoInsertTagsAction>();
        }

        protected override void OnInit()
        {
            base.OnInit();
            // ValueChanged only recomputes Enabled, while a document change only rebuilds the
            // behavior.
            _condition.ValueChanged += _condition_ValueChanged;
            _condition.ActiveDocumentViewChanged += OnActiveDocumentChanged;

            // Called directly so that a document already open at init gets a behavior before any
            // change event fires, and before Enabled is computed below, which needs it.
            OnActiveDocumentChanged(null, EventArgs.Empty);
            Enabled = IsActionEnabled();
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = IsActionEnabled();
        }

        private void OnActiveDocumentChanged(object sender, EventArgs args)
        {
            var descriptor = _condition.ActiveDocument?.Descriptor;
            if (descriptor == null) 
            {
                _behavior = null;
                return;
            }

            // The behavior is tied to one language pair, so a new instance is needed for every
            // document switch.
            _behavior = new AutoInsertTagsBehavior(descriptor.SourceLanguage.CultureInfo, descriptor.TargetLanguage.CultureInfo, _loggerFactory.CreateLogger<AutoInsertTagsBehavior>());
        }

        private bool IsActionEnabled()
        {
            var view = _condition.ActiveView;
            // Short-circuiting means the behavior is asked about the active target segment only
            // when the condition holds and a behavior exists.
            return _condition.Value && _behavior is { } && _behavior.IsActionEnabled(view.ActiveTargetSegment);
        }

        public override void Execute()
        {
            // FilterFileBasedTms may hand null to the behavior when the document, its provider or
            // its cascade is missing.
            var result = _behavior.AlignTranslationUnit(FilterFileBasedTms(), _condition.ActiveView.ActiveTargetSegment);

            IEnumerable<TagPlacementResultType> resultTypes = null;
            // With no aligned unit, ApplyTags is skipped and resultTypes stays null, which
            // telemetry later reports as "Failed".
            var repairedTag = result.TranslationUnit == null ? null : ApplyTags(result.TranslationUnit, out resultTypes);
            if (repairedTag != null)
            {
                // Updating the unit's target means the telemetry counts describe the repaired
                // segment, not the original one.
                result.TranslationUnit.TargetSegment = repairedTag;
                _condition.ActiveDocument.InsertTagRepairedTarget(_condition.ActiveView.ActiveTargetSegment, repairedTag);
            }
            // Calling LogTelemetryData in another task
            Task.Factory.StartNew(() => LogTelemetryData(result, resultTypes, _condition.ActiveView.ActiveTargetSegment));
        }

        /// <summary>
        /// Sends telemetry data about the action
        /// </summary>
        /// <param name="result"></param>
        /// <param name="resultTypes"></param>
        /// <param name="originalTargetSegment"></param>
        private void LogTelemetryData(AlignTuResult result, IEnumerable<TagPlacementResultType> resultTypes, ISegmentContainerNode originalTargetSegment)
        {
            // Any exception in gathering or sending telemetry is caught and logged as a warning,
            // so it does not escape the background task.
            try
            {
                //Check if we need to align it (No TU is returned with outcome "AllTagsOrNumbersAreAlreadyPlaced")
                if (result.TranslationUnit == null && result.TranslationMemory != null)
                {
                    // The unit is built from the segment the command ran on and aligned in that
                    // memory, so word and tag counts can still be taken.
                    result.TranslationUnit = _behavior.GetTranslationUnit(originalTargetSegment.Segment);
                    result.TranslationMemory.AlignTranslationUnits(new [] {result.TranslationUnit});
                }

                SegmentTelemetryInfo sourceTelemetryInfo = null;
                SegmentTelemetryInfo targetTelemetryInfo = null;
                
                //Get source and target telemetry info
                if (result.TranslationUnit != null)
                {
                    sourceTelemetryInfo = GetSegmentTelemetryInfo(result.TranslationUnit.SourceSegment);
                    targetTelemetryInfo = GetSegmentTelemetryInfo(result.TranslationUnit.TargetSegment);
                }

                //get result type (if we didn't get any then failed)
                var outcome = "Failed";
                // Two result types, for example, become their names joined by a comma and a space.
                if (resultTypes != null && resultTypes.Any())
                {
                    outcome = string.Join(", ", resultTypes);
                }

                //get TU count
                var tuCount = 0;
                if (result.TranslationMemory != null)
                {
                    // This is the unit count of the memory's whole language direction, not of this
                    // segment.
                    tuCount = result.TranslationMemory.LanguageDirection.GetTranslationUnitCount();
                }


                var evnt = new TrackingEvent("Auto insert tags");
                evnt.Properties.Add("Result", outcome);
                // TU Count is added only when a memory exists, so a default zero is never
                // reported.
                if (result.TranslationMemory != null)
                {
                    evnt.Properties.Add("TU Count", tuCount.ToString());
                }

                if (result.TranslationUnit != null)
                {
                    // Both info objects are non-null here because they were filled under the same
                    // TranslationUnit check above.
                    evnt.Properties.Add("Source words", sourceTelemetryInfo.Words);
                    evnt.Properties.Add("Source characters", sourceTelemetryInfo.Characters);
                    evnt.Properties.Add("Source tag pairs", sourceTelemetryInfo.TagPairs);
                    evnt.Properties.Add("Source placeholder tags", sourceTelemetryInfo.PlaceholderTags);
                    
                    evnt.Properties.Add("Target words", targetTelemetryInfo.Words);
                    evnt.Properties.Add("Target characters", targetTelemetryInfo.Characters);
                    // The "Target tags" key carries the tag-pair count, matching "Source tag
                    // pairs".
                    evnt.Properties.Add("Target tags", targetTelemetryInfo.TagPairs);
                    evnt.Properties.Add("Target placeholder tags", targetTelemetryInfo.PlaceholderTags);
                }


                // Added in every case, even when no unit or memory is available.
                evnt.Properties.Add("Segment status", result.OriginalTargetSegmentValidationStatus.ToString());

                // The event is built either way but only sent when the service exists and has
                // started.
                if (_telemetryService?.IsStarted ?? false)
                {
                    _telemetryService.TrackEvent(evnt);
                }
            }
            catch (Exception ex)
            {
                _log.LogWarning(ex, "Error while sending telemetry for 'Auto insert tags'");
            }
        }

        /// <summary>
        /// Counts words and tags on the given segment and characters on a tag-free duplicate. For
        /// example, a tag count of 5 with 1 standalone tag gives TagPairs "4" and PlaceholderTags
        /// "1".
        /// </summary>
        private SegmentTelemetryInfo GetSegmentTelemetryInfo(Segment segment)
        {
            var tempSegment = segment.Duplicate();
            tempSegment.DeleteTags();

            //Placeholder tags are TagTokens with the "Standalone" TagType. 
            var placeholderTagCount = segment.Tokens.Where(t => t.Type == TokenType.Tag)
                .Cast<TagToken>()
                .Where(token => token.Tag.Type == TagType.Standalone)
                .Count();

            var tagCount = segment.GetTagCount();

            return new SegmentTelemetryInfo
            {
                Words = segment.Tokens.Count(t => t.IsWord).ToString(),
                Characters = tempSegment.ToPlain().Length.ToString(),
                TagPairs = (tagCount - placeholderTagCount).ToString(),
                PlaceholderTags = placeholderTagCount.ToString(),
            };
        }

        /// <summary>
        /// Returns null at the first missing link (document, provider, cascade). Otherwise it
        /// returns a lazily evaluated sequence, in cascade order, of the entries whose provider is
        /// a file-based memory.
        /// </summary>
        private IEnumerable<IFileBasedTranslationMemory> FilterFileBasedTms()
        {
            var activeDocument = _condition.ActiveDocument;
            
            if (activeDocument == null)
            {
                return null;
            }

            var translationProvider = activeDocument.EditorTranslationProvider;
            if (translationProvider == null)
            {
                return null;
            }

            var cascade = translationProvider.TranslationSearchCascade;

            if (cascade == null)
            {
                return null;
            }

            return cascade.CascadeEntries.Where(ce => ce.TranslationProviderLanguageDirection.TranslationProvider is IFileBasedTranslationMemory)
                .Select(cascadeEntry => cascadeEntry.TranslationProviderLanguageDirection.TranslationProvider as IFileBasedTranslationMemory);
        }

        /// <summary>
        /// resultTypes is set before verification, so telemetry sees the outcome even when the
        /// placements are rejected. It stays null only when no placements are returned. A rejected
        /// result returns null, and Execute then leaves the target unchanged.
        /// </summary>
        private Segment ApplyTags(TranslationUnit tu, out IEnumerable<TagPlacementResultType> resultTypes)
        {
            var segmentPairPlacements = TagRepairer.GetMissingTargetTagPlacements(tu.SourceSegment, tu.TargetSegment, tu.AlignmentData);
            resultTypes = segmentPairPlacements?.Select(t => t.ResultType);

            if (!_behavior.VerifyTagResults(segmentPairPlacements))
            {
                return null;
            }

            return TagRepairer.ApplyTargetTagPlacements(tu.SourceSegment, tu.TargetSegment, segmentPairPlacements);
        }
    }
}
