using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;

public class SuggestionDataProviders : IEnumerable<ISuggestionDataProvider>, ISuggestionDataProvider
{
    private readonly ILogger _log;
    private readonly List<ISuggestionDataProvider> _providers;
    private readonly IIntellisensePreferenceGeneral _generalPreference;
    private readonly IIntellisensePreferences _intellisensePreferences;
    private readonly IBilingualPhraseMapping _bilingualPhraseMapping;

    private bool _enableAutoSuggest;
    private int _maxSuggestions;
    private int _minSuggestionChars;
    private bool _onlyShowSuggestionsNotInTarget;

    public SuggestionDataProviders(
        IIntellisensePreferenceGeneral generalPreference,
        IIntellisensePreferences intellisensePreferences,
        IEnumerable<IBuiltInAutoSuggestProvider> providers,
        IBilingualPhraseMapping bilingualPhraseMapping,
        ILogger<SuggestionDataProviders> logger)
    {
        _log = logger;
        _providers = new List<ISuggestionDataProvider>();
        _providers.AddRange(providers);
            
        _generalPreference = generalPreference;
        _intellisensePreferences = intellisensePreferences;
        _bilingualPhraseMapping = bilingualPhraseMapping;
            
        // The handler keeps the cached settings below in step with the user's preferences. It is
        // detached in Dispose.
        _intellisensePreferences.PreferenceChanged += Preferences_PreferenceChanged;

        // The settings are copied here so each suggestion request reads fields instead of querying
        // preferences.
        _enableAutoSuggest = _generalPreference.EnableAutoSuggest;
        _maxSuggestions = _generalPreference.MaxSuggestions;
        _minSuggestionChars = _generalPreference.MinSuggestionChars;
        _onlyShowSuggestionsNotInTarget = _generalPreference.OnlyShowSuggestionsNotInTarget;

        //add auto-suggest plugins if available
        var autosuggestIntegrations = Garletor.Core.PluginFramework.Integration.ExtensionsFactory.Create<Garletor.TranslationStudioAutomation.IntegrationApi.Extensions.AutoSuggestProviderAttribute, Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense.Integration.IAutosuggestIntegration>(null, true);
        // Plugin providers are added after the built-in ones, so they are queried later and lose
        // ties in duplicate removal.
        foreach (var integration in autosuggestIntegrations)
        {
            _providers.Add(integration.Provider);
        }
    }

    ~SuggestionDataProviders()
    {
		_intellisensePreferences.PreferenceChanged -= Preferences_PreferenceChanged;
    }

    public int Count => _providers.Count;

    public bool IsEnabled
    {
        get
        {
            // The combined provider counts as enabled only when auto-suggest is on and at least
            // one provider is enabled.
            if (_enableAutoSuggest)
            {
                return _providers.Any(provider => provider.IsEnabled);
            }
            return false;
        }
    }

    public ISuggestionDataProvider this[int index]
    {
        get
        {
            return _providers[index];
        }

        set
        {
            _providers[index] = value;
        }
    }

    public void Add(ISuggestionDataProvider provider)
    {
        _providers.Add(provider);
    }

    public void RemoveAt(int index)
    {
        _providers.RemoveAt(index);
    }

    /// <summary>
    /// The enumerator indexes the live list, so providers added or removed while enumerating are
    /// seen, not rejected.
    /// </summary>
    public IEnumerator<ISuggestionDataProvider> GetEnumerator()
    {
        for (var i = 0; i < Count; i++)
            yield return this[i];
    }

    public void CalculateSuggestionData(ISideBySideDocumentEditingView view)
    {
        foreach (var provider in _providers)
        {
            provider.CalculateSuggestionData(view);
        }
    }

    public List<SuggestionData> GetSuggestionData(EditingContext context)
    {
        var enforceNPLTags = false;
            
        // Maps each document-token text to the number of times it has been seen so far in this
        // call. It is rebuilt on every call, so counts never carry over between calls.
        var tokenTable = new Hashtable();
        var ret = new List<SuggestionData>();
        foreach (var provider in _providers)
        {
            // If auto-suggest is disabled AND the given provider is something
            // other than the built-in tag provider, we can safely skip it.
            if (!_enableAutoSuggest && !(provider is TagFormattingDataProvider))
            {
                continue;
            }

            foreach (var suggestion in provider.GetSuggestionData(context))
            {
                // Skip any suggestions that don't satisfy our filtering
                // criteria.
                if ((!suggestion.IsTextOnly || suggestion.Text.Length < _minSuggestionChars)
                    && suggestion.SuggestionDataType == SuggestionDataType.TextOnly)
                {
                    continue;
                }

                if (suggestion.SuggestionDataType == SuggestionDataType.StartTag
                    || suggestion.SuggestionDataType == SuggestionDataType.EndTag
                    || suggestion.SuggestionDataType == SuggestionDataType.TagPair
                    || suggestion.SuggestionDataType == SuggestionDataType.PlaceholderTag
                    || suggestion.SuggestionDataType == SuggestionDataType.DocumentToken)
                {
                    enforceNPLTags = true;
                }

                // Process the suggestion.
                try
                {
                    ProcessSuggestion(context, suggestion, tokenTable, ret);
                }
                catch (Exception ex)
                {
                    _log.LogError(ex, ex.Message);
                }
            }
        }

        // When more than the maximum number of suggestions survive, nothing is shown at all, not a
        // truncated list. Any tag or document-token suggestion seen from any provider lifts the
        // limit entirely.
        return ret.Count <= _maxSuggestions || enforceNPLTags 
            ? ret 
            : Enumerable.Empty<SuggestionData>().ToList();
    }

