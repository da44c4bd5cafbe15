/*
 * Message that carries a text item met during writing, passed to the subscribers that output it.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages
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
