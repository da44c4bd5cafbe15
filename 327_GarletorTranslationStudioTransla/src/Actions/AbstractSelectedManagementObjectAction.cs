/*
 * Base for view actions that work on the item selected in the translation memory explorer. When
 * its view is initialised it subscribes to the explorer's selection-changed event. Each selection
 * change recomputes whether the action is shown and enabled. A selection that is not a
 * TManagementObject counts as no selection, so the action is hidden and disabled.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	public abstract class AbstractSelectedManagementObjectAction<TManagementObject> : AbstractViewAction
		where TManagementObject : class, IManagementObject
	{
		private readonly ITranslationMemoryManagementService _translationMemoryManagementService;

		protected AbstractSelectedManagementObjectAction(IStudioWindow studioWindow,
														 ITranslationMemoryManagementService translationMemoryManagementService)
			: base(studioWindow)
		{
			_translationMemoryManagementService = translationMemoryManagementService;
		}

		protected override string ViewId
		{
			get { return "TranslationMemoryManagerView"; }
		}

		protected override void OnInitView(IView view)
		{
			_translationMemoryManagementService.TranslationMemoryManagerView.TranslationMemoryExplorer.SelectedNodeChanged += TranslationMemoryExplorer_SelectedNodeChanged;
			UpdateAction();
		}

		protected virtual void UpdateAction()
		{
			// Available and Enabled always move together, so the action is either shown and usable
			// or neither.
			bool isAvailable = _translationMemoryManagementService != null && SelectedManagementObject != null;
			Available = isAvailable;
			Enabled = isAvailable;
		}

		public TManagementObject SelectedManagementObject
		{
			get
			{
				// The null-conditional chain and the 'as' cast both yield null, for a missing link
				// or a selection of another type, and UpdateAction treats null as unavailable.
				return _translationMemoryManagementService
						?.TranslationMemoryManagerView
						?.TranslationMemoryExplorer
						?.SelectedManagementObject as TManagementObject;
			}
		}

		private void TranslationMemoryExplorer_SelectedNodeChanged(object sender, System.EventArgs e)
		{
			UpdateAction();
		}
	}
}
