/*
 * Reports whether a Codepage's encoding has one of six fixed Unicode code page numbers; a null
 * Codepage throws.
 */
using System;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.Subtitles
{
	public static class UnicodeHelper
	{
		public static bool IsUnicode(Codepage codepage)
		{
			if (codepage == null)
			{
				throw new ArgumentNullException("codepage");
			}
			// A null Encoding leaves the code page empty, so the result is false.
			int? codePage = codepage.Encoding?.CodePage;
			if (codePage.HasValue)
			{
				int value = codePage.GetValueOrDefault();
				// These are the UTF-16 and UTF-32 identifiers in both byte orders, then UTF-7 and
				// UTF-8.
				if (value == 1200 || value == 1201 || value == 12000 || value == 12001 || value == 65000 || value == 65001)
				{
					return true;
				}
			}
			return false;
		}
	}
}
