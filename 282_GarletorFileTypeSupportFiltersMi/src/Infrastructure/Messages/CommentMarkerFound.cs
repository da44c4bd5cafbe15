/*
 * Message wrapping one ICommentMarker, set in the constructor and read-only from outside.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages
{
	internal class CommentMarkerFound : IMessage
	{
		public CommentMarkerFound(ICommentMarker commentMarker)
		{
			CommentMarker = commentMarker;
		}

		public ICommentMarker CommentMarker { get; private set; }
	}
}
