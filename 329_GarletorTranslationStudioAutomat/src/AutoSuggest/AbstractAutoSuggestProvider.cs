using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.AutoSuggest
{
    /// <summary>
    /// Base class for Autosuggest providers
    /// </summary>
    public abstract class AbstractAutoSuggestProvider : ISuggestionProvider, IDisposable
    {
        /// <summary>
        /// Derived classes must implement this function to generate suggestions
        /// </summary>
        /// <param name="context">The current editing context, containing the source and target segments, and text up to the caret position. Users must not use the segmentPair object to modify the segments or update AutoSuggest (it must be treated a read-only object)</param>
        /// <returns>An IEnumerable of IAutoSuggestResult</returns>
        protected abstract IEnumerable<AbstractAutoSuggestResult> GetSuggestions(AbstractEditingContext context);

        /// <summary>
        /// The active document
        /// </summary>
        protected IStudioDocument ActiveDocument { get; private set; }

        /// <summary>The segment pair being edited</summary>
        protected ISegmentPair ActiveSegmentPair => ActiveDocument?.GetActiveSegmentPair();

        /// <summary>Gives access to the Editor controller for low level access to the editor</summary>
        protected EditorController EditorController { get; private set; }

        /// <summary>
        /// Called when the active document has changed
        /// </summary>
        protected virtual void OnActiveDocumentChanged()
        {
        }

        /// <summary>
        /// Called when the active segment has changed
        /// </summary>
        protected virtual void OnActiveSegmentChanged()
        {
        }

        /// <summary>
        /// Called when the settings have changed
        /// </summary>
        protected virtual void OnSettingsChanged()
        {
        }

        /// <summary>The settings for the auto suggest plug-in</summary>
        public AutoSuggestSettings Settings { get; set; }

        /// <summary>
        /// Must run before the provider is used, since EditorController and ActiveDocument are only
        /// set here.
        /// </summary>
        internal void Initialize()
        {
            var preference = StudioPluginManager.Resolve<IIntellisensePreferences>();
            // Hooked first so settings changes reach OnSettingsChanged even while no document is
            // open.
            preference.PreferenceChanged += AutoSuggestSettings_Changed;

            EditorController = ApplicationHost<Internal.TelvoDexApplication>.Application.GetController<EditorController>();

            // Syncs with the document already open, then subscribes so later switches arrive
            // through the event.
            doc_ActiveDocumentChanged(this, EventArgs.Empty);

            EditorController.ActiveDocumentChanged += doc_ActiveDocumentChanged;
        }

        /// <summary>
        /// Dispose the AutoSuggest provider. 
        /// You should not call this - it will be called by the AutoSuggest interface when the plugin is discarded.
        /// </summary>
        public void Dispose()
        {
            // Resolves the preferences service again to detach the handler attached in Initialize.
            var preference = StudioPluginManager.Resolve<IIntellisensePreferences>();
            preference.PreferenceChanged -= AutoSuggestSettings_Changed;

            if (EditorController != null)
            {
                EditorController.ActiveDocumentChanged -= doc_ActiveDocumentChanged;
            }

            if (ActiveDocument != null)
            {
                ActiveDocument.ActiveSegmentChanged -= doc_ActiveSegmentChanged;
            }

            // Passes true for disposing, so overrides get true here.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Rehooks the segment-change handler to the newly active document so only it raises
        /// OnActiveSegmentChanged.
        /// </summary>
        private void doc_ActiveDocumentChanged(object sender, EventArgs e)
        {
            if (ActiveDocument != null)
            {
                ActiveDocument.ActiveSegmentChanged -= doc_ActiveSegmentChanged;
            }

            ActiveDocument = EditorController.ActiveDocument;

            // Settings must be assigned before Initialize, since it is read here with no null
            // check.
            if (Settings.Enabled)
            {
                OnActiveDocumentChanged();
            }

            if (ActiveDocument != null)
            {
                // Raised once right away so derived classes see the first active segment of the
                // new document.
                doc_ActiveSegmentChanged(this, EventArgs.Empty);
                ActiveDocument.ActiveSegmentChanged += doc_ActiveSegmentChanged;
            }
        }

        private void doc_ActiveSegmentChanged(object sender, EventArgs e)
        {
            if (Settings.Enabled)
            {
                OnActiveSegmentChanged();
            }
        }

        private void AutoSuggestSettings_Changed(object sender, IntellisensePreferenceChangeEventArgs e)
        {
            OnSettingsChanged();
        }

        #region ISuggestionProvider Members

        /// <summary>The icon associated with this Autosuggest provider</summary>
        public Icon Icon { get; set; }

        IEnumerable<AbstractAutoSuggestResult> ISuggestionProvider.GetSuggestions(AbstractEditingContext context)
        {
            // A disabled provider yields an empty list so the derived GetSuggestions is never
            // called.
            if(!Settings.Enabled)
            {
                return new List<AbstractAutoSuggestResult>();
            }

            return GetSuggestions(context);
        }
        #endregion
    }
}
