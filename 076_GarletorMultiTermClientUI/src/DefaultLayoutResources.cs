/*
 * Produces a JSON object of named, localized UI texts for a layout, read from PluginResources in a
 * chosen culture. The culture is fixed at construction, either none or one built from a locale
 * code after a small alias mapping. ToJson puts it into the shared PluginResources.Culture and
 * reads every text through GetJsonResources. It restores the previous culture in a finally block,
 * so the change lasts for only one call.
 */
namespace Garletor.MultiTerm.Client.UI
{
    using System.Collections.Generic;
    using System.Globalization;

    using Newtonsoft.Json;

    /// <summary>
    /// Wrapper for default layout resources
    /// </summary>
    public class DefaultLayoutResources
    {
        /// <summary>
        /// Null means no culture is forced, and ToJson then sets PluginResources.Culture to null
        /// for the read.
        /// </summary>
        private readonly CultureInfo _activeCultureInfo;

        /// <summary>
        /// Constructor to use the currently set Locale
        /// </summary>
        public DefaultLayoutResources()
        {
            _activeCultureInfo = null;
        }

        /// <summary>
        /// Constructor to use the specified Locale
        /// </summary>
        public DefaultLayoutResources(string activeLocale)
        {
            // Aliases are mapped first, so "jp" becomes "ja-JP". A name that CultureInfo does not
            // know throws here, and a null locale passes the switch unchanged and throws as well.
            _activeCultureInfo = new CultureInfo(AdjustLocale(activeLocale));
        }

        /// <summary>
        /// Fetch all layout resources texts in json format
        /// </summary>
        public string ToJson()
        {
            // Saved before the change because PluginResources.Culture is static state that every
            // other user of those texts reads.
            var originalCulture = PluginResources.Culture;

            try
            {
                SetCurrentCulture(this._activeCultureInfo);
                return this.GetJsonResources();
            }
            finally
            {
                // Runs even when reading a text throws, so a failed call does not leave the other
                // culture in place.
                SetCurrentCulture(originalCulture);
            }
        }
        /// <summary>
        /// Gets all text texts from the PluginResources
        /// </summary>
        private string GetJsonResources()
        {
            // Keys are fixed camelCase names, and each value is whatever PluginResources returns
            // under the culture set at this moment. A repeated key would make this initializer
            // throw.
            var dictionary = new Dictionary<string, string>
                                 {
                                     { "addField", PluginResources.AddField },
                                     { "newLanguage", PluginResources.NewLanguage },
                                     { "deleteTerm", PluginResources.DeleteTerm },
                                     { "addTerm", PluginResources.AddTerm },
                                     { "changesUndone", PluginResources.ChangesUndone },
                                     { "createdBy", PluginResources.CreatedBy },
                                     { "createdOn", PluginResources.CreatedOn },
                                     { "entrySaved", PluginResources.EntrySaved },
                                     { "entryId", PluginResources.EntryId },
                                     { "entryClass", PluginResources.EntryClass },
                                     { "showSystemFields", PluginResources.ShowSystemFields },
                                     { "toggleEnhancedEditing", PluginResources.ToggleEnhancedEditing },
                                     { "undo", PluginResources.Undo },
                                     { "redo", PluginResources.Redo },
                                     { "delete", PluginResources.Delete },
                                     { "deleteLanguage", PluginResources.DeleteLanguage },
                                     { "ok", PluginResources.OK },
                                     { "duplicate", PluginResources.Duplicate },
                                     { "merge", PluginResources.Merge },
                                     { "mergeConfirmation", PluginResources.MergeConfirmation },
                                     { "modifiedBy", PluginResources.ModifiedBy },
                                     { "modifiedOn", PluginResources.ModifiedOn },
                                     { "duplicatesNotAllowed", PluginResources.DuplicatesNotAllowed },
                                     { "create", PluginResources.Create },
                                     { "cancel", PluginResources.Cancel },
                                     { "linkToEntryTitle", PluginResources.CreateLinkToEntryTitle },
                                     { "linkToEntryId", PluginResources.CreateLinkToEntryId },
                                     { "linkToTermTitle", PluginResources.CreateLinkToTermTitle },
                                     { "linkToTermLanguage", PluginResources.CreateLinkToTermLanguage },
                                     { "linkToTermName", PluginResources.CreateLinkToTermName },
                                     { "createHyperlinkTitle", PluginResources.CreateHyperlinkTitle },
                                     { "createHyperlinkUrl", PluginResources.CreateHyperlinkUrl },
                                     { "suggestTerms", PluginResources.Search },
                                     { "hitlist", PluginResources.Hitlist},
                                     { "invalidEntryId", PluginResources.InvalidEntryId },
                                     { "entryNotSavedInputModel", PluginResources.EntryNotSavedInputModel }
                                 };

            // A Dictionary<string, string> serializes to one flat JSON object with one string
            // property per key, such as "ok".
            return JsonConvert.SerializeObject(dictionary);
        }

        private static string AdjustLocale(string activeLocale)
        {
            // Only the two short codes "zh" and "jp" are rewritten, to "zh-CN" and "ja-JP". Any
            // other value, including a full name like "de-DE", is returned as given.
            switch (activeLocale)
            {
                case "zh":
                    return "zh-CN";
                case "jp":
                    return "ja-JP";
                default:
                    return activeLocale;
            }
        }

        /// <summary>
        /// Writes the static culture of PluginResources, which affects every later lookup until it
        /// is changed again.
        /// </summary>
        private void SetCurrentCulture(CultureInfo culture)
        {
            PluginResources.Culture = culture;
        }
    }
}
