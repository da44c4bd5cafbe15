/*
 * Builds the ribbon's quick-insert group. CreateInsertGroup wraps an apply-quick-tag-from-list
 * action as the group's lead command bar item and exposes it through
 * ApplyListToSelectionCommandBarItem. It then adds twenty-one character, break, custom and
 * auto-insert-tags actions, reordered by CreateInLineMatrix, and finally adds the group to the
 * tab. That property stays null until CreateInsertGroup has run.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions.AutoInsertTags;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions;
using Garletor.Desktop.Logger;
using System.Collections.Generic;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Ribbons
{
	public class QuickInsertGroupBuilder
	{
		private readonly IRibbonTab _ribbonTab;
		private readonly IEditorService _editorService;
		private readonly IStudioWindow _studioWindow;
		private readonly ITelemetryService _telemetryService;
		private readonly IInternalUIFactory _internalUIFactory;
        private readonly IHelpService _helpService;

        public QuickInsertGroupBuilder(IRibbonTab ribbonTab, IEditorService editorService, IStudioWindow studioWindow, ITelemetryService telemetryService, IInternalUIFactory internalUIFactory, IHelpService helpService)
        {
            _ribbonTab = ribbonTab;
            _editorService = editorService;
            _studioWindow = studioWindow;
			_telemetryService = telemetryService;
            _internalUIFactory = internalUIFactory;
            _helpService = helpService;
        }

        public ICommandBarAction ApplyListToSelectionCommandBarItem { get; private set; }

		public void CreateInsertGroup()
		{

            var applyQuickTagFromListToSelectionAction = new ApplyQuickTagFromListToSelection(_editorService, _helpService);

            // The command bar item created here is passed to CreateRibbonGroup below, so it must
            // exist before the group is built.
            ApplyListToSelectionCommandBarItem = _ribbonTab.CreateCommandBarAction(applyQuickTagFromListToSelectionAction);

            // Order matters: CreateInLineMatrix splits this list into three consecutive runs, one
            // per row position.
            var dynamicActions = new List<IDynamicAction> {
                new EmDashAction(_editorService),
                new EnDashAction(_editorService),
                new NonBreakingHyphenAction(_editorService),
                new OptionalHyphenAction(_editorService),
                new NonBreakingSpaceAction(_editorService),
                new SoftBreakAction(_editorService),
                new EuroAction(_editorService),
                new CopyrightAction(_editorService),
                new RegisteredAction(_editorService),
                new TrademarkAction(_editorService),
                new Custom0Action(_editorService),
                new Custom1Action(_editorService),
                new Custom2Action(_editorService),
                new Custom3Action(_editorService),
                new Custom4Action(_editorService),
                new Custom5Action(_editorService),
                new Custom6Action(_editorService),
                new Custom7Action(_editorService),
                new Custom8Action(_editorService),
                new Custom9Action(_editorService),
                new AutoInsertTagsAction(_editorService, _telemetryService, LogProvider.GetLogger<AutoInsertTagsAction>())
            };

			var quickInsertCommandBarGroup = _internalUIFactory.CreateRibbonGroup(_studioWindow, "QuickInsertRibbonGroup", StringResources.QuickInsertRibbonGroup, ApplyListToSelectionCommandBarItem);

            foreach (var commandBarAction in CreateInLineMatrix(dynamicActions))
            {
				quickInsertCommandBarGroup.Add(commandBarAction);
            }
			_ribbonTab.Add(quickInsertCommandBarGroup);
		}

		private static IEnumerable<IDynamicAction> CreateInLineMatrix(IList<IDynamicAction> items)
		{
			// layout 3 rows wise
			var result = new IDynamicAction[items.Count];
			var source = 0;
			// Each outer pass writes one run of consecutive source items into every third slot,
			// starting at the pass index. With the 21 items here, items 0–6 go to slots 0,3,…,18,
			// items 7–13 to slots 1,4,…,19, and items 14–20 to slots 2,5,…,20. The three index
			// sets split the slots by remainder mod 3, so each slot is written once for any count.
			// With 4 items, slots 0 and 3 take items 0 and 1, slot 1 takes item 2, and slot 2
			// takes item 3.
			for (var outer = 0; outer < 3; outer++)
			{
				for (var inner = outer; inner < items.Count; inner += 3)
				{
					result[inner] = items[source++];
				}
			}
			return result;
		}

	}
}
