/*
 * Message wrapping one IParagraphUnit, set in the constructor and read-only from outside the
 * class.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages
{
	internal class FileParagraphUnitFound : IMessage
	{
		public IParagraphUnit ParagraphUnit { get; private set; }

		public FileParagraphUnitFound(IParagraphUnit paragraphUnit)
		{
			ParagraphUnit = paragraphUnit;
		}
	}
}
