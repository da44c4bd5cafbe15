using System;
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	/// <summary>
	/// The filter picker of the maintenance view's filter tool bar: the filters of the active maintenance session's
	/// language direction, its current filter selected. Picking one makes it the direction's current filter. Empty and
	/// disabled while no session is active.
	/// </summary>
	internal class FilterDropDownControl : ComboBox
	{
		private ITranslationMemoryManagementService _service;
		private ITranslationMemoryLanguageDirectionManagementObject _languageDirection;
		private bool _filling;

		public FilterDropDownControl()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			DisplayMember = nameof(INamedTmFilter.Name);
			Width = 200;
			Name = "FilterDropDown";
		}

		/// <summary>
		/// Follows the service's active maintenance session from now on.
		/// </summary>
		public void Setup(ITranslationMemoryManagementService service)
		{
			_service = service;
			_service.ActiveMaintenanceSessionChanged += Service_ActiveMaintenanceSessionChanged;
			Follow(_service.ActiveMaintenanceSession?.TmLanguageDirectionManagementObject);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (!_filling && _languageDirection != null && SelectedItem is INamedTmFilter filter)
			{
				_languageDirection.CurrentFilter = filter;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _service != null)
			{
				_service.ActiveMaintenanceSessionChanged -= Service_ActiveMaintenanceSessionChanged;
				Follow(null);
			}
			base.Dispose(disposing);
		}

		private void Service_ActiveMaintenanceSessionChanged(object sender, EventArgs e)
		{
			Follow(_service.ActiveMaintenanceSession?.TmLanguageDirectionManagementObject);
		}

		private void Follow(ITranslationMemoryLanguageDirectionManagementObject languageDirection)
		{
			if (_languageDirection != null)
			{
				_languageDirection.AvailableFiltersChanged -= LanguageDirection_FiltersChanged;
				_languageDirection.CurrentFilterChanged -= LanguageDirection_FiltersChanged;
			}
			_languageDirection = languageDirection;
			if (_languageDirection != null)
			{
				_languageDirection.AvailableFiltersChanged += LanguageDirection_FiltersChanged;
				_languageDirection.CurrentFilterChanged += LanguageDirection_FiltersChanged;
			}
			Fill();
		}

		private void LanguageDirection_FiltersChanged(object sender, EventArgs e)
		{
			Fill();
		}

		/// <summary>
		/// Lists the direction's filters again, its current filter selected.
		/// </summary>
		private void Fill()
		{
			_filling = true;
			try
			{
				BeginUpdate();
				Items.Clear();
				if (_languageDirection != null)
				{
					foreach (INamedTmFilter filter in _languageDirection.AvailableFilters)
					{
						Items.Add(filter);
					}
					SelectedItem = _languageDirection.CurrentFilter;
				}
				Enabled = _languageDirection != null;
			}
			finally
			{
				EndUpdate();
				_filling = false;
			}
		}
	}
}
