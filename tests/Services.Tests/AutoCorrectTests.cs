/*
 * Checks the auto-correct provider for one language and the parser for the separator-based
 * settings string. Provider builds the provider from its factory with a null logger and loads an
 * XML state. That state turns on two-initial-caps and sentence-caps correction and replacement as
 * you type, and holds a single replacement entry. The tests call AutoCorrect with a text and a
 * caret position, then round-trip the saved state or break it.
 */
using System.Globalization;
using Microsoft.Extensions.Logging.Abstractions;
using Garletor.TranslationStudio.AutoCorrect;
using Garletor.TranslationStudio.AutoCorrect.Api;
using Garletor.TranslationStudio.AutoCorrect.SettingsManagement;
using Xunit;

namespace Garletor.Services.Tests
{
    public class AutoCorrectTests
    {
        private const string State =
            "<ProviderConfiguration><TargetLanguageCode>1033</TargetLanguageCode><TargetLanguageName>en-US</TargetLanguageName>" +
            "<AutoCorrectSettings><CorrectTwoInitialCaps>true</CorrectTwoInitialCaps><CorrectSentenceCaps>true</CorrectSentenceCaps>" +
            "<ReplaceTextAsYouType>true</ReplaceTextAsYouType><AutoCorrectEntries><Entry src=\"teh\" trg=\"the\" /></AutoCorrectEntries>" +
            "</AutoCorrectSettings><AutoFormatSettings /></ProviderConfiguration>";

        private static ILanguageAutoCorrectProvider Provider()
        {
            var provider = new AutoCorrectProviderFactory(NullLoggerFactory.Instance).Provider;
            var languageProvider = provider.GetLanguageAutoCorrectProvider(new CultureInfo("en-US"));
            languageProvider.LoadState(State);
            return languageProvider;
        }

        [Fact]
        public void ReplacesEntriesAndCorrectsCapitals()
        {
            var provider = Provider();
            Assert.Equal("the", provider.AutoCorrect("I saw teh ", 10).Text);
            Assert.Equal("Two", provider.AutoCorrect("TWo ", 4).Text);
            Assert.Null(provider.AutoCorrect("nothing to do here ", 19));
        }

        [Fact]
        public void ASegmentWithAWordLongerThan1024CharactersIsStillCorrected()
        {
            // The text is 4 + 1100 + 5 = 1109 characters long, with the caret at the end after
            // "teh ".
            var text = "see " + new string('x', 1100) + " teh ";
            Assert.Equal("the", Provider().AutoCorrect(text, text.Length).Text);
        }

        [Fact]
        public void SettingsWithAnUnknownOrUnseparatedEntryStillLoad()
        {
            var settings = AutoCorrectSettingsParser.GetAutoCorrectSettingsFromString(
                "NoSuchSetting\u0002True\u0001Broken\u0001CorrectCapsLock\u0002True");
            Assert.True(settings.CorrectCapsLock);
        }

        [Fact]
        public void AKeyRepeatedInADictionarySectionKeepsOneEntry()
        {
            // Inside the dictionary value, pairs are split by CRLF and key from value by a tab.
            // "teh" appears twice; the load must not fail, and the setting after the section must
            // still be read.
            var settings = AutoCorrectSettingsParser.GetAutoCorrectSettingsFromString(
                "AutoCorrectEntries\u0002teh\tthe\r\nadn\tand\r\nteh\tthe\u0001CorrectCapsLock\u0002True");
            Assert.Equal("the", settings.AutoCorrectEntries["teh"]);
            Assert.Equal("and", settings.AutoCorrectEntries["adn"]);
            Assert.True(settings.CorrectCapsLock);
        }

        [Fact]
        public void StateRoundTripsAndBadStateFallsBack()
        {
            var provider = Provider();
            Assert.Contains("src=\"teh\"", provider.SerializeState());

            // A state that is not XML must not throw. The provider keeps language code 1033 and
            // drops the replacement entry from what it serializes.
            provider.LoadState("not xml");
            Assert.Equal(1033, provider.Configuration.TargetLanguageCode);
            Assert.DoesNotContain("src=\"teh\"", provider.SerializeState());
        }
    }
}
