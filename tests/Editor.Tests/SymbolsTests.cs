using System;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.TranslationStudio.Editor;
using Garletor.TranslationStudio.Editor.Symbols;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The editor's symbols (319) in the program as its bootstrapper builds it: a character map shortcut button inserts
    /// its character into the active target segment.
    /// </summary>
    public class SymbolsTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void AShortcutButtonInsertsItsCharacterIntoTheActiveSegment()
        {
            var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var document = _program.Open(container, file);
                var second = document.TargetSegments.ElementAt(1);
                document.EditingView.ActivateSegment(second, true, false);
                // The repository is internal to the editor: the program's container hands it out by its interface.
                var repository = container.GetInstance(typeof(EditorModule).Assembly.GetType("Garletor.TranslationStudio.Editor.Symbols.ICharMapRepository", true));
                var buttons = (ObservableCollection<CharMapShortcutButtonConfig>)repository.GetType().GetProperty("ButtonConfigs").GetValue(repository);
                buttons.Insert(0, new CharMapShortcutButtonConfig { Character = "€" });

                window.ActionService.GetAction("InsertCharacterShortcutAction1").Execute();
                Assert.Equal("€", string.Concat(second.Segment.Select(item => item.ToString())));
            });
        }
    }
}
