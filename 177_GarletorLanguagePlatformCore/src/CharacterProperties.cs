using System.Collections.Generic;

namespace Garletor.LanguagePlatform.Core
{
	/// <summary>
	/// Properties of characters that the language platform's processing shares.
	/// </summary>
	public static class CharacterProperties
	{
		/// <summary>
		/// The space characters (Unicode's space separators), in code point order: those that may stand between a
		/// number and its unit of measurement.
		/// </summary>
		public static IReadOnlyList<char> Blanks { get; } = new[]
		{
			' ', '\u00a0', '\u1680', '\u2000', '\u2001', '\u2002', '\u2003', '\u2004', '\u2005', '\u2006', '\u2007',
			'\u2008', '\u2009', '\u200a', '\u202f', '\u205f', '\u3000'
		};
	}
}
