// Stand-in for Localization.Xliff.OM.Modules.FormatStyle.IFormatStyleAttributes (XLIFF 2.0 object model): the Format
// Style module's attributes fs:fs and fs:subFs.
using System.Collections.Generic;

namespace Localization.Xliff.OM.Modules.FormatStyle
{
	public interface IFormatStyleAttributes
	{
		/// <summary>
		/// The HTML element the content corresponds to; null when none is given.
		/// </summary>
		FormatStyleValue? FormatStyle { get; set; }

		/// <summary>
		/// The HTML attributes of that element, by name; empty when none are given.
		/// </summary>
		IDictionary<string, string> SubFormatStyle { get; }
	}
}
