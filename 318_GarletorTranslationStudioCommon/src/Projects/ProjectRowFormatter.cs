/*
 * Sets the font and text colour of each row in a ProjectListControl, finding the row's project
 * through the list. The row for the service's current project is drawn bold. Overdue and disabled
 * projects get their own colours, but only while HighlightOverdueProjects is on.
 */
using System.Drawing;
using Garletor.Platform.UI.DataListControl;
using static Garletor.Platform.UI.DataListControl.DataList;

namespace Garletor.TranslationStudio.Common.Projects
{
	/// <summary>
	/// Formats the list items.
	/// </summary>
	public class ProjectRowFormatter : DefaultRowFormatter
	{
		private readonly ProjectListControl _projectListControl;

		public ProjectRowFormatter(ProjectListControl list) : base(list)
		{
			_projectListControl = list;

			// Default True
			HighlightOverdueProjects = true;
			HighlightCurrentProject = true;
		}

      #region Properties

		public bool HighlightOverdueProjects { get; set; }
		public bool HighlightCurrentProject { get; set; }

      #endregion

		#region IRowFormatter Members

		/// <summary>
		/// Gets the font of the specified row.
		/// </summary>
		/// <param name="row">The row.</param>
		/// <returns>The cell font.</returns>
		public override Font GetFont(DataListRow row)
		{
			var font = base.GetFont(row);

			if (HighlightCurrentProject && _projectListControl.ProjectManagementService.CurrentProject == _projectListControl.GetProject(row))
			{
				// Builds a new bold font from the base font and leaves the base font unchanged.
				font = new Font(font, FontStyle.Bold);
			}

			return font;
		}

		public override Color GetForeColor(DataListRow row)
		{
			var project = _projectListControl.GetProject(row);
			var color = base.GetForeColor(row);

			// With this off, disabled projects keep the base colour too.
			if (!HighlightOverdueProjects)
			{
				return color;
			}
				
			if (ProjectUtil.IsProjectOverdue(project))
			{
				color = Constants.OverDueColor;
			}

			// This check comes after the overdue test, so a project that is both overdue and
			// disabled shows the disabled colour.
			if (project.IsProjectDisabled)
			{
				color = Constants.DisabledColor;
			}
				
			return color;
		}

		#endregion
	}
}
