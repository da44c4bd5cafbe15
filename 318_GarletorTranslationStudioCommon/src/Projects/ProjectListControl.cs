using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Platform.UI.DataListControl;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.Projects
{
	/// <summary>
	/// Lists projects in the program's data list, a row each (the columns its view shows), the current project in
	/// bold and overdue and disabled projects in their colours.
	/// </summary>
	public class ProjectListControl : DataList
	{
		public ProjectListControl(IProjectManagementService projectManagementService)
		{
			ProjectManagementService = projectManagementService;
			Dock = DockStyle.Fill;
			RowFormatter = new ProjectRowFormatter(this);
		}

		/// <summary>The service whose current project the list shows in bold.</summary>
		public IProjectManagementService ProjectManagementService { get; }

		/// <summary>The projects the list shows.</summary>
		public IEnumerable<IProject> Projects
		{
			get => ((IList<ProjectListItem>)DataSource ?? new List<ProjectListItem>()).Select(item => item.Project);
			set => DataSource = value?.Select(project => new ProjectListItem(project)).ToList();
		}

		/// <summary>The row's project.</summary>
		public IProject GetProject(DataListRow row)
		{
			return (row?.Item as ProjectListItem)?.Project;
		}
	}
}
