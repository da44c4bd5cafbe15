/*
 * Passes each o:signatureline entity, of any entity type including end tags, to the signature line
 * consumer and ignores all others.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class SignatureLineRoute
    {
        private readonly SignatureLineConsumer _signatureLineConsumer;

        public SignatureLineRoute(SignatureLineConsumer signatureLineConsumer)
        {
            _signatureLineConsumer = signatureLineConsumer;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "o:signatureline")
            {
                return;
            }

            _signatureLineConsumer.Consume(entity);
        }
    }
}
