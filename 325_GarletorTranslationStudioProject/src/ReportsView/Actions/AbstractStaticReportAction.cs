/*
 * Base for static report commands. It keeps the studio window and looks up ReportsViewService from
 * the active view's service context on each access, returning null whenever the active view's Id
 * is not "ReportsView".
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView.Actions
{
	abstract class AbstractStaticReportAction : AbstractStaticAction
	{
		private readonly IStudioWindow _studioWindow;

		protected AbstractStaticReportAction(IStudioWindow studioWindow)
		{
			_studioWindow = studioWindow;
		}

		protected IReportsViewService ReportsViewService
		{
			get
			{
				var viewReference = _studioWindow.ActiveView;

				return viewReference.Id != "ReportsView"
					? null
					: viewReference.View.ViewSite.ServiceContext.GetService(typeof (IReportsViewService))
						as IReportsViewService;
			}
		}
	}
}
