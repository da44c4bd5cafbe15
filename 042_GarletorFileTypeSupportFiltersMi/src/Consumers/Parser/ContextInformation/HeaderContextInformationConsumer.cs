/*
 * Sends header tags to the context service under the "x-tm-header-footer" context, through the
 * path that also resets heading structure. Footers pass the same string, so header and footer
 * content get identical context and neither inherits headings from the body.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContextInformation
{
	internal class HeaderContextInformationConsumer : IContextInformationConsumer
    {
        readonly ContextInformationService _contextInformationService;

		public HeaderContextInformationConsumer(ContextInformationService contextInformationService)
		{
            _contextInformationService = contextInformationService;
		}

		public virtual void Consume(Entity entity)
        {
            _contextInformationService.ProcessContextAndStructureInformationForTagPairAndResetHeadingStructure(entity.EntityType, "x-tm-header-footer");
        }
	}
}
