/*
 * Registers a small concordance-window command that sends the selected concordance text to the
 * add-term flow of the active document's termbase. The metadata class places the command on the
 * concordance search view part's command bar, fixes its shortcut and points the host at the action
 * type. The action builds its enabling condition in OnInit. Execute then reads the source
 * selection, target selection and termbase provider from that same condition object, so OnInit
 * must have run before Execute.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Terminology;
using Garletor.TranslationStudio.Editor.TranslationMemory.Actions.Conditions;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    class QuickAddNewTermInConcordanceActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id
        {
            get
            {
                // The host identifies this command by this string. It differs from the class name,
                // so any lookup of the command has to use this exact value.
                return "QuickAddNewTermAction";
            }

        }

        public string Text
        {
            get
            {
                return StringResources.QuickAddNewTermAction_Name;
            }
        }
        public string TooltipText
        {
            get
            {
                return StringResources.QuickAddNewTermAction_Name;
            }
        }

        public Icon Icon
        {
            get
            {
                return ImageResources.QuickAddNewTerm;
            }
        }

        public ActionSize Size
        {
            get
            {
                return ActionSize.SmallOnly;
            }
        }

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get
            {
                return PluginTargetCommandBarSiteType.DockableWindow;
            }
        }

        public string TargetCommandBarSiteId
        {
            get
            {
                // Must match the id of the concordance search view part's command bar, or the
                // button will not appear there.
                return "EditorView.ConcordanceSearchViewPart";
            }
        }
        public string Category
        {
            get
            {
                return StringResources.Category_Editor_TMWindow;
            }
        }
        public bool CanChangeShortcut
        {
            get
            {
                // Users cannot rebind the shortcut for this command.
                return false;
            }
        }
        public bool VisibleToUsers => true;

        public Type ActionType => typeof(QuickAddNewTermInConcordanceAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();


        #endregion
    }

    class QuickAddNewTermInConcordanceAction : AbstractAction
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IEditorService _editorService;
        private readonly ITerminologyProviderViewerWrapper _wrapper;
        private readonly IAddNewTermEventPublisher _eventPublisher;
        /// <summary>
        /// Stays null until OnInit creates it. Execute reuses it as its only source of selection
        /// and document state.
        /// </summary>
        private ConcordanceSearchCanAddTermCondition _condition;

        public QuickAddNewTermInConcordanceAction(IEventAggregator eventAggregator, IEditorService editorService, ITerminologyProviderViewerWrapper wrapper, IAddNewTermEventPublisher eventPublisher)
        {
            _eventAggregator = eventAggregator;
            _editorService = editorService;
            _wrapper = wrapper;
            _eventPublisher = eventPublisher;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The condition gets the terminology wrapper, event aggregator and editor service so
            // it can follow changes to the selection and the document. Assigning it to
            // EnabledCondition lets the base class drive Enabled from it.
            _condition = new ConcordanceSearchCanAddTermCondition(_wrapper, _eventAggregator, _editorService);
            EnabledCondition = _condition;
        }

        public override void Execute()
        {
            // Only the source selection is trimmed; the target is passed on exactly as selected. A
            // null source selection stays null because of the ?. operator. The true argument below
            // is handed to the publisher unchanged.
            var source = _condition.CurrentSourceSelection?.Trim();
            var target = _condition.CurrentTargetSelection;

            ITermbaseProvider termbaseProvider = _condition.ActiveDocument.TermbaseProvider;
            _eventPublisher.PublishAddNewTermEvents(source, target, true, termbaseProvider);
        }
    }
}
