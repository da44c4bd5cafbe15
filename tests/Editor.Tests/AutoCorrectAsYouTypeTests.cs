using System;
using System.Globalization;
using System.Linq;
using Garletor.TranslationStudio.AutoCorrect.Api;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// Auto-correct as the user types (319 over 210's provider) in the program as its bootstrapper builds it: a word of
    /// the user's auto-correct list typed in the target of the open document, then a space, is replaced by its entry.
    /// </summary>
    public class AutoCorrectAsYouTypeTests : IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void AWordOfTheListTypedInTheTargetIsCorrected()
        {
            var file = _program.PreparedFile("{\"a\": \"Drücken Sie die rote Taste.\"}");
            _program.Run(null, (container, window) =>
            {
                var list = container.GetInstance<IAutoCorrectProviderFactory>().Provider.GetLanguageAutoCorrectProvider(new CultureInfo("en-US"));
                list.LoadState("<ProviderConfiguration><TargetLanguageCode>1033</TargetLanguageCode><TargetLanguageName>en-US</TargetLanguageName>" +
                    "<AutoCorrectSettings><ReplaceTextAsYouType>true</ReplaceTextAsYouType><AutoCorrectEntries><Entry src=\"teh\" trg=\"the\" />" +
                    "</AutoCorrectEntries></AutoCorrectSettings><AutoFormatSettings /></ProviderConfiguration>");
                list.SaveConfiguration();
                var document = _program.Open(container, file);
                var segment = document.TargetSegments.First();
                document.EditingView.ActivateSegment(segment, true, false);

                SideBySideEditorTests.Type(document.EditingView.TargetEditControl.Control, "Press teh red");

                Assert.Equal("Press the red", string.Concat(segment.Segment.Select(item => item.ToString())));
            });
        }
    }
}
