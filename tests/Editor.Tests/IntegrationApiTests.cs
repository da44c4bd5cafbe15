using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The integration API (329) in the program as its bootstrapper builds it: a plug-in gets the editor's controller
    /// from the program, and through it the document opened in the editor, whose segment it translates and confirms.
    /// </summary>
    public class IntegrationApiTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void APlugInGetsTheDocumentOpenedInTheEditorAndTranslatesASegmentThroughIt()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                // As a plug-in gets it, through its application of the integration API.
                var editor = ApplicationHost<PlugInApplication>.Application.GetController<EditorController>();
                var opened = new List<IStudioDocument>();
                editor.Opened += (sender, e) => opened.Add(e.Document);

                // The file opens in the editor, as the files view opens it.
                var translatable = (TranslatableDocument)container.GetInstance<IEditorService>().OpenTranslatableFile(file);
                _program.WaitFor(() => translatable.LoadStatus == JobStatus.Completed && translatable.EditingView?.TargetEditControl != null);
                var document = editor.ActiveDocument;
                Assert.Same(document, Assert.Single(opened));
                Assert.Equal(file.Guid, document.Files.Single().Id);

                var second = document.SegmentPairs.Single(pair => TextOf(pair.Source) == "Drücken Sie die rote Taste.");
                var paragraphUnitId = document.GetParentParagraphUnit(second).Properties.ParagraphUnitId.Id;
                Assert.True(document.SetActiveSegmentPair(paragraphUnitId, second.Properties.Id.Id, true));
                Assert.Equal(second.Properties.Id, document.ActiveSegmentPair.Properties.Id);

                document.ProcessSegmentPair(document.ActiveSegmentPair, "Translate", (pair, cancel) =>
                {
                    pair.Target.Add(document.ItemFactory.CreateText(document.PropertiesFactory.CreateTextProperties("Press the red button.")));
                    pair.Properties.ConfirmationLevel = ConfirmationLevel.Translated;
                });

                // The editor's document holds the translation, confirmed, in one step that can be undone.
                var translated = document.GetSegmentPair(paragraphUnitId, second.Properties.Id.Id);
                Assert.Equal("Press the red button.", TextOf(translated.Target));
                Assert.Equal(ConfirmationLevel.Translated, translated.Properties.ConfirmationLevel);
                Assert.True(document.IsDirty);
                translatable.Undo();
                translated = document.GetSegmentPair(paragraphUnitId, second.Properties.Id.Id);
                Assert.Equal(string.Empty, TextOf(translated.Target));
                Assert.Equal(ConfirmationLevel.Unspecified, translated.Properties.ConfirmationLevel);

                Assert.True(translatable.Close());
            });
        }

        /// <summary>
        /// The editor controller hands a plug-in the editor's translation results window (329's, over 319's TM window):
        /// shown on request, the active segment's match from the project's memory, read and applied to the segment by its row.
        /// </summary>
        [Fact]
        public void APlugInReadsTheActiveSegmentsTranslationResultsAndAppliesOne()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\"}",
                ("Drücken Sie die grüne Taste.", "Press the green button."));
            _program.Run(null, (container, window) =>
            {
                var editor = ApplicationHost<PlugInApplication>.Application.GetController<EditorController>();
                var editorView = (Garletor.Desktop.Platform.AbstractDockingView)window.Views["EditorView"];
                window.ActiveView = editorView;
                var tmWindow = editorView.ViewParts["EditorView.TranslationMemoryViewPart"];
                editorView.ShowViewPart(tmWindow);
                var results = editor.TranslationResults;
                Assert.NotNull(results);
                // Hidden, the window comes back when a plug-in asks for it.
                editorView.HideViewPart(tmWindow);
                Assert.DoesNotContain(tmWindow, editorView.GetVisibleViewPartsHistory());
                results.ShowTranslationResultsWindow();
                Assert.Contains(tmWindow, editorView.GetVisibleViewPartsHistory());
                var finished = 0;
                results.TranslationFinished += (sender, e) => finished++;
                var document = _program.Open(container, file);
                var segment = document.TargetSegments.First();
                document.EditingView.ActivateSegment(segment, true, false);

                _program.WaitFor(() => results.HasTranslationResults);
                Assert.True(finished > 0);
                var match = Assert.Single(results.TryGetCurrentTranslationResults().LookupResults.Results);
                Assert.Equal("Press the green button.", match.MemoryTranslationUnit.TargetSegment.ToPlain());
                Assert.True(results.HasSearchResult(1));
                Assert.False(results.HasSearchResult(2));
                results.SelectSearchResult(1, true);
                Assert.Equal("Press the green button.", TextOf(segment.Segment));
            });
        }

        [Fact]
        public void AnyTMsRibbonGroupStandsInTheEditorsAdvancedTab()
        {
            // As in the other tests, preparing a project through the automation API gives the plug-in manager its
            // registry, from which the program's command bar registry takes the plug-ins' ribbon groups.
            _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                // The tab's id as the editor declares its Advanced tab (319's EditorAdvancedRibbonTab).
                var advancedTab = (PluginRibbonTabAttribute)Attribute.GetCustomAttribute(
                    typeof(TranslatableDocument).Assembly.GetType("Garletor.TranslationStudio.Editor.TranslationEditor.Ribbons.EditorAdvancedRibbonTab", true),
                    typeof(PluginRibbonTabAttribute));
                var group = container.GetInstance<IPluginCommandBarItemsProvider>().GetPluginDescriptors().OfType<IRibbonGroupDescriptor>()
                    .Single(descriptor => descriptor.Id == "Plugin.AnyTMEditorRibbonGroup");
                Assert.Equal(advancedTab.Id + "/Plugin.AnyTMEditorRibbonGroup", Assert.Single(group.RibbonGroupLocations).Path);
            });
        }

        /// <summary>
        /// The plug-ins' close actions (329's), bound by their ids when the window starts to the editor's (319's), run
        /// through the program's action service: one closes the active document, the other all of them.
        /// </summary>
        [Fact]
        public void ThePlugInsBoundCloseActionsCloseTheEditorsDocuments()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\"}");
            _program.Run(null, (container, window) =>
            {
                var editorService = container.GetInstance<IEditorService>();
                var closeDocument = (Garletor.Desktop.Platform.CommandBars.IAction)Garletor.Core.PluginFramework.Integration.ExtensionsRepository.Instance
                    .LastOrDefault(item => item.DefaultInstance is Garletor.TranslationStudioAutomation.IntegrationApi.Actions.CloseDocumentAction).Instance;
                var closeAll = (Garletor.Desktop.Platform.CommandBars.IAction)Garletor.Core.PluginFramework.Integration.ExtensionsRepository.Instance
                    .LastOrDefault(item => item.DefaultInstance is Garletor.TranslationStudioAutomation.IntegrationApi.Actions.CloseAllDocumentsAction).Instance;
                Assert.Same(window.ActionService.GetAction("CloseDocumentAction"), closeDocument);
                Assert.False(closeDocument.Enabled);

                var document = _program.Open(container, file);
                Assert.True(closeDocument.Enabled);
                window.ActionService.ExecuteAction(closeDocument);
                Assert.True(document.IsClosed);
                Assert.Null(editorService.ActiveDocument);
                Assert.False(closeAll.Enabled);

                document = _program.Open(container, file);
                window.ActionService.ExecuteAction(closeAll);
                Assert.True(document.IsClosed);
                Assert.Empty(editorService.Documents);
            });
        }

        /// <summary>
        /// The plug-ins' save source as and save target as actions (329's), bound by their ids to the editor's (319's):
        /// each writes the active document's file as its file type generates it, the target as translated, under the
        /// name chosen in the save dialog.
        /// </summary>
        [Fact]
        public void ThePlugInsBoundSaveAsActionsWriteTheSourceAndTargetFiles()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\"}", ("Drücken Sie die rote Taste.", "Press the red button."));
            var dialogs = new ChosenFileDialogs();
            _program.Run(modules => modules.Add(dialogs), (container, window) =>
            {
                var document = _program.Open(container, file);
                foreach (var (action, name, text) in new[] {
                    (typeof(Garletor.TranslationStudioAutomation.IntegrationApi.Actions.SaveDocumentTargetAsAction), "target.json", "Press the red button."),
                    (typeof(Garletor.TranslationStudioAutomation.IntegrationApi.Actions.SaveDocumentSourceAsAction), "source.json", "Drücken Sie die rote Taste.") })
                {
                    var bound = (Garletor.Desktop.Platform.CommandBars.IAction)Garletor.Core.PluginFramework.Integration.ExtensionsRepository.Instance
                        .LastOrDefault(item => action.IsInstanceOfType(item.DefaultInstance)).Instance;
                    dialogs.FileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + name);
                    window.ActionService.ExecuteAction(bound);
                    Assert.Equal("texts.json", dialogs.Proposed);
                    Assert.Contains(text, System.IO.File.ReadAllText(dialogs.FileName));
                    System.IO.File.Delete(dialogs.FileName);
                }
                Assert.False(document.IsDirty);
            });
        }

        /// <summary>A plug-in's application (the program's own, TelvoDex, waits: see 329's csproj).</summary>
        internal sealed class PlugInApplication : AbstractApplication
        {
        }

        /// <summary>Save dialogs in which the user chooses <see cref="FileName"/>, over those 318's module registers.</summary>
        private sealed class ChosenFileDialogs : Garletor.Platform.Interfaces.DI.IModule, Garletor.TranslationStudio.Common.UI.ISaveFileDialogFactory
        {
            public string FileName { get; set; }

            /// <summary>The name the last dialog proposed.</summary>
            public string Proposed { get; private set; }

            public void Initialize(Garletor.Platform.Interfaces.DI.IContainer container)
            {
                var options = ((SimpleInjector.Container)container.GetType().GetField("_container", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(container)).Options;
                options.AllowOverridingRegistrations = true;
                container.Register<Garletor.TranslationStudio.Common.UI.ISaveFileDialogFactory>(() => this, Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);
                options.AllowOverridingRegistrations = false;
            }

            public void MinimumAPIFunctionality(Garletor.Platform.Interfaces.DI.IContainer container)
            {
            }

            public void StartServices(Garletor.Platform.Interfaces.DI.IContainer container)
            {
            }

            public Garletor.TranslationStudio.Common.UI.ISaveFileDialog CreateDialog()
            {
                return new Dialog(this);
            }

            private sealed class Dialog : Garletor.TranslationStudio.Common.UI.ISaveFileDialog
            {
                private readonly ChosenFileDialogs _owner;

                public Dialog(ChosenFileDialogs owner)
                {
                    _owner = owner;
                }

                public bool AddExtension { get; set; }
                public bool CheckFileExists { get; set; }
                public string DefaultExt { get; set; }
                public string Filter { get; set; }
                public bool OverwritePrompt { get; set; }
                public bool SupportMultiDottedExtensions { get; set; }
                public string FileName { get; set; }
                public string Title { get; set; }
                public System.Windows.Forms.FileDialogCustomPlacesCollection CustomPlaces => null;
                public int FilterIndex { get; set; }

                public void AddCustomPlaces(System.Windows.Forms.FileDialogCustomPlace fileDialogCustomPlace)
                {
                }

                public System.Windows.Forms.DialogResult ShowDialog()
                {
                    _owner.Proposed = FileName;
                    FileName = _owner.FileName;
                    return System.Windows.Forms.DialogResult.OK;
                }

                public void Dispose()
                {
                }
            }
        }

        private static string TextOf(IEnumerable<IAbstractMarkupData> container)
        {
            return string.Concat(container.Select(item => item.ToString()));
        }
    }
}
