/*
 * Packages the termbase viewer's localized UI strings into one JSON object keyed by short
 * camelCase names. ToJson reads each string from TermbaseViewerResource. It then puts the resource
 * culture back to what it was when the call began, even when building the JSON throws.
 */
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI
{
    /// <summary>
    /// Holds no state; each ToJson call reads the resource strings anew.
    /// </summary>
    public class DefaultLayoutResources
    {
        public DefaultLayoutResources()
        {
        }

        /// <summary>
        /// Returns the resources as a JSON string and restores
        /// the resource culture afterwards.
        /// </summary>
        public string ToJson()
        {
            // Captured before any lookup so the finally block can put this same culture back.
            var originalCulture = TermbaseViewerResource.Culture;

            try
            {
                return GetJsonResources();
            }
            finally
            {
                SetCurrentCulture(originalCulture);
            }
        }

        private string GetJsonResources()
        {
            // The JSON keys are fixed strings, separate from the resource property names, and some
            // differ from them. For example, suggestTerms maps to Search and linkToEntryTitle maps
            // to CreateLinkToEntryTitle. Renaming either side must keep this mapping in step.
            var resources = new Dictionary<string, string>
            {
                {"addField", TermbaseViewerResource.AddField},
                {"newLanguage", TermbaseViewerResource.NewLanguage},
                {"deleteTerm", TermbaseViewerResource.DeleteTerm},
                {"addTerm", TermbaseViewerResource.AddTerm},
                {"changesUndone", TermbaseViewerResource.ChangesUndone},
                {"createdBy", TermbaseViewerResource.CreatedBy},
                {"createdOn", TermbaseViewerResource.CreatedOn},
                {"entrySaved", TermbaseViewerResource.EntrySaved},
                {"entryId", TermbaseViewerResource.EntryId},
                {"entryClass", TermbaseViewerResource.EntryClass},
                {"showSystemFields", TermbaseViewerResource.ShowSystemFields},
                {"toggleEnhancedEditing", TermbaseViewerResource.ToggleEnhancedEditing},
                {"undo", TermbaseViewerResource.Undo},
                {"redo", TermbaseViewerResource.Redo},
                {"delete", TermbaseViewerResource.Delete},
                {"deleteLanguage", TermbaseViewerResource.DeleteLanguage},
                {"ok", TermbaseViewerResource.OK},
                {"duplicate", TermbaseViewerResource.Duplicate},
                {"merge", TermbaseViewerResource.Merge},
                {"mergeConfirmation", TermbaseViewerResource.MergeConfirmation},
                {"modifiedBy", TermbaseViewerResource.ModifiedBy},
                {"modifiedOn", TermbaseViewerResource.ModifiedOn},
                {"duplicatesNotAllowed", TermbaseViewerResource.DuplicatesNotAllowed},
                {"create", TermbaseViewerResource.Create},
                {"cancel", TermbaseViewerResource.Cancel},
                {"linkToEntryTitle", TermbaseViewerResource.CreateLinkToEntryTitle},
                {"linkToEntryId", TermbaseViewerResource.CreateLinkToEntryId},
                {"linkToTermTitle", TermbaseViewerResource.CreateLinkToTermTitle},
                {"linkToTermLanguage", TermbaseViewerResource.CreateLinkToTermLanguage},
                {"linkToTermName", TermbaseViewerResource.CreateLinkToTermName},
                {"createHyperlinkTitle", TermbaseViewerResource.CreateHyperlinkTitle},
                {"createHyperlinkUrl", TermbaseViewerResource.CreateHyperlinkUrl},
                {"suggestTerms", TermbaseViewerResource.Search},
                {"hitlist", TermbaseViewerResource.Hitlist},
                {"invalidEntryId", TermbaseViewerResource.InvalidEntryId },
                {"entryNotSavedInputModel", TermbaseViewerResource.EntryNotSavedInputModel }
            };

            // Produces one flat JSON object, e.g. a property named undo holding the text of
            // TermbaseViewerResource.Undo, in whatever culture the resources resolve to.
            return JsonConvert.SerializeObject(resources);
        }

        private void SetCurrentCulture(CultureInfo culture)
        {
            // Writes to the static Culture property, so every later resource lookup in the process
            // is affected.
            TermbaseViewerResource.Culture = culture;
        }
    }
}
