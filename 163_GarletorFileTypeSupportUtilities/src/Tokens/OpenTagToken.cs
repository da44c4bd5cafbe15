/*
 * Token for an opening tag, compared and hashed by its Content string.
 */
namespace Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor.Tokens
{
	public class OpenTagToken : AbstractToken
	{
		public OpenTagToken(string content)
			: base(content)
		{
		}

		public override object Clone()
		{
			return new OpenTagToken(Content);
		}

		public override bool Equals(object obj)
		{
			// A different token type, such as a CloseTagToken with the same text, becomes null
			// here and is unequal.
			return Equals(obj as OpenTagToken);
		}

		public bool Equals(OpenTagToken other)
		{
			if(other == null)
			{
				return false;
			}
			if(Content.Equals(other.Content))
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
