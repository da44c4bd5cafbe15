using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContextInformation
{
	/// <summary>
	/// Marks endnote content with the "garletor:endnote" context and resets heading structure, so
	/// body headings do not apply inside notes.
	/// </summary>
	internal class EndnoteContextInformationConsumer : IContextInformationConsumer
    {
        readonly ContextInformationService _contextInformationService;

		public EndnoteContextInformationConsumer(ContextInformationService contextInformationService)
		{
            _contextInformationService = contextInformationService;
		}

		public virtual void Consume(Entity entity)
        {
            _contextInformationService.ProcessContextAndStructureInformationForTagPairAndResetHeadingStructure(entity.EntityType, "garletor:endnote");
        }
	}
}
