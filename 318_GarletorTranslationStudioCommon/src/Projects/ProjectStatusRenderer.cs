using Garletor.Platform.UI.DataListControl;
using static Garletor.Platform.UI.DataListControl.DataList;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Projects;

namespace Garletor.TranslationStudio.Common.Projects
{
  #region ProjectStatusRenderer
  /// <summary>
  /// Formats the "Status" column content of a data list control row.
  /// </summary>
  internal class ProjectStatusRenderer : DefaultCellRenderer
  {
    #region Methods

    /// <summary>
    /// Returns the formatted status of the row's project.
    /// </summary>
    /// <param name="row">Data list control row.</param>
    /// <param name="data">Cell data.</param>
    /// <returns>A string.</returns>
    protected override string GetText(DataListRow row, object data)
    {
      // The cast throws if the row holds anything but a ProjectListItem; the cell data argument is
      // not used, the status is read from the project itself.
      ProjectListItem projectListItem = (ProjectListItem)row.DataObject.Obj;
      return ProjectUtil.FormatProjectStatus(projectListItem.Project);
    }

    #endregion
  }
  #endregion
}
