using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Common.FindAndReplace
{
	/// <summary>
	/// What the find and replace dialog asks to find: the text, where to look and how to match it.
	/// </summary>
	public class FindEventArgs : EventArgs, IFindArgs
	{
		public FindEventArgs(FindScope scope, FindTarget target, string criterion)
		{
			Scope = scope;
			Target = target;
			Criterion = criterion;
			Type = FindType.PlainText;
		}

		/// <summary>
		/// A copy of <paramref name="other"/> that searches in the given direction.
		/// </summary>
		public FindEventArgs(IFindArgs other, bool searchUp)
			: this(other.Scope, other.Target, other.Criterion)
		{
			CaseSensitive = other.CaseSensitive;
			MatchWholeWord = other.MatchWholeWord;
			Type = other.Type;
			SearchUp = searchUp;
		}

		public FindScope Scope { get; set; }

		public FindTarget Target { get; set; }

		public string Criterion { get; set; }

		public bool SearchUp { get; set; }

		public FindType Type { get; set; }

		public bool CaseSensitive { get; set; }

		public bool MatchWholeWord { get; set; }
	}
}
