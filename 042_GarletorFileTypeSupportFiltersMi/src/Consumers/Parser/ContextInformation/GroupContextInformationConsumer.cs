/*
 * Forwards the entity type of each group tag to the service's generic tag-pair method, always with
 * the fixed "garletor:group" context string.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContextInformation
{
	/// <summary>
	/// Marks grouped content with "garletor:group" and leaves the heading structure as it is.
	/// </summary>
	internal class GroupContextInformationConsumer : IContextInformationConsumer
    {
        readonly ContextInformationService _contextInformationService;

		public GroupContextInformationConsumer(ContextInformationService contextInformationService)
		{
            _contextInformationService = contextInformationService;
		}

		public virtual void Consume(Entity entity)
        {
            // Only the entity type and the fixed string reach the service. Groups share this
            // non-resetting method with table rows and text boxes, while comments, notes, headers,
            // footers and cells use the resetting one.
            _contextInformationService.ProcessContextInformationForTagPair(entity.EntityType, "garletor:group");
        }
	}
}
