/*
 * Sends each o:signatureline entity to SignatureLineConsumer. The name check is exact and
 * case-sensitive, and unlike the dispatch routes, this route marks nothing as handled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class SignatureLineRoute : IRoute<Entity>
	{
		private readonly SignatureLineConsumer _signatureLineConsumer;

		public SignatureLineRoute(SignatureLineConsumer signatureLineConsumer)
		{
			_signatureLineConsumer = signatureLineConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "o:signatureline";
		}

		public void Handle(Entity entity)
		{
			_signatureLineConsumer.Consume(entity);
		}
	}
}
