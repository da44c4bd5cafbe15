/*
 * Token for a closing tag, compared and hashed by its Content string, so two tokens with the same
 * text are equal and share a hash.
 */
namespace Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor.Tokens
{
	public class CloseTagToken : AbstractToken
	{
		public CloseTagToken(string content)
			: base(content)
		{
		}

		/// <summary>
		/// The copy holds the same Content string.
		/// </summary>
		public override object Clone()
		{
			return new CloseTagToken(Content);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as CloseTagToken);
		}

		public bool Equals(CloseTagToken other)
		{
			if(other == null)
			{
				return false;
			}
			if (Content.Equals(other.Content))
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
