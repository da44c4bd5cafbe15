/*
 * Turns one MIF string into markup in the current container. The value is unescaped first, and a
 * null result adds nothing. When the paragraph formatting context holds a symbol font, each
 * character becomes its own symbol placeholder. Otherwise the text goes in as runs: plain text, or
 * an nts placeholder when the last applied inline font tag is listed as non-translatable. Unless
 * settings ask to show special characters as text, any character MifChar can convert is split out
 * of the runs and published as a separate message in its original position.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.MifPara;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine
{
    internal class ProcessMifStringRoute : FilterRoute<MifString>
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FilterProcessingContext _processingContext;
        private readonly ParaFormattingContext _paraFormattingContext;
        private readonly FrameMakerSettingsContext _frameMakerSettingsContext;
        private readonly IDispatcher _dispatcher;

        public ProcessMifStringRoute(GarletorFrameworkService garletorFrameworkService, FilterProcessingContext mifParserContext, ParaFormattingContext paraFormattingContext, FrameMakerSettingsContext frameMakerSettingsContext, IDispatcher dispatcher)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _processingContext = mifParserContext;
            _paraFormattingContext = paraFormattingContext;
            _frameMakerSettingsContext = frameMakerSettingsContext;
            _dispatcher = dispatcher;
        }

        protected override bool CanHandle(MifString message)
        {
            return true;
        }

        protected override void Handle(MifString message)
        {
            var rawString = message.Value.UnescapeFromMif();
            if (rawString == null)
                return;

            // The symbol-or-text choice is made once for the whole string from SymbolFontName.
            if (_paraFormattingContext.SymbolFontName == null)
                AddTextWithSpecialCharacterPlaceholders(rawString);
            else
                AddSymbolPlaceholders(rawString);
        }

        private void AddTextWithSpecialCharacterPlaceholders(string text)
        {
            // With this setting on, the string is added as one run and no character is converted.
            if (_frameMakerSettingsContext.CommonSettings.DisplaySpecialCharactersAsText)
            {
                AddText(text);
            }
            else
            {
                // Marks the start of the run not yet added. For a four-character string whose
                // character at index 2 converts: at index 2 the run (0, 2) is added, the MifChar
                // is published and the marker becomes 3. After the loop, the one-character tail
                // from 3 is added.
                var lastUnconvertedCharacterIndex = 0;
                for (var currentIndex = 0; currentIndex < text.Length; currentIndex++)
                {
                    if (MifChar.TryConvertCharacter(text[currentIndex], out var mifChar))
                    {
                        // Skips empty runs, such as when the first character converts or two
                        // convertible characters are adjacent.
                        if (lastUnconvertedCharacterIndex < currentIndex)
                        {
                            AddText(text.Substring(lastUnconvertedCharacterIndex, currentIndex - lastUnconvertedCharacterIndex));
                        }

                        _dispatcher.Publish(mifChar);

                        lastUnconvertedCharacterIndex = currentIndex + 1;
                    }
                }

                // Adds the tail after the last converted character, or nothing if the string ended
                // with one.
                if (lastUnconvertedCharacterIndex < text.Length)
                {
                    AddText(text.Substring(lastUnconvertedCharacterIndex));
                }
            }
        }

        private void AddText(string text)
        {
            // Only the last applied inline font decides NTS handling; with no such font the run is
            // always plain text.
            var mifFont = _paraFormattingContext.LastAppliedInlineFormatting;

            IAbstractMarkupData createdAbstractMarkupData;
            if (mifFont != null && _frameMakerSettingsContext.NonTranslatableStylesSettings.NonTranslatableStyles.Contains(mifFont.FTag))
                createdAbstractMarkupData = CreateNtsPlaceholder(text);
            else
                createdAbstractMarkupData = _garletorFrameworkService.CreateText(text);

            _processingContext.CurrentMarkupContainer.Add(createdAbstractMarkupData);
        }

        private IAbstractMarkupData CreateNtsPlaceholder(string text)
        {
            // The content attribute and display text use the TrimString form, while TextEquivalent
            // below keeps the text as given.
            var trimmedText = text.TrimString();
            var tagString = string.Format(CultureInfo.InvariantCulture, "<nts content=\"{0}\"/>", trimmedText);
            var tag = _garletorFrameworkService.CreatePlaceholder(tagString);
            tag.Properties.DisplayText = trimmedText;
            // IncludeWithText keeps the placeholder together with the surrounding text when
            // segmenting.
            tag.Properties.SegmentationHint = SegmentationHint.IncludeWithText;
            tag.Properties.TextEquivalent = text;

            return tag;
        }

        private void AddSymbolPlaceholders(string text)
        {
            // One placeholder per character, each carrying that character as its text equivalent
            // and the current symbol font name as metadata.
            var textInCharArray = text.ToCharArray();

            for (var charArrayInstance = 0; charArrayInstance < textInCharArray.Length; charArrayInstance++)
            {
                var characterToAdd = textInCharArray[charArrayInstance];
                var tagString = string.Format(CultureInfo.InvariantCulture, "<symbol value=\"{0}\"/>", characterToAdd);
                var tag = _garletorFrameworkService.CreatePlaceholder(tagString);
                tag.Properties.DisplayText = "symbol";
                tag.Properties.SegmentationHint = SegmentationHint.MayExclude;
                tag.Properties.TextEquivalent = characterToAdd.ToString();
                tag.Properties.SetMetaData(FilterConstants.SymbolFontMetaKey, _paraFormattingContext.SymbolFontName);

                _processingContext.CurrentMarkupContainer.Add(tag);
            }
        }
    }
}
