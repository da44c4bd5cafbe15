using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
	/// <summary>
	/// The popup of the three markup display modes (show markup, no markup, show original): Create puts it in a ribbon
	/// group as a menu of the three mode actions, whose current action is the mode last selected; the mode actions
	/// select themselves in it when they apply their mode or find it applied to the active editor.
	/// </summary>
	internal class TrackChangesSelectViewModePopup : ITrackChangesSelectViewModePopup
	{
		private const string PopupId = "ReviewAction_TrackChanges_SelectViewMode";

		private static readonly string[] ModeActionIds =
		{
			"ReviewAction_TrackChanges_ShowMarkup",
			"ReviewAction_TrackChanges_NoMarkup",
			"ReviewAction_TrackChanges_ShowOriginal"
		};

		private ICommandBarDynamicActionMenu _menu;

		/// <summary>
		/// The mode action selected last; null until one is.
		/// </summary>
		public IDynamicAction SelectedAction { get; private set; }

		public void Create(IRibbonGroup group, IStudioWindow studioWindow)
		{
			_menu = StudioPluginManager.Resolve<IInternalUIFactory>().CreateCommandBarDynamicActionMenu(studioWindow, PopupId, ModeActionIds);
			group.Add(_menu);
			ShowSelectedAction();
		}

		public void SelectAction(IDynamicAction action)
		{
			SelectedAction = action;
			ShowSelectedAction();
		}

		private void ShowSelectedAction()
		{
			if (_menu == null || SelectedAction == null)
			{
				return;
			}

			var item = _menu.Actions.FirstOrDefault(commandBarAction => commandBarAction.Action.Id == SelectedAction.Id);
			if (item != null)
			{
				_menu.CurrentAction = item;
			}
		}
	}
}
