/*
 * A memberless IMessage, so its type alone is all it conveys.
 */
#region Using Directives

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages
{
	class ParagraphSkipped : IMessage
	{
	}
}
