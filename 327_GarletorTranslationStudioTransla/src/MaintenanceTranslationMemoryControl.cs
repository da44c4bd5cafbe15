/*
 * Grid editor for the translation units of one TM language direction during maintenance. The
 * constructor keeps that direction, wraps it in a single change committer and stores a row
 * updater. For every unit, the base grid asks for a provider and a committer and always gets these
 * same objects. Segment markup hooks do nothing here, and font sizes come from the projects TM
 * display settings. The public methods return units marked for deletion or replace the text of the
 * active source or target row.
 */
using System;
using System.Collections.Generic;

using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.TranslationStudio.Common.TranslationMemory;

using AbstractGridEditableTranslationMemoryControl = Garletor.TranslationStudio.Common.TranslationMemory.AbstractGridEditableTranslationMemoryControl<Garletor.TranslationStudio.TranslationMemoryManager.TranslationUnitItem>;
using IGridEditableTranslationMemoryControl = Garletor.TranslationStudio.Common.TranslationMemory.IGridEditableTranslationMemoryControl<Garletor.TranslationStudio.TranslationMemoryManager.TranslationUnitItem>;

using EditControlFontSizeSettings = Garletor.DesktopEditor.EditorApi.Implementation.EditControlFontSizeSettings;
using IFrameworkEditControl = Garletor.DesktopEditor.EditorApi.IFrameworkEditControl;
using ISegmentContainerNode = Garletor.DesktopEditor.EditorApi.ISegmentContainerNode;
using CustomColumnLocation = Garletor.DesktopEditor.EditorApi.CustomColumnLocation;
using IEditorPreferences = Garletor.TranslationStudio.Api.Editor.IEditorPreferences;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
    internal class MaintenanceTranslationMemoryControl : AbstractGridEditableTranslationMemoryControl, IMaintenanceTranslationMemoryControl
    {
        private readonly ITranslationMemoryChangeCommitter _changeCommitter;
        private readonly IDocumentRowUpdater _documentRowUpdater;
        public override Func<DesktopEditor.EditorApi.IAbstractContentNode, string> GetMatchRepairToolTipContent { get; set; }

        public MaintenanceTranslationMemoryControl(ITranslationMemoryLanguageDirection translationMemory, IDocumentRowUpdater documentRowUpdater)
        {
            // A fixed automation id lets UI automation find this grid's editor.
            _editor.AutomationId = "TranslationMemoryControl";
            TranslationMemoryLanguageDirection = translationMemory;
            // The committer is built from the direction given here, so later assigning
            // TranslationMemoryLanguageDirection does not change where commits go.
            _changeCommitter = new TranslationMemoryChangeCommitter(TranslationMemoryLanguageDirection);
            _documentRowUpdater = documentRowUpdater;
        }

        #region IMaintenanceTranslationMemoryControl Members

        public ITranslationMemoryLanguageDirection TranslationMemoryLanguageDirection { get; set; }

        /// <summary>
        /// Every unit resolves to the same direction whatever tu is, and the property's current
        /// value is returned, so a reassignment does take effect here.
        /// </summary>
        protected override ITranslationProviderLanguageDirection GetTranslationProviderLanguageDirection(TranslationUnitItem tu)
        {
            return TranslationMemoryLanguageDirection;
        }

        /// <summary>
        /// Changes from any row go through this one shared committer.
        /// </summary>
        protected override ITranslationMemoryChangeCommitter GetChangeCommitter(ITranslationUnitItem tu)
        {
            return _changeCommitter;
        }

        /// <summary>
        /// Left empty, so segments in this grid get no extra markup beyond what the base applies.
        /// </summary>
        protected override void DoMarkupSegment(TranslationUnitItem tu, Segment segment, ISegment markupDataSegment,
            IDocumentItemFactory itemFactory, bool isSource)
        {
        }

        protected override void DoMarkupSegmentContainerNode(TranslationUnitItem tu, Segment linguaSegment, ISegmentContainerNode segmentContainerNode, IFrameworkEditControl segmentControl, bool isSource)
        {
        }

        /// <summary>
        /// The grid's info columns, with the field values column right of the targets where the maintenance settings
        /// show it (read when the grid first shows units).
        /// </summary>
        protected override void AddTranslationUnitInfoColumns(IEditorPreferences editorPreferences)
        {
            base.AddTranslationUnitInfoColumns(editorPreferences);
            var settings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<Settings.TranslationMemoryMaintenanceSettings>();
            // The setting is read on each call, and when it is off only the base columns are
            // present.
            if (settings.ShowFieldValuesColumn.Value)
            {
                _editor.Target.AddColumn(new TranslationUnitFieldValuesColumn(this, settings.NumberOfFieldValuesToDisplay.Value), CustomColumnLocation.RightOfContent);
            }
        }

        protected override EditControlFontSizeSettings GetSourceFontSizeSettings()
        {
            var userSettings = GlobalServices.UserSettingsService.UserSettings;
            // Source and target sizes come from separate ProjectsTMSource and ProjectsTMTarget
            // entries, fetched from the user settings on every call.
            return UserSettingsHelper.GetDisplaySettings(userSettings).GetFontSizeSettings(EditControlType.ProjectsTMSource);
        }

        protected override EditControlFontSizeSettings GetTargetFontSizeSettings()
        {
            var userSettings = GlobalServices.UserSettingsService.UserSettings;
            return UserSettingsHelper.GetDisplaySettings(userSettings).GetFontSizeSettings(EditControlType.ProjectsTMTarget);
        }

        #endregion

        #region IGridEditableTranslationMemoryControl Members
        public List<TranslationUnit> GetTranslationUnitsMarkedForDeletion()
        {
            // Each marked item maps to its DisplayTranslationUnit, keeping the order the base
            // returns, so no marks give an empty list.
            List<TranslationUnitItem> markedItems = GetItemsMarkedForDeletion();
            return markedItems.ConvertAll(i => i.DisplayTranslationUnit);
        }

        public void SetActiveTranslationUnitSource(string newText)
        {
            // Writes into whichever source row is active, paired with the document's source side.
            // The target method mirrors this for the target row.
            _documentRowUpdater.SetRowContent(newText, SideBySideEditor.Source.ActiveRow, SideBySideEditor.Document.Source);
        }

        public void SetActiveTranslationUnitTarget(string newText)
        {
            _documentRowUpdater.SetRowContent(newText, SideBySideEditor.Target.ActiveRow, SideBySideEditor.Document.Target);
        }

        #endregion

    }
}
