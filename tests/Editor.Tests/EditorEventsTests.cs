using System;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Events;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// What the editor (319) hears from the program's other parts, in the program as its bootstrapper builds it: a
    /// memory the TM automation wizard (318) upgraded makes the editor set up the memories of the documents that search
    /// it again and tell its translation actions; a document an add-on activates becomes the editor view's active one.
    /// </summary>
    public class EditorEventsTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void AnUpgradedMemoryIsSetUpAgainAndAnActivatedDocumentGetsTheFocus()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\"}", ("Drücken Sie die grüne Taste.", "Press the green button."));
            _program.Run(null, (container, window) =>
            {
                // The editor view shows its TM window, as the program does.
                var editorView = (AbstractDockingView)window.Views["EditorView"];
                window.ActiveView = editorView;
                var memoryWindow = editorView.ViewParts["EditorView.TranslationMemoryViewPart"];
                editorView.ShowViewPart(memoryWindow);
                var document = _program.Open(container, file);
                var events = container.GetInstance<IEventAggregator>();
                IEditorTranslationProvider changed = null;
                events.GetEvent<EditorTranslationProviderStatusChangedEvent>().Subscribe(e => changed = e.EditorTranslationProvider);
                var memory = document.EditorTranslationProvider.TranslationSearchCascade.CascadeEntries.Single().ProjectCascadeEntryData.TranslationProviderItem.Uri;

                events.Publish(new EditorUpgradeTranslationMemoryEvent(memory));
                Assert.Same(document.EditorTranslationProvider, changed);

                editorView.ActiveViewPart = memoryWindow;
                Assert.Same(memoryWindow, editorView.ActiveViewPart);
                container.GetInstance<MideLix.API.Editor.IDocumentsRegistry>().ActivateDocument(document.Descriptor.Id);
                Assert.Same(document, Assert.IsAssignableFrom<IDocumentViewPart>(editorView.ActiveViewPart.ViewPart).Document);
            });
        }
    }
}
