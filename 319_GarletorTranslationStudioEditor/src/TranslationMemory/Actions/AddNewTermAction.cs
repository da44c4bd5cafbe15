/*
 * Adds an "add new term" command to the right-click menu of the concordance search view part.
 * AddNewTermActionInfo describes the command's id, icon, text, menu site and category, and names
 * AddNewTermAction as the type to run. When initialised, the action builds a
 * ConcordanceSearchCanAddTermCondition that controls whether it is enabled. On execute, it reads
 * the current source and target selections from that condition, trims them, and publishes a
 * TermbaseWindowAddTermEvent with the active document's termbase provider and a false first flag.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Commands;
using Garletor.TranslationStudio.Editor.Terminology.Events;
using Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer;
using Garletor.TranslationStudio.Editor.TranslationMemory.Actions.Conditions;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    class AddNewTermActionInfo : IActionMetaData
    {
        public string Id => "AddNewTermAction";

        public Icon Icon => ImageResources.InsertTerm;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.LocalRightClickMenu;

        public string TargetCommandBarSiteId => "EditorView.ConcordanceSearchViewPart";

        public string Category => StringResources.Category_Editor_TMWindow;

        public string Text => StringResources.AddNewTermAction_Name;

        public string TooltipText => StringResources.AddNewTermAction_Name;

        public ActionSize Size => ActionSize.Small;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(AddNewTermAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    class AddNewTermAction : AbstractAction
    {
        readonly IEventAggregator _eventAggregator;
        readonly ITerminologyProviderViewerWrapper _wrapper;
        readonly IEditorService _editorService;
        /// <summary>
        /// Not readonly because it is assigned in OnInit rather than in the constructor, so Execute
        /// depends on OnInit having run first.
        /// </summary>
        ConcordanceSearchCanAddTermCondition _condition;
        
        public AddNewTermAction(IEventAggregator eventAggregator, ITerminologyProviderViewerWrapper wrapper, IEditorService editorService)
        {
            _eventAggregator = eventAggregator;
            _wrapper = wrapper;
            _editorService = editorService;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // Execute reads the selections and the active document from this same instance, so the
            // enabled state and the data sent describe the same state.
            _condition = new ConcordanceSearchCanAddTermCondition(_wrapper, _eventAggregator, _editorService);
            EnabledCondition = _condition;
        }

        public override void Execute()
        {
            // A null source stays null through the null-conditional call. The target is trimmed
            // only when it is non-empty, so "  term " becomes "term" and an empty or null target
            // is passed on unchanged.
            var source = _condition.CurrentSourceSelection?.Trim();
            var target = _condition.CurrentTargetSelection;

            if (!string.IsNullOrEmpty(target))
            {
                target = target.Trim();
            }

            ITermbaseProvider termbaseProvider = _condition.ActiveDocument.TermbaseProvider;
            // The false flag is the only difference from QuickAddNewTermAction, which publishes
            // the same event with true.
            _eventAggregator.Publish(new TermbaseWindowAddTermEvent(false, source, target, termbaseProvider));
        }
    }
}
