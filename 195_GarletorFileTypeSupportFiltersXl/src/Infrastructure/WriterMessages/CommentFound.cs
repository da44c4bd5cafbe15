/*
 * Message published when a comment marker is met during writing, carrying that marker to
 * subscribers.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages
{
	internal class CommentFound : IMessage
	{
		public CommentFound(ICommentMarker comment)
		{
			Comment = comment;
		}

		public ICommentMarker Comment { get; private set; }
	}
}
