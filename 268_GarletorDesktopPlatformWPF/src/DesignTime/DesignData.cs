/*
 * Supplies a wizard window view model with one sample page, filled with placeholder text and an
 * icon, for design-time binding.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Garletor.Desktop.Platform.WPF.Wizard.Framework;
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.Desktop.Platform.WPF.DesignTime
{
	[ExcludeFromCodeCoverage]
	public static class DesignData
	{
		#region Properties
		/// <summary>
		/// The getter is expression-bodied, so each access builds a new view model.
		/// </summary>
		public static WizardWindowViewModel WizardViewModel => GetViewModel();
		#endregion

		#region Private Methods
		private static WizardWindowViewModel GetViewModel()
		{
			// Both constructor dependencies are null, so only the title and the pages set here are
			// available in the designer.
			var viewModel = new WizardWindowViewModel(null, null) {WizardTitle = "Mock wizard title"};

			var page = new DesignTimeWizardPageViewModel()
			{
				IsAvailable = true,
				Title = "Mock page title",
				Description = "Mock page description: Lorem ipsum dolor sit amet, consectetur adipiscing elit, " +
				              "sed do eiusmod tempor incididunt ut labore et dolore magna aliqua. Ut enim ad minim veniam, " +
				              "quis nostrud exercitation ullamco laboris nisi ut aliquip ex ea commodo consequat.",
				Icon = new Icon(DesignTimeResources.DesignTimePageIcon, 48, 48)
			};

			var pages = new List<IWizardPageVM>() {page};

			viewModel.Initialize(pages, null, new WizardConfiguration());

			return viewModel;
		}
		#endregion
	}
}
