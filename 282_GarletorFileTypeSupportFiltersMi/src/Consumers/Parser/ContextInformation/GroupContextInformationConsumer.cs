using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ContextInformation
{
    internal class GroupContextInformationConsumer : IContextInformationConsumer
    {
        private readonly ContextInformationService _contextInformationService;

        public GroupContextInformationConsumer(ContextInformationService contextInformationService)
        {
            _contextInformationService = contextInformationService;
        }

        /// <summary>
        /// Every group entity is recorded as a tag pair under the fixed "garletor:group" context
        /// type. The start or end is taken from the entity type.
        /// </summary>
        public virtual void Consume(Entity entity)
        {
            _contextInformationService.ProcessContextInformationForTagPair(entity.EntityType, "garletor:group");
        }
    }
}
