/*
 * Shows translation memory search results in a side-by-side editor, fitting the generic
 * spot-editable control to SearchResultTranslationUnitItem. Incoming lists are moved to the UI
 * thread, stamped with the control's DisplayMode and handed to the base class. The base class then
 * calls the overrides here to choose source and target segments, to find a provider language
 * direction in the cascade, and to mark up segments through the two public events. TQE settings
 * stored by SetTqeSettings are read when the info columns are added, where a score column with its
 * own TQE label painter is attached to the target side.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.LanguagePlatform.Core;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Desktop.Platform.PluginManagement;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Controls;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.TQE;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    public class SearchResultTranslationMemoryControl : AbstractSpotEditableTranslationMemoryControl<SearchResultTranslationUnitItem>, ISearchResultTranslationMemoryControl
    {
        /// <summary>
        /// Read only in AddTranslationUnitInfoColumns; a later SetTqeSettings call does not reach a
        /// painter that has already been created.
        /// </summary>
        private TqeProjectSettings _tqeProjectSettings;

        public SearchResultTranslationMemoryControl(): base()
        {
            _editor.AutomationId = "SearchResultTranslationMemoryControl";
        }

        public override Func<IAbstractContentNode, string> GetMatchRepairToolTipContent { get; set; }

        #region ISearchResultTranslationMemoryControl Members

        public IEditorTranslationProvider EditorTranslationProvider { get; set; }

        public void SetTqeSettings(TqeProjectSettings tqeProjectSettings)
        {
            _tqeProjectSettings = tqeProjectSettings;
        }

        public event EventHandler<MarkupSegmentEventArgs> MarkupSegment;

        public event EventHandler<MarkupSegmentContainerNodeEventArgs> MarkupSegmentContainerNode;

        /// <summary>
        /// Copied onto every item in ShowTranslationUnits; it decides what DisplayTranslationUnit
        /// returns and whether DoMarkupSegment allows the tag converter.
        /// </summary>
        public TranslationMemorySearchResultDisplayMode DisplayMode { get; set; }

        public string MostSignificantStructureContextType { get; set; }

        #endregion

        #region ITranslationMemoryControl<SearchResultTranslationUnitItem> Members

        /// <summary>
        /// Change the set of TUs shown.
        /// Null means don't show anything.
        /// </summary>
        protected override void ShowTranslationUnits(IList<SearchResultTranslationUnitItem> tus, IEditorPreferences editorPreferences)
        {
            // Returns silently when the control cannot take UI calls, including before its handle
            // exists, so a list sent at that point is dropped.
            if (IsDisposed || Disposing || !IsHandleCreated)
            {
                return;
            }

            if (InvokeRequired)
            {
                // Re-enters this method asynchronously on the UI thread, where the guards above
                // are checked again because the control may have been disposed in the meantime.
                BeginInvoke(new System.Action(() => ShowTranslationUnits(tus, editorPreferences)));
                return;
            }

            if (tus == null)
            {
                // A null list clears the previous mapping and sets the current unit index to -1
                // without calling the base, so nothing is shown.
                ClearPreviousTUsMapping();

                UpdateCurrentTranslationUnit(-1);
                return;
            }

            foreach (SearchResultTranslationUnitItem tu in tus)
            {
                // Stamped before the base call so that each item already reports the control's
                // mode when the base class reads its segments.
                tu.DisplayMode = DisplayMode;
            }

            base.ShowTranslationUnits(tus, editorPreferences);
        }

        #endregion

        protected override ITranslationProviderLanguageDirection GetTranslationProviderLanguageDirection(SearchResultTranslationUnitItem tu)
        {   
            if (EditorTranslationProvider == null)
                return null;
            if (EditorTranslationProvider.TranslationSearchCascade == null)
                return null;
            if (EditorTranslationProvider.TranslationSearchCascade.CascadeEntries == null)
                return null;
            // CascadeEntryIndex must point into the cascade: with 3 entries, indexes 0 to 2
            // resolve, while -1 or 3 give null, as does a missing provider, cascade or entry list.
            int index = tu.SearchResult.CascadeEntryIndex;
            if (index < 0 || index >= EditorTranslationProvider.TranslationSearchCascade.CascadeEntries.Count)
                return null;

            var entry = EditorTranslationProvider.TranslationSearchCascade.CascadeEntries[index];
            return entry.TranslationProviderLanguageDirection;
        }

        protected virtual ProjectCascade GetCascade()
        {
            return EditorTranslationProvider.TranslationSearchCascade;
        }

        protected override Segment GetDisplaySourceSegment(SearchResultTranslationUnitItem tuItem)
        {
            // A read-only control shows the item's display unit, which follows DisplayMode; an
            // editable control always uses the memory unit.
            TranslationUnit tu = IsReadOnly ? tuItem.DisplayTranslationUnit : tuItem.MemoryTranslationUnit;
            return tu.SourceSegment;
        }

        protected override Segment GetDisplayTargetSegment(SearchResultTranslationUnitItem tuItem)
        {
            // A read-only control shows the proposal's target when a proposal exists and otherwise
            // falls back to the memory unit; an editable control always uses the memory unit.
            var tu = IsReadOnly && tuItem.SearchResult?.TranslationProposal != null ? tuItem.SearchResult.TranslationProposal : tuItem.MemoryTranslationUnit;
            return tu.TargetSegment;
        }

        protected override void DoMarkupSegment(SearchResultTranslationUnitItem tu, Garletor.LanguagePlatform.Core.Segment segment,
                                                Garletor.FileTypeSupport.Framework.BilingualApi.ISegment markupDataSegment,
                                                Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentItemFactory itemFactory,
                                                Boolean isSource)
        {
            // The tag converter is allowed only for the source side of items in MemoryEntry mode,
            // and the flag reaches MarkupSegment subscribers through the event args.
            var allowTagConverter = isSource && tu.DisplayMode == TranslationMemorySearchResultDisplayMode.MemoryEntry;
            var args = new MarkupSegmentEventArgs(tu.SearchResult, segment, markupDataSegment, itemFactory, isSource,
                allowTagConverter);
            InvokeMarkupSegment(args);
        }

        protected override void DoMarkupSegmentContainerNode(SearchResultTranslationUnitItem tu, Segment linguaSegment, ISegmentContainerNode segmentContainerNode, IFrameworkEditControl segmentControl, bool isSource)
        {
            var args = new MarkupSegmentContainerNodeEventArgs(tu.SearchResult, linguaSegment, segmentContainerNode, segmentControl, isSource);
            InvokeMarkupSegmentContainerNode(args);
        }

        protected override void AddTranslationUnitInfoColumns(IEditorPreferences editorPreferences)
        {
            // Base columns are added first, so the score column is appended after them on the
            // right of the target side.
            base.AddTranslationUnitInfoColumns(editorPreferences);

            var loggerFactory = StudioPluginManager.Resolve<ILoggerFactory>();
            var tqeReader = new TqeReader(loggerFactory.CreateLogger<TqeReader>());
            // Each call builds a new reader and painter; the score column takes ownership of the
            // painter and disposes it along with itself.
            var tqeLabelPainter = new TqeLabelPainter(tqeReader, _tqeProjectSettings, loggerFactory.CreateLogger<TqeLabelPainter>());

            var scoreCol = new SearchResultScoreColumn(this, editorPreferences, tqeLabelPainter);
            SideBySideEditor.Target.AddColumn(scoreCol, CustomColumnLocation.Right);
            // A spacer column is added to the source side only when that side has no left-hand
            // columns.
            if (SideBySideEditor.Source.ColumnsLeft.Length == 0)
                SideBySideEditor.Source.AddColumn(new SpacingColumn(), CustomColumnLocation.Right);
        }

        private void InvokeMarkupSegment(MarkupSegmentEventArgs e)
        {
            MarkupSegment?.Invoke(this, e);
        }

        private void InvokeMarkupSegmentContainerNode(MarkupSegmentContainerNodeEventArgs e)
        {
            MarkupSegmentContainerNode?.Invoke(this, e);
        }

        /// <summary>
        /// Get font size settings for the source control of the TM pane
        /// </summary>
        protected override EditControlFontSizeSettings GetSourceFontSizeSettings()
        {
            // User settings are read on every call, so font size changes take effect the next time
            // the base class asks.
            var bundle = GlobalServices.UserSettingsService.UserSettings;
            return UserSettingsHelper.GetDisplaySettings(bundle).GetFontSizeSettings(EditControlType.TranslationMemorySource);
        }

        /// <summary>
        /// Get font size settings for the target control of the TM pane
        /// </summary>
        protected override EditControlFontSizeSettings GetTargetFontSizeSettings()
        {
            var bundle = GlobalServices.UserSettingsService.UserSettings;
            return UserSettingsHelper.GetDisplaySettings(bundle).GetFontSizeSettings(EditControlType.TranslationMemoryTarget);
        }

        /// <summary>
        /// A blank column 6 pixels wide that paints only the default background and asks for no
        /// content height.
        /// </summary>
        private class SpacingColumn : AbstractCustomColumn
        {
            public override int GetOptimalWidth(Graphics g)
            {
                return 6;
            }

            public override int CalculateCellContentHeight(Graphics g, IRowInfo row)
            {
                return 0;
            }

            public override void DrawCell(Graphics g, IRowInfo row, System.Drawing.Rectangle cellBounds,
                                          Pen leftBorderPen, Pen rightBorderPen, Pen topBorderPen,
                                          Pen bottomBorderPen)
            {
                DrawDefaultBackground(g, cellBounds, row);
            }
        }
    }
}
