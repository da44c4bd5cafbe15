/*
 * Produces display text for the fields of a term hit at three levels: entry, language index and
 * single term. Every level takes the visible fields and a compact flag. The index and term levels
 * also take a language and whether it is the source side, and the term level takes the term name.
 */
using System.Collections.Generic;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.TranslationStudio.Editor.Terminology.WPF.Settings;

namespace Garletor.TranslationStudio.Editor.Terminology.WPF.Interfaces
{
	public interface IFieldHandler
	{
		List<string> GetEntryLevelFieldsText(
			List<VisibleField> visibleFields, TermHit hit, bool isCompact);
		List<string> GetIndexLevelFieldsText(
			List<VisibleField> visibleFields, TermHit hit, ILanguage index, bool isCompact, bool isSource);
		List<string> GetTermLevelFieldsText(
			List<VisibleField> fields, TermHit currentTerm, ILanguage language, bool isSource, string termName, bool isCompact);
	}
}
