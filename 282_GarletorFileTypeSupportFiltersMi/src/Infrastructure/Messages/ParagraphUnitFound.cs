/*
 * Message wrapping one IParagraphUnit, set at construction, with lookups into the metadata of its
 * default context.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages
{
	internal class ParagraphUnitFound : IMessage
	{
		public IParagraphUnit ParagraphUnit { get; private set; }

		public ParagraphUnitFound(IParagraphUnit paragraphUnit)
		{
			ParagraphUnit = paragraphUnit;
		}
		
		/// <summary>
		/// Each call fetches the default context again through the DefaultContext extension, then
		/// checks or reads the key.
		/// </summary>
		internal bool ContainsMetadata(string metadataKey)
		{
			var paragraphContext = ParagraphUnit.DefaultContext();

			return paragraphContext.MetaDataContainsKey(metadataKey);
		}

		internal string GetMetadata(string metadataKey)
		{
			var paragraphContext = ParagraphUnit.DefaultContext();

			return paragraphContext.GetMetaData(metadataKey);
		}
	}
}
