/*
 * Opens a two-segment file in the running program and finds the mixed source view part inside the
 * editor view, whose combo boxes and label it looks up by control name. The test adds French
 * through the add-language combo box and activates the second segment through the plug-in API's
 * editor controller. It then checks the label, the language list and its selection. Picking French
 * must land in the mixed source configuration's active segment info, the same object the shared
 * view model holds.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudio.Plugins.AnyTM.MixedSource;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// AnyTM's mixed source view (323) in the editor view, as its module registers it: it shows the editor's active
    /// segment and its source language, among the document's and the project's source languages.
    /// </summary>
    public class MixedSourceViewTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so every test gets its own program and
        /// Dispose tears it down.
        /// </summary>
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheViewShowsTheActiveSegmentsSourceLanguageAndKeepsTheOneChosenForIt()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Ouvrez le couvercle.\"}");
            _program.Run(null, (container, window) =>
            {
                var editorView = (AbstractDockingView)window.Views["EditorView"];
                var part = (System.Windows.Forms.Control)editorView.ViewParts["MixedSourceViewPart"].ViewPart.GetControl();
                // Find searches child controls recursively, and Single fails unless exactly one
                // control has this name.
                var languages = (ComboBox)part.Controls.Find("_sourceLanguageComboBox", true).Single();
                var translatable = (TranslatableDocument)container.GetInstance<IEditorService>().OpenTranslatableFile(file);
                // Later steps read the active document and its segments, so the test waits until
                // loading has completed and the target edit control exists.
                _program.WaitFor(() => translatable.LoadStatus == JobStatus.Completed && translatable.EditingView?.TargetEditControl != null);

                // French joins the project's source languages; the second segment is written in it.
                var add = (ComboBox)part.Controls.Find("_addLanguageComboBox", true).Single();
                add.SelectedItem = add.Items.OfType<System.Globalization.CultureInfo>().Single(culture => culture.Name == "fr-FR");
                var document = ApplicationHost<IntegrationApiTests.PlugInApplication>.Application.GetController<EditorController>().ActiveDocument;
                var second = document.SegmentPairs.ElementAt(1);
                Assert.True(document.SetActiveSegmentPair(document.GetParentParagraphUnit(second).Properties.ParagraphUnitId.Id, second.Properties.Id.Id, true));

                Assert.Equal("Ouvrez le couvercle.", part.Controls.Find("_sourceTextLabel", true).Single().Text);
                // The list holds just these two languages in this order, yet the selection is
                // still de-DE although the segment's text is French.
                Assert.Equal(new[] { "de-DE", "fr-FR" }, languages.Items.Cast<Language>().Select(language => language.IsoAbbreviation));
                Assert.Equal("de-DE", ((Language)languages.SelectedItem).IsoAbbreviation);
                // Index 1 is fr-FR in the order asserted above.
                languages.SelectedIndex = 1;

                var segment = MixedSourceConfiguration.Current.DefaultActiveSegmentInfo;
                Assert.Equal(second.Properties.Id.Id, segment.SegmentId);
                Assert.Equal("fr-FR", segment.SourceLanguage.IsoAbbreviation);
                // The configuration hands back the same info object when it is looked up by the
                // segment's file id.
                Assert.Same(segment, MixedSourceConfiguration.Current.GetSegmentInfo(segment.FileId));
                // The shared view model, which the application initializer starts, is the view part's.
                Assert.Same(segment, MixedSourceViewModel.Instance.ActiveSegment);
            });
        }
    }
}
