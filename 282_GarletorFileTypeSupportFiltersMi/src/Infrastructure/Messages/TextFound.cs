/*
 * Message wrapping one IText, set in the constructor.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages
{
	internal class TextFound : IMessage
	{
		public TextFound(IText text)
		{
			Text = text;
		}

		public IText Text { get; private set; }
	}
}
