/*
 * Exposes return-package creation as a manager command that works on whatever projects were last
 * selected. The constructor subscribes to project-selection events and caches each event's list.
 * CanExecute and Execute both pass that cached list to the helper, which decides eligibility and
 * performs the work.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Packaging.Helpers;

namespace Garletor.TranslationStudio.Packaging.Commands
{
	public class CreateReturnPackageCommand : AbstractManagerCommand, IManagerCommand
	{
		private readonly IReturnPackageHelper _returnPackageHelper;
		/// <summary>
		/// This stays null until the first SelectedProjectChangedEvent arrives, and it is handed to
		/// the helper as is.
		/// </summary>
		private IList<IProject> _selectedProjects;

		public CreateReturnPackageCommand(IReturnPackageHelper returnPackageHelper, IEventAggregator eventAggregator)
		{
			_returnPackageHelper = returnPackageHelper;

			eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectsChanged);
		}

		/// <summary>
		/// A new ManagerCommandInfo is built on every read of this property.
		/// </summary>
		public IManagerCommandInfo Info => new ManagerCommandInfo(
			ActionNames.CreateReturnPackage.ToString(),
			StringResources.CreateReturnPackageCommand_Name,
			StringResources.CreateReturnPackageCommand_ToolTip,
			7,
			Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox.IsFor.Package);

		public override bool CanExecute(object parameter)
		{
			return _returnPackageHelper.CanCreateReturnPackage(_selectedProjects);
		}

		public override void Execute(object parameter)
		{
			_returnPackageHelper.CreateReturnPackage(_selectedProjects);
		}

		private void OnSelectedProjectsChanged(SelectedProjectChangedEvent e)
		{
			_selectedProjects = e.SelectedProjects;
		}
	}
}
