/*
 * Defines a project list column bound to each project's Guid, with a schedule control that draws
 * its header and cells.
 */
using System.Windows.Forms;
using Garletor.Platform.UI.DataListControl;

namespace Garletor.TranslationStudio.Common.Projects
{
	public class ProjectScheduleDataListColumn : DataListColumn
	{
		public ProjectScheduleDataListColumn(ProjectListControl list)
		{
			Name = StringResources.ProjectScheduleDataListColumn_Name;
			DataMember = "Guid";
			// One instance serves as both header control and cell renderer, so the header and the
			// cells use the same object.
			var scheduleControl = new ProjectScheduleDataListHeaderControl(list);
			HeaderControl = scheduleControl;
			CellRenderer = scheduleControl;
			AlwaysShowToolTip = true;
		}
	}
}
