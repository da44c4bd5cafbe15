/*
 * Replaces each opening w:noBreakHyphen or w:softHyphen with a placeholder whose tag content is a
 * fixed char element naming the hyphen kind. Both kinds show a plain "-"; they differ in text
 * equivalent and word-stop flag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    /// <summary>
    /// A non-breaking hyphen (w:noBreakHyphen) or an optional hyphen (w:softHyphen) becomes a
    /// placeholder the writer turns back into its element.
    /// </summary>
    internal class HyphenRoute : IRoute<Entity>
    {
        /// <summary>
        /// These fixed tag contents stand in for the source markup, so no attribute of the hyphen
        /// element is carried into the placeholder.
        /// </summary>
        private const string NonBreakingHyphenTagContent = "<char name=\"nonbreakhyphen\"/>";
        private const string SoftHyphenTagContent = "<char name=\"softbreakhyphen\"/>";

        private readonly DocxParserContext _docxParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public HyphenRoute(DocxParserContext docxParserContext, GarletorFrameworkService garletorFrameworkService)
        {
            _docxParserContext = docxParserContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public bool CanHandle(Entity entity)
        {
            return (entity.Name == "w:noBreakHyphen" || entity.Name == "w:softHyphen") && !entity.IsEndTag();
        }

        public void Handle(Entity entity)
        {
            _docxParserContext.SetEntityHandled();

            // Any name other than w:noBreakHyphen here is w:softHyphen, as CanHandle admits only
            // these two.
            var isNonBreaking = entity.Name == "w:noBreakHyphen";
            var placeholder = _garletorFrameworkService.CreatePlaceholder(isNonBreaking ? NonBreakingHyphenTagContent : SoftHyphenTagContent);
            placeholder.Properties.DisplayText = "-";
            // U+2011 is the non-breaking hyphen and U+00AD the soft hyphen, so text taken from the
            // placeholder keeps the kind of hyphen.
            placeholder.Properties.TextEquivalent = isNonBreaking ? "\u2011" : "\u00AD";
            // Only the non-breaking hyphen is a word stop; a soft hyphen sits inside a word.
            placeholder.Properties.IsWordStop = isNonBreaking;
            _docxParserContext.AddElementInCurrentContainer(placeholder);
        }
    }
}
