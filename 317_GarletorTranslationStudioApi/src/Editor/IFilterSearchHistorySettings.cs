using Garletor.Core.Settings;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Encapsulates the persistent history of the Filter Search edit control.
	/// </summary>
	public interface IFilterSearchHistorySettings : ISettingsGroup
	{
		/// <summary>
		/// Gets or sets the list of strings to describing the search terms used by the Filter Search edit control.
		/// </summary>
		List<string> History { get; set; }
	}
}
