/*
 * Content-less token marking a comment end.
 */
namespace Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor.Tokens
{
	public class CommentEndToken : AbstractToken
	{
		public override object Clone()
		{
			// Takes no text, since none is ever stored.
			return new CommentEndToken();
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as CommentEndToken);
		}

		public bool Equals(CommentEndToken other)
		{
			if (other == null)
			{
				return false;
			}
			// True when both Contents are null or empty; this class never sets Content, so any two
			// instances compare equal.
			if (string.IsNullOrEmpty(Content) && string.IsNullOrEmpty(other.Content))
			{
				return true;
			}
			return false;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
