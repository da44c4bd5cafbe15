using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation
{
	/// <summary>
	/// Defines methods required for managing monitoring of view operations
	/// </summary>
	public interface IViewRegistryOperator
	{
		/// <summary>
		/// Returns an IEnumerable of the IViews currently open in Studio
		/// </summary>
		/// <returns></returns>
		IEnumerable<IView> GetViews();

		/// <summary>
		/// Initializes the view part controller for each view - allows to create or modify view part controllers before they are used
		/// (e.g. before calling GetViewParts(), RegisterViewPartCommandBarExtensions() etc)
		/// </summary>
		void InitializeIntegrationControllers();

		/// <summary>
		/// Gets a list of actions corresponding to global or local (view level) keyboard shortcuts
		/// </summary>
		IEnumerable<IActionInfo> GetShortCutActionsForViews(IStudioWindow studioWindow, IEventAggregator eventAggregator, IMessageService messageService);
	}
}
