/*
 * Token for a placeholder tag; two tokens are equal when their Content strings match exactly,
 * ordinal and case-sensitive.
 */
namespace Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor.Tokens
{
	public class PlaceholderTagToken : AbstractToken
	{
		public PlaceholderTagToken(string content) : base(content)
		{
		}
		/// <summary>
		/// Copies only Content.
		/// </summary>
		public override object Clone()
		{
			return new PlaceholderTagToken(Content);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as PlaceholderTagToken);
		}

		public bool Equals(PlaceholderTagToken other)
		{
			if (other == null)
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
			// Uses the Content hash, matching the Content-based Equals.
			return base.GetHashCode();
		}

	}
}
