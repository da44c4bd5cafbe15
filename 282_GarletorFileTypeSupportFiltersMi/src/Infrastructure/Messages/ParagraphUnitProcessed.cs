/*
 * Message wrapping one processed IParagraphUnit. GetMetadata reads a key from the unit's default
 * context, fetched again on each call.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages
{
	internal class ParagraphUnitProcessed : IMessage
	{
		public ParagraphUnitProcessed(IParagraphUnit paragraphUnit)
		{
			ParagraphUnit = paragraphUnit;
		}

		public IParagraphUnit ParagraphUnit { get; private set; }
		
		internal string GetMetadata(string metadataKey)
		{
			var paragraphContext = ParagraphUnit.DefaultContext();

			return paragraphContext.GetMetaData(metadataKey);
		}
	}
}
