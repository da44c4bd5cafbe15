/*
 * Keeps autocorrect exclusions of type T in a dictionary keyed by segment id. Subclasses decide
 * how entries match: GetEntry looks up a stored entry, Exists turns that lookup into a yes or no,
 * and IsException judges an autocorrect result against what is stored.
 */
using Garletor.TranslationStudio.AutoCorrect.Api;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.AutoCorrect;

internal abstract class AutoCorrectExclusionsBase<T>
{
    public abstract bool IsException(string segmentId, string originalText, AutoCorrectResult autoCorrectResult);
    protected readonly Dictionary<string, List<T>> exceptions = new Dictionary<string, List<T>>();
    protected AutoCorrectExclusionsBase() { }

    protected abstract T GetEntry(string segmentId, T exclusion);
    public void Add(string segmentId, T exception)
    {
        // Null or default entries are dropped, and an entry that Exists already finds is not
        // stored a second time, so each segment's list holds no duplicates as GetEntry defines
        // them.
        if (exception == null || exception.Equals(default(T)))
            return;

        if (Exists(segmentId, exception))
            return;

        if (!exceptions.ContainsKey(segmentId))
            exceptions[segmentId] = new List<T>();

        var list = exceptions[segmentId];
        list.Add(exception);
    }

    public bool Exists(string segmentId, T exclusion) => GetEntry(segmentId, exclusion) != null;
}
