/*
 * Mutable text token whose Content can grow by appending and be cleared; it is compared and hashed
 * by that text.
 */
namespace Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor.Tokens
{
	public class TextToken : AbstractToken
	{
		public TextToken(string content)
			: base(content)
		{
		}

		public override object Clone()
		{
			return new TextToken(Content);
		}

		public void Append(string v)
		{
			// C# concatenation treats null as empty, so after Reset, Append("ab") gives "ab".
			Content += v;
		}

		public void Reset()
		{
			Content = null;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as TextToken);
		}

		public bool Equals(TextToken other)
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
