/*
 * Marker message with no data; only its type carries meaning.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages
{
	internal class ParagraphSkipped : IMessage
	{
	}
}
