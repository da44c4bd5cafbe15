/*
 * Message carrying a single comment; the bus delivers it only to consumers registered for
 * CommentMessage itself.
 */
#region Using Directives

using Garletor.FileTypeSupport.Framework.NativeApi;

#endregion

namespace Garletor.FileTypeSupport.Filters.Xliff2.Messaging
{
	internal class CommentMessage : IMessage
	{
		private readonly IComment _comment;

		public CommentMessage(IComment comment)
		{
			_comment = comment;
		}

		public IComment Comment => _comment;
	}
}
