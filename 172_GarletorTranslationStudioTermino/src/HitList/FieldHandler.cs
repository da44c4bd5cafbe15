/*
 * Turns the user-defined fields of a terminology search hit into display strings at three levels:
 * the entry, one of its languages, and one term within a language. Each method first finds the
 * owner of the fields. It then keeps only fields whose name and level appear in the visible-field
 * list. Each kept field is formatted as the bare value in compact mode, or as "Name: Value"
 * otherwise. All three methods share IsFieldVisible for this filtering, so a null visible-field
 * list always yields empty results.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;

namespace Garletor.TranslationStudio.Terminology.HitList;

internal static class FieldHandler
{
    internal static List<string> GetEntryLevelFieldsText(
        List<VisibleField> visibleFields,
        TermHit hit,
        bool isCompact)
    {
        var list = new List<string>();

        foreach (var userField in hit.Entry.Fields)
        {
            if (IsFieldVisible(visibleFields, userField.Name, SelectedFieldLevel.EntryField))
            {
                var fieldValue = isCompact ? userField.Value : userField.Name + ": " + userField.Value;

                list.Add(fieldValue);
            }
        }
        return list;
    }

    internal static List<string> GetIndexLevelFieldsText(List<VisibleField> visibleFields, TermHit hit, ILanguage index,
        bool isCompact, bool isSource)
    {
        var list = new List<string>();
        // This stays null if no language matches or if the loop throws, since the exception is
        // swallowed, and the method then returns an empty list.
        EntryLanguage indexField = null;
        try
        {
            foreach (var language in hit.Entry.Languages)
            {
                if (language.Name != index.Name) 
                    continue;
                indexField = language;
                break;
            }
        }
        catch { }

        if(indexField != null)
        { 
            foreach (var indexUserField in indexField.Fields)
            {
                // The same language-level fields are filtered against SourceField or TargetField,
                // depending on which side the index represents.
                if (IsFieldVisible(visibleFields, indexUserField.Name, isSource
                        ? SelectedFieldLevel.SourceField
                        : SelectedFieldLevel.TargetField))
                {
                    var fieldValue = isCompact
                        ? indexUserField.Value
                        : indexUserField.Name + ": " + indexUserField.Value;

                    list.Add(fieldValue);
                }
            }
        }
        return list;
    }

    internal static List<string> GetTermLevelFieldsText(List<VisibleField> fields, TermHit currentTerm,
        ILanguage language, bool isSource, string termName, bool isCompact)
    {
        var list = new List<string>();
        EntryLanguage termField = null;
        try
        {
            foreach (var entryLanguage in currentTerm.Entry.Languages)
            {
                if (entryLanguage.Name == language.Name)
                {
                    // A language with the right name is skipped only when its term list exists but
                    // lacks termName. A language whose term list is null is still selected, and
                    // the check below then returns an empty list.
                    if (entryLanguage.Terms != null && !entryLanguage.Terms.Any(t => t.Value == termName))
                    {
                        continue;
                    }
                    termField = entryLanguage;
                    break;
                }
            }
        }
        catch { }

        if (termField == null || termField.Terms == null)
        {
            return list;
        }

        // Every term with an exactly equal value contributes its fields, so duplicate term values
        // produce repeated field strings.
        foreach (var term in termField.Terms)
        {
            if (term.Value != termName) 
                continue;
            foreach (var termUserField in term.Fields)
            {
                if (IsFieldVisible(fields, termUserField.Name, isSource
                        ? SelectedFieldLevel.SourceTermField
                        : SelectedFieldLevel.TargetTermField))
                {
                    if (isCompact)
                    {
                        list.Add(termUserField.Value);
                    }
                    else
                    {
                        list.Add(termUserField.Name + ": " + termUserField.Value);
                    }
                }
            }
        }
        return list;
    }

    private static bool IsFieldVisible(List<VisibleField> visibleFields, string fieldName, SelectedFieldLevel level)
    {
        if (visibleFields == null)
        {
            return false;
        }

        // Matching uses the level and the exact, case-sensitive name, and the first match is
        // enough.
        var selectedField =
            visibleFields.FirstOrDefault(f => f.Level == level && f.Name == fieldName);

        return selectedField != null;
    }
}
