/*
 * Contract for a service that stores menu action models, returns batch tasks for a given project,
 * and raises events when the selected project or selected files change.
 */
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.ProjectApi;
using System;
using System.Collections.Generic;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IWonderlandActionService
    {
        event EventHandler SelectedProjectChanged;

        event EventHandler SelectedFilesChanged;

        bool AddAction(MenuControlActionModel model);

        List<MenuControlActionModel> GetActionsList();

        List<MenuControlActionModel> GetBatchTasks(IProject project);
	}
}
