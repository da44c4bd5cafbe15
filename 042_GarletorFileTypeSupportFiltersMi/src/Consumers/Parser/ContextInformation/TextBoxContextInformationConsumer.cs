/*
 * Sends the entity type of each text box entity to the generic tag-pair method with the
 * "garletor:textbox" context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContextInformation
{
	/// <summary>
	/// Text boxes get the "garletor:textbox" context, and the heading structure is kept.
	/// </summary>
	internal class TextBoxContextInformationConsumer : IContextInformationConsumer
    {
        readonly ContextInformationService _contextInformationService;

		public TextBoxContextInformationConsumer(ContextInformationService contextInformationService)
		{
            _contextInformationService = contextInformationService;
		}

		public virtual void Consume(Entity entity)
        {
            // Text boxes share the non-resetting tag-pair path with groups and table rows.
            // Switching to the resetting method would change which headings apply to text-box
            // content.
            _contextInformationService.ProcessContextInformationForTagPair(entity.EntityType, "garletor:textbox");
        }
	}
}
