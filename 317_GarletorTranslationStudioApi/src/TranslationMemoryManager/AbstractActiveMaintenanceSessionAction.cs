/*
 * Base for view actions whose Enabled state follows whether the translation memory management
 * service has an active maintenance session. OnInitView fetches the service and subscribes to its
 * change event, and each event re-evaluates Enabled through IsActionEnabled.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
    public abstract class AbstractActiveMaintenanceSessionAction : AbstractViewAction
	{
		private ITranslationMemoryManagementService _service;

		protected override void OnInitView(IViewReference view)
		{
			_service = view.Window.ServiceContext.GetService<ITranslationMemoryManagementService>();
			_service.ActiveMaintenanceSessionChanged += _service_ActiveMaintenanceSessionChanged;
		}

		public ITranslationMemoryManagementService Service
		{
			get { return _service; }
		}

		public IMaintenanceSession ActiveMaintenanceSession
		{
			get { return _service.ActiveMaintenanceSession; }
		}

		protected virtual bool IsActionEnabled()
		{
			// The _service null check keeps this usable before OnInitView has run.
			return _service != null && _service.ActiveMaintenanceSession != null;
		}

		protected void UpdateAction()
		{
			Enabled = IsActionEnabled();
		}

		/// <summary>
		/// An override that skips the base call leaves Enabled unchanged when the session changes.
		/// </summary>
		protected virtual void OnActiveMaintenanceSessionChanged()
		{
			UpdateAction();
		}

		private void _service_ActiveMaintenanceSessionChanged(object sender, System.EventArgs e)
		{
			OnActiveMaintenanceSessionChanged();
		}
	}
}
