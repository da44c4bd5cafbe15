/*
 * Token for locked content whose equality and hash ignore an opening "<" and a closing "/>" around
 * the text.
 */
namespace Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor.Tokens
{
	public class LockedContentToken : AbstractToken
	{
		public LockedContentToken(string content) : base(content)
		{
		}

		public override object Clone()
		{
			return new LockedContentToken(Content);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as LockedContentToken);
		}

		public bool Equals(LockedContentToken other)
		{
			if(other == null)
			{
				return false;
			}
			if(TrimLockedContent(Content).Equals(TrimLockedContent(other.Content)))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Strips at most one leading "&lt;" and one trailing "/&gt;": "&lt;lock/&gt;" becomes
		/// "lock", so it equals a token holding "lock".
		/// </summary>
		private string TrimLockedContent(string text)
		{
			if(text.StartsWith("<"))
			{
				text = text.Substring(1);
			}
			if(text.EndsWith("/>"))
			{
				text = text.Substring(0, text.Length - 2);
			}
			return text;
		}

		public override int GetHashCode()
		{
			// Hashes the trimmed text, so any two values that Equals treats as the same also hash
			// alike.
			return Content == null ? 0 : TrimLockedContent(Content).GetHashCode();
		}
	}
}