    // Removes any special tokens from the displayed suggestion.
    private void StripPlacebles(SuggestionData suggestion)
    {
        // Detection matches against the displayed text, but the rebuilt text comes from the markup
        // container split on the special token IDs.
        if (Regex.IsMatch(suggestion.Text, _bilingualPhraseMapping.SpecialTokensExpression))
        {
            var replacementContent = new StringBuilder();
            var content = suggestion.MarkupDataContainer.ToString();

            // Split by the special token(s) that match the regex
            var strings = content.Split(
                TokenizerCache.Instance.SpecialTokenIDs,
                StringSplitOptions.RemoveEmptyEntries);

            // The leading spaces of a piece are dropped when it starts the text or follows a piece
            // ending in a space. This stops the removed tokens from leaving double spaces. For
            // example, "a " + " b" becomes "a b".
            var start = true;
            for (var i = 0; i < strings.Length; i++)
            {
                if (start)
                {
                    replacementContent.Append(strings[i].TrimStart(' '));
                }
                else
                {
                    replacementContent.Append(strings[i]);
                }

                start = (strings[i].EndsWith(" "));
            }

            suggestion.Text = replacementContent.ToString();
        }
    }

    private void AddSuggestion(List<SuggestionData> ret, SuggestionData suggestion)
    {
        // Filter out any special tags
        StripPlacebles(suggestion);

        // Ensure there are no duplicates
        SuggestionData existingSuggestion = ret.Find(item => item.Text.Equals(suggestion.Text) 
            && suggestion.ImageIndex == item.ImageIndex);

        if(existingSuggestion == null)
            ret.Add(suggestion);
    }

    private void ProcessSuggestion(EditingContext context, SuggestionData suggestion, Hashtable tokenTable, List<SuggestionData> ret)
    {
        var text = suggestion.Text;

        // Document terms have specialized handling by default to compare a suggestion
        // against the contents of the target text.
        if (suggestion.SuggestionDataType == SuggestionDataType.DocumentToken)
        {
            // We need to ensure that if a term appears N times in the source, it
            // also appears N times (or more) in the target. This calculates the
            // current counter for this suggestion.
            var suggestionCount = 1;
            var tokenInTable = false;
            // The first occurrence counts as 1. For example, the third time "Paris" appears from
            // the providers it gets count 3 and is proposed only while the target holds fewer than
            // 3 "Paris".
            if (tokenTable.Contains(text))
            {
                tokenInTable = true;
                suggestionCount = (int)tokenTable[text];
                suggestionCount++;
            }

            // Count the number of times the suggestion text appears in the target.
            var targetCount = context.CountInTarget(suggestion.Text);

            // If the target count is not at least as large as the suggestion
            // count, we have enough matches in the source but not the target.
            // Propose the suggestion.
            if (targetCount < suggestionCount)
            {
                AddSuggestion(ret, suggestion);
            }

            // Update the token-occurrence-counter for this suggeestion's text;
            if (tokenInTable)
            {
                tokenTable[text] = suggestionCount;
            }
            else
            {
                tokenTable.Add(text, suggestionCount);
            }

            // Document tokens never go through the "not in target" setting; they always use the
            // count comparison above.
            return;
        }

        // The behavior for regular suggestions varies based on the settings:
        // either only add the suggestion if the target text doesn't contain it,
        // or always add the suggestion.
        if (_onlyShowSuggestionsNotInTarget)
        {
            if (!context.TargetContains(text))
            {
                AddSuggestion(ret, suggestion);
            }
        }
        else
        {
            AddSuggestion(ret, suggestion);
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        for (var i = 0; i < Count; i++)
            yield return this[i];
    }

    private void Preferences_PreferenceChanged(object sender, IntellisensePreferenceChangeEventArgs e)
    {
        var category = e.CategoryId;
        // Only changes in the general category refresh the cached settings; other categories are
        // ignored.
        if (category == "IntellisenseUserPreference-General")
        {
            _enableAutoSuggest = _generalPreference.EnableAutoSuggest;
            _maxSuggestions = _generalPreference.MaxSuggestions;
            _minSuggestionChars = _generalPreference.MinSuggestionChars;
            _onlyShowSuggestionsNotInTarget = _generalPreference.OnlyShowSuggestionsNotInTarget;
        }
    }

    public void Dispose()
    {
        // Dispose disposes every provider, including plugin providers, and then empties the list,
        // so Count becomes 0.
        foreach (var provider in _providers)
        {
            provider.Dispose();
        }
        _providers.Clear();
        _intellisensePreferences.PreferenceChanged -= Preferences_PreferenceChanged;
    }
}
