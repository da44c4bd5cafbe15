/*
 * Converts auto-suggest types between the editor's internal intellisense model and the public
 * integration API. An editing context is wrapped in a public adapter that keeps the internal
 * context and forwards prefix queries to it. A text result becomes internal suggestion data
 * carrying its priority and an icon registered in the shared intellisense icon list. Settings wrap
 * an internal item together with the resolved intellisense preferences, and unwrapping returns
 * that same item.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;
using Garletor.TranslationStudioAutomation.IntegrationApi.AutoSuggest;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Internal.Adaptors
{
    class PublicEditingContextAdapter : AbstractEditingContext
    {
        private readonly EditingContext _editingContext;
        public PublicEditingContextAdapter(EditingContext editingContext)
        {
            _editingContext = editingContext;
            // SegmentPair is read once, when the adapter is built. Prefixes, by contrast, are
            // fetched from the wrapped context on each call.
            SegmentPair = editingContext.SegmentPair;
        }

        public override IEnumerable<string> GetAllPrefixes()
        {
            return _editingContext.GetAllPrefixes();
        }
    }

    class InternalAutoSuggestTextResultAdapter : SuggestionData
    {
        public InternalAutoSuggestTextResultAdapter(AutoSuggestTextResult suggestionResult, EditingContext internalEditorContext) 
            : base(suggestionResult.Text, internalEditorContext)
        {
            Priority = suggestionResult.Priority;
            ImageIndex = IntellisenseIcons.AddIcon(suggestionResult.Icon);
        }
    }

    static class AutoSuggestExtensions
    {
        public static AbstractEditingContext ToPublic(this EditingContext context)
        {
            return new PublicEditingContextAdapter(context);
        }

        public static SuggestionData ToInternal(this AbstractAutoSuggestResult suggestionResult,
            EditingContext internalEditorContext)
        {
            // Only AutoSuggestTextResult has an internal adapter. Any other result type throws,
            // and the message names that type.
            var result = suggestionResult as AutoSuggestTextResult;
            if (result != null)
            {
                return new InternalAutoSuggestTextResultAdapter(result, internalEditorContext);
            }
            throw new Exception(string.Format(PluginResources.AutoSugestResultDoesntImplementInternalAdapter,
                suggestionResult.GetType()));
        }

        public static AutoSuggestSettings ToPublic(this AutoSuggestItem autoSuggestItem)
        {
            var intellisensePreferenceGeneral = StudioPluginManager.Resolve<IIntellisensePreferenceGeneral>();                       
            return new AutoSuggestSettings(intellisensePreferenceGeneral)
            {
                AutoSuggestItem = autoSuggestItem,
            };
        }

        public static AutoSuggestItem ToInternal(this AutoSuggestSettings settings)
        {
            return settings.AutoSuggestItem;
        }
    }
}
