/*
 * Holds one suggested phrase together with the translation it came from. Equality and hashing use
 * only the phrase text, compared case-sensitively.
 */
using System.Linq;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest
{
	public class SubSegment
	{
		public TranslationResult Translation { get; set; }
		public string Text { get; set; }

		/// <summary>
		/// Counts the non-empty pieces between separators; "Hello, world!" splits into "Hello", "",
		/// "world", "" and counts 2.
		/// </summary>
		public int TokenCount =>
			Text.Split
				(new[]
				{
					' ',
					',',
					'.',
					'!',
					'?',
					'\t',
					'\r',
					'\n'
				}).Count(t => !string.IsNullOrEmpty(t));

		public override int GetHashCode()
		{
			return Text.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			var s = obj as SubSegment;
			if (s == null)
			{
				return false;
			}
			return s.Text.Equals(Text);
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
