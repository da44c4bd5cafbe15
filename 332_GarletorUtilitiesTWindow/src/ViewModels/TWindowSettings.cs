/*
 * Declares the filter actions, the and/or operator, numbered message codes and three callback
 * signatures. The callbacks cover a language direction change, a list of search results paired
 * with their providers, and source and target language settings.
 */
using System.Windows;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Utilities.TWindow.Controls;
using Garletor.Core.Globalization;
using GlobalLabs.WPF.TextBoxMessages;
using Garletor.LanguagePlatform.Core;
using System.Collections.Generic; 

namespace Garletor.Utilities.TWindow.ViewModels
{             
	public enum FilterAction
    {
        Add,
        Edit,
        Insert
    };

    public enum Operator
    {
        /// <summary>
        /// And has the value zero, so a default-initialised Operator means And.
        /// </summary>
        And,
        Or
    };   

    public enum ViewModelMessages
    {
        /// <summary>
        /// Numbering starts at 1, so FilterEdited is 2 and TranslationProvidersCollectionChanged is
        /// 7. A zero, which is the enum's default value, matches no member.
        /// </summary>
        FilterAdded = 1, 
        FilterEdited, 
        FilterExpressionAdded, 
        FilterExpressionEdited, 
        FilterExpressionInserted, 
        GetTranslationProviders, 
        TranslationProvidersCollectionChanged
    }
}

namespace Garletor.Utilities.TWindow
{
    public delegate void LanguageDirectionEventHandler();
	/// <summary>
	/// The qualified name selects the DataLayer KeyValuePair type, not the generic library type
	/// imported above.
	/// </summary>
	public delegate void ResultsEventHandler(LinkedList<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>> results);
	public delegate void LanguageSettingsEventHandler(LanguageSettings sourceSettings, LanguageSettings targetSettings);
}
