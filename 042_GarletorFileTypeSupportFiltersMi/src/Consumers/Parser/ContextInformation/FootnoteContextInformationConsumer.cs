using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContextInformation
{
	/// <summary>
	/// Marks footnote content with the "garletor:footnote" context and resets heading structure, so
	/// body headings do not apply inside notes.
	/// </summary>
	internal class FootnoteContextInformationConsumer : IContextInformationConsumer
    {
        readonly ContextInformationService _contextInformationService;

		public FootnoteContextInformationConsumer(ContextInformationService contextInformationService)
		{
            _contextInformationService = contextInformationService;
		}

		public virtual void Consume(Entity entity)
        {
            _contextInformationService.ProcessContextAndStructureInformationForTagPairAndResetHeadingStructure(entity.EntityType, "garletor:footnote");
        }
	}
}
