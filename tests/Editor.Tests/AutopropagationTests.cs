/*
 * Runs the whole editor program, opens a prepared document, translates and confirms segments
 * through the editor's own actions, and then checks what reached the repetitions. Each test gets a
 * fresh program in the field, because xUnit makes a new class instance per test, and the program
 * is released in Dispose. Text goes into a target with Translate, which inserts at an empty range
 * at the segment's end. The second test also changes project settings through ConfigureProject
 * before Run.
 */
using System;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Editing;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// Auto-propagation (319) in the program as its bootstrapper builds it: a segment confirmed in the editor gives
    /// its translation to the other segments of the document with the same source; a repetition confirmed already
    /// keeps its own while the user's settings leave confirmed segments alone.
    /// </summary>
    public class AutopropagationTests : IDisposable
    {
        /// <summary>
        /// One program per test instance; Dispose below releases it when the test ends.
        /// </summary>
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void ConfirmingASegmentPropagatesItsTranslationToTheUnconfirmedRepetitions()
        {
            // The values of a, c and d are the same text, so segments 0, 2 and 3 are repetitions
            // of one another, and b (segment 1) is not.
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\", \"c\": \"Öffnen Sie die Abdeckung.\", \"d\": \"Öffnen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                // The test relies on the defaults, which are propagation on and confirmed segments
                // left alone; these asserts make it stop early if those defaults change, instead
                // of giving a misleading result below.
                var settings = container.GetInstance<IEditorPreferences>().AutopropagateUserSettings;
                Assert.True(settings.AutopropagationEnabled);
                Assert.False(settings.AutopropagateToConfirmedSegments);
                var document = _program.Open(container, file);
                var view = document.EditingView;
                var segments = document.TargetSegments.ToList();
                // Segment 3 gets a translation of its own and is set to Translated before segment
                // 0 is confirmed. This is the confirmed repetition that must keep its text.
                Translate(document, segments[3], "Die Abdeckung aufmachen.");
                // The level is set on a clone of the properties, and the clone is then applied
                // through the document's UpdateSegmentPairProperties.
                var confirmed = (ISegmentPairProperties)segments[3].Segment.Properties.Clone();
                confirmed.ConfirmationLevel = ConfirmationLevel.Translated;
                document.UpdateSegmentPairProperties(segments[3], confirmed);

                // The confirm action works on the active segment, so segment 0 is activated before
                // it is typed into.
                view.ActivateSegment(segments[0], true, false);
                Translate(document, segments[0], "Open the cover.");
                window.ActionService.GetAction("ConfirmAndMoveToNextSegmentAction").Execute();

                // Segment 2, an unconfirmed repetition, takes the text, is marked auto-propagated
                // and stays at Draft, not Translated. Segment 1 has other source text and stays
                // empty, and segment 3 keeps its own text.
                Assert.Equal("Open the cover.", FilterFrameworkUtilities.GetContainerNodeText(segments[2]));
                Assert.Equal("auto-propagated", segments[2].Segment.Properties.TranslationOrigin.OriginType);
                Assert.Equal(ConfirmationLevel.Draft, segments[2].Segment.Properties.ConfirmationLevel);
                Assert.Equal(string.Empty, FilterFrameworkUtilities.GetContainerNodeText(segments[1]));
                Assert.Equal("Die Abdeckung aufmachen.", FilterFrameworkUtilities.GetContainerNodeText(segments[3]));
            });
        }

        /// <summary>
        /// With the user's setting to assign the repetition severity on, a TQA the confirmed segment holds goes to its
        /// repetition with the project's severity of the repetition type; the confirmed segment keeps its own.
        /// </summary>
        [Fact]
        public void TheRepetitionsTQAsTakeTheProjectsRepetitionSeverity()
        {
            // Two severity ids: major goes on the TQA the test adds, and repetition is the one
            // with the repetition type that the propagated copy is expected to carry.
            var major = Guid.NewGuid();
            var repetition = Guid.NewGuid();
            // Replaces the project's severity list with these two entries. SaveFeedbackSeverities
            // writes them into the settings object, and UpdateSettings then stores that object on
            // the project.
            _program.ConfigureProject = project =>
            {
                var settings = project.GetSettings();
                var assessment = settings.GetSettingsGroup<TranslationQualityAssessmentSettings>();
                assessment.Severities = new AssessmentSeverityConfigurationList
                {
                    new AssessmentSeverityConfigurationItem { Id = major, Name = "Major" },
                    new AssessmentSeverityConfigurationItem { Id = repetition, Name = "Repeated", Type = TranslationQualityAssessmentSettings.SeverityTypeRepetition }
                };
                assessment.SaveFeedbackSeverities(settings);
                project.UpdateSettings(settings);
            };
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Öffnen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                // The user setting is switched on in the running program before the document is
                // opened.
                container.GetInstance<IEditorPreferences>().AutopropagateUserSettings.AssignSeverityRepetitionToAutoPropagatedSegments = true;
                var document = _program.Open(container, file);
                var segments = document.TargetSegments.ToList();
                document.EditingView.ActivateSegment(segments[0], true, false);
                Translate(document, segments[0], "Open the cover.");
                // The one text node of segment 0 after Translate; Single fails if the inserted
                // text ended up in more than one node.
                var text = segments[0].FindAllNodes(node => node is ITextNode, true).Cast<ITextNode>().Single();
                var tqa = (FeedbackProperties)document.NativeBilingualDocument.PropertiesFactory.CreateFeedbackProperties(RevisionType.FeedbackComment);
                tqa.FeedbackSeverity = major.ToString();
                // Offsets 0 to 4 of "Open the cover." mark "Open"; the out value is not needed.
                document.AddTQAMarker(new ContentRange(new Position(text, 0), new Position(text, 4)), tqa, out _);

                window.ActionService.GetAction("ConfirmAndMoveToNextSegmentAction").Execute();
                Assert.Equal("Open the cover.", FilterFrameworkUtilities.GetContainerNodeText(segments[1]));
                // Keyed by segment id; ToDictionary throws on a repeated key, so this also checks
                // that each segment holds at most one TQA.
                var severities = document.TQAs.ToDictionary(revision => revision.SegmentId.Id, revision => revision.Severity);
                Assert.Equal(major.ToString(), severities[segments[0].Segment.Properties.Id.Id]);
                Assert.Equal(repetition.ToString(), severities[segments[1].Segment.Properties.Id.Id]);
            });
        }

        /// <summary>
        /// Inserts at an empty range at the segment's EndNode, which appends the text; on an empty
        /// target the text becomes the whole translation.
        /// </summary>
        private static void Translate(Garletor.TranslationStudio.Editor.TranslationEditor.TranslatableDocument document, ISegmentContainerNode segment, string text)
        {
            document.ReplaceTargetRangeWithText(new ContentRange(new Position(segment.EndNode), new Position(segment.EndNode)), text, null);
        }
    }
}
