/*
 * Reads a self-closing signature-line element and attaches its attributes to the illustration
 * currently being parsed. That illustration is taken from the shared IllustrationParserContext, so
 * an earlier step must already have started it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
	internal class SignatureLineConsumer
	{
		private readonly IllustrationParserContext _illustrationParserContext;

		public SignatureLineConsumer(IllustrationParserContext illustrationParserContext)
		{
			_illustrationParserContext = illustrationParserContext;
		}

		public virtual void Consume(Entity entity)
		{
			// Start and end tags are skipped, so only the self-closing form supplies signature
			// data.
			if (entity.EntityType != EntityType.EmptyTag)
			{
				return;
			}
			var currentIllustration = _illustrationParserContext.CurrentIllustration;
			// Any signature data already on the illustration is replaced. ShapeId copies the
			// illustration's own Id, which ties the property back to its shape.
			currentIllustration.SignatureLineData = new SignatureLineProperty
			{
				ShapeId = currentIllustration.Id,
				Id = entity.GetAttributeValue("id"),
				Name = entity.GetAttributeValue("o:suggestedsigner"),
				Title = entity.GetAttributeValue("o:suggestedsigner2"),
				Email = entity.GetAttributeValue("o:suggestedsigneremail")
			};
		}
	}
}
