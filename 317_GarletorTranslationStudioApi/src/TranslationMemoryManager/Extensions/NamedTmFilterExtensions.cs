using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager.Extensions
{
	/// <summary>
	/// The filters of a memory's language direction that the user made (the built-in ones are read-only): those its
	/// filters can be exported from.
	/// </summary>
	public static class NamedTmFilterExtensions
	{
		public static IList<INamedTmFilter> GetEditableFilters(this ITranslationMemoryLanguageDirectionManagementObject languageDirection)
		{
			return languageDirection.AvailableFilters.Where(filter => !filter.IsReadOnly).ToList();
		}
	}
}
