/*
 * Records one signature line property for each signature-line empty tag and stores it in the
 * signature-line parser context. It joins the tag's id and its suggested signer name, title and
 * email attributes with the Id of the last illustration parsed. That illustration is used as the
 * shape the line belongs to, so the enclosing shape must be parsed first.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser
{
    internal class SignatureLineConsumer
    {
        private readonly SignatureLineParserContext _signatureLineParserContext;
        private readonly IllustrationParserProcessingContext _illustrationParserContext;

        public SignatureLineConsumer(SignatureLineParserContext signatureLineParserContext, IllustrationParserProcessingContext illustrationParserContext)
        {
            _signatureLineParserContext = signatureLineParserContext;
            _illustrationParserContext = illustrationParserContext;
        }

        public virtual void Consume(Entity entity)
        {
            // Start and end tags are ignored; the signature data is read only from the
            // self-closing form of the element.
            if (entity.EntityType != EntityType.EmptyTag)
            {
                return;
            }

            // Relies on an illustration having been parsed before this tag; its Id is stored as
            // ShapeId.
            var illustrationProperty = _illustrationParserContext.LastIllustrationProperty;

            // Name, Title and Email map to suggestedsigner, suggestedsigner2 and
            // suggestedsigneremail in the o: namespace, while Id is read from the unprefixed id
            // attribute.
            var signatureLineProperty = new SignatureLineProperty()
            {
                ShapeId = illustrationProperty.Id,
                Id = entity.GetAttributeValue("id"),
                Name = entity.GetAttributeValue("o:suggestedsigner"),
                Title = entity.GetAttributeValue("o:suggestedsigner2"),
                Email = entity.GetAttributeValue("o:suggestedsigneremail"),
            };

            _signatureLineParserContext.AddSignatureLineProperty(signatureLineProperty);
        }
    }
}
