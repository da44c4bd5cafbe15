using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Keeps the text of a tag pair with a formatting that excludes it from translation (hidden
    /// text, a non-translatable style) out of translation, except the parts inside tag pairs that
    /// switch that formatting off again, which stay translatable.
    /// </summary>
    internal abstract class PlaceholderTextService
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FormattingService _formattingService;
        private readonly ContentFormattingTagNameService _contentFormattingTagNameService;

        protected PlaceholderTextService(DocxParserContext docxParserContext, GarletorFrameworkService garletorFrameworkService,
            FormattingService formattingService, ContentFormattingTagNameService contentFormattingTagNameService)
        {
            _docxParserContext = docxParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _formattingService = formattingService;
            _contentFormattingTagNameService = contentFormattingTagNameService;
        }

        /// <summary>
        /// The metadata key of the formatting (hidden, nts).
        /// </summary>
        protected abstract string FormattingType { get; }

        /// <summary>
        /// Whether the character style switches the formatting off.
        /// </summary>
        protected abstract bool StyleContainsNonTranslatableProperty(string styleId);

        /// <summary>
        /// Turns the text of the tag pair into placeholders.
        /// </summary>
        protected abstract void ConvertTagPair(ITagPair elementsContainer);

        public virtual void TreatText(ITagPair tagPair)
        {
            if (tagPair == null || tagPair.Count == 0)
            {
                return;
            }

            if (!ContainsTagPairSwitchingFormattingOff(tagPair))
            {
                ConvertTagPair(tagPair);
                return;
            }

            foreach (var innerTagPair in tagPair.OfType<ITagPair>().ToList())
            {
                if (!SwitchesFormattingOff(innerTagPair))
                {
                    TreatText(innerTagPair);
                }
            }
        }

        private bool ContainsTagPairSwitchingFormattingOff(IAbstractMarkupDataContainer container)
        {
            return container.OfType<ITagPair>().Any(tagPair => SwitchesFormattingOff(tagPair) || ContainsTagPairSwitchingFormattingOff(tagPair));
        }

        private bool SwitchesFormattingOff(ITagPair tagPair)
        {
            var value = tagPair.StartTagProperties.GetMetaData(FormattingType);
            if (value != null)
            {
                return value == bool.FalseString;
            }

            return StyleContainsNonTranslatableProperty(tagPair.StartTagProperties.GetMetaData("rStyle"));
        }
    }
}
