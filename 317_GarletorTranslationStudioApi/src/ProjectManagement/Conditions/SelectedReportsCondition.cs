using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
	/// <summary>
	/// Condition to evaluate if there are selected reports
	/// </summary>
	public class SelectedReportsCondition : AbstractServiceContextAwareCondition
	{
		private IReportsViewService _reportsViewService;

		/// <summary>
		/// Overrides method in base class
		/// </summary>
		protected override void OnServiceContextChanged()
		{
			base.OnServiceContextChanged();
			// The handler is added each time the context changes, so a second change with the same
			// window would register it twice.
			ServiceContext.Window.ActiveViewChanged += Window_ActiveViewChanged;
			UpdateView();
		}

		/// <summary>
		/// SelectedReports Read-Only property for getting the currently selected reports
		/// </summary>
		public IReport[] SelectedReports
		{
			get
			{
				// An empty array rather than null lets callers read Length without a null check
				// when no reports view is active.
				return _reportsViewService == null ? new IReport[0] : _reportsViewService.SelectedReports;
			}
		}

		/// <summary>
		/// Overrides method in base class
		/// </summary>
		/// <returns>true if the condition is satisfied, false otherwise</returns>
		protected override bool GetValue()
		{
			return SelectedReports.Length > 0;
		}

		private void UpdateView()
		{
			if (_reportsViewService != null)
			{
				// Detaching before the field is reassigned keeps a previously active reports view
				// from still driving this condition.
				_reportsViewService.SelectedReportsChanged -= _reportsViewService_SelectedReportsChanged;
			}

			var view = ServiceContext.Window.ActiveView?.View;
			// TryGetService writes the out field directly, so on failure the else branch clears it
			// to null again.
			if (view != null && ServiceContext.Window.CheckActiveView("ReportsView") && view.ViewSite.ServiceContext.TryGetService<IReportsViewService>(out _reportsViewService))
			{
				_reportsViewService.SelectedReportsChanged += _reportsViewService_SelectedReportsChanged;
			}
			else
			{
				_reportsViewService = null;
			}
			// Recomputed on every view change because the selection may differ or no longer exist.
			UpdateValue();
		}

		private void Window_ActiveViewChanged(object sender, EventArgs e)
		{
			UpdateView();
		}

		private void _reportsViewService_SelectedReportsChanged(object sender, EventArgs e)
		{
			UpdateValue();
		}
	}
}
