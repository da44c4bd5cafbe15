/*
 * Hands each found paragraph unit to the paragraph-properties consumer, except paragraphs whose
 * default context carries the "ContentControlParagraph" metadata key; this route declines those so
 * another route can take them.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class ParagraphPropertiesContentRoute : IRoute<ParagraphUnitFound>
    {
        private readonly ParagraphPropertiesConsumer _paragraphPropertiesConsumer;

        public ParagraphPropertiesContentRoute(ParagraphPropertiesConsumer paragraphPropertiesConsumer)
        {
            _paragraphPropertiesConsumer = paragraphPropertiesConsumer;
        }

        /// <summary>
        /// Only the presence of the key is checked and its value is never read, so a key with any
        /// value, even an empty one, excludes the paragraph.
        /// </summary>
        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            var defaultContext = paragraphUnitFound.ParagraphUnit.DefaultContext();
            if (defaultContext.MetaDataContainsKey("ContentControlParagraph"))
            {
                return false;
            }

            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            _paragraphPropertiesConsumer.Consume(paragraphUnitFound.ParagraphUnit);
        }
    }
}
