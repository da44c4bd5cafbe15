/*
 * Adds a "quick add new term" command to the right-click menu of the concordance search view part.
 * QuickAddNewTermActionInfo supplies the command's metadata and names QuickAddNewTermAction as the
 * type to run. On init, the action creates a ConcordanceSearchCanAddTermCondition as its enabled
 * condition. On execute, it publishes a TermbaseWindowAddTermEvent with the trimmed source and
 * target selections, the active document's termbase provider and a true first flag, the only
 * difference from AddNewTermAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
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

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    class QuickAddNewTermActionInfo : IActionMetaData
    {
        public string Id => "QuickAddNewTermAction";
        public string Text => StringResources.QuickAddNewTermAction_Name;
        public string TooltipText => StringResources.QuickAddNewTermAction_Name;

        public Icon Icon => ImageResources.QuickAddNewTerm;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.LocalRightClickMenu;

        public string TargetCommandBarSiteId => "EditorView.ConcordanceSearchViewPart";

        public string Category => StringResources.Category_Editor_TMWindow;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(QuickAddNewTermAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    class QuickAddNewTermAction : AbstractAction
    {
        readonly IEventAggregator _eventAggregator;
        readonly IEditorService _editorService;
        readonly ITerminologyProviderViewerWrapper _wrapper;
        /// <summary>
        /// Assigned in OnInit, so Execute must not run before initialisation, or this field is
        /// still null.
        /// </summary>
        ConcordanceSearchCanAddTermCondition _condition;

        public QuickAddNewTermAction(IEventAggregator eventAggregator, IEditorService editorService, ITerminologyProviderViewerWrapper wrapper)
        {
            _eventAggregator = eventAggregator;
            _editorService = editorService;
            _wrapper = wrapper;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // One condition instance serves two roles: it sets the enabled state and supplies the
            // selections and document that Execute reads.
            _condition = new ConcordanceSearchCanAddTermCondition(_wrapper, _eventAggregator, _editorService);
            EnabledCondition = _condition;
        }

        public override void Execute()
        {
            // The source is trimmed through a null-conditional call, so null stays null. The
            // target is trimmed only when non-empty, so "  word  " becomes "word".
            var source = _condition.CurrentSourceSelection?.Trim();
            var target = _condition.CurrentTargetSelection;

            if (!string.IsNullOrEmpty(target))
            {
                target = target.Trim();
            }

            ITermbaseProvider termbaseProvider = _condition.ActiveDocument.TermbaseProvider;
            // The true flag marks the quick variant. Source, target and termbase provider are
            // passed exactly as read above.
            _eventAggregator.Publish(new TermbaseWindowAddTermEvent(true, source, target, termbaseProvider));
        }
    }
}
