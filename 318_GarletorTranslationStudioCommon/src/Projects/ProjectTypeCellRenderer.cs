/*
 * Turns a project type cell value into display text for a data list row. GetText checks the cell
 * value and the row's object, then maps each type to a resource string. Migrated projects instead
 * show their origin, and packages show a name taken from their convertor id.
 */
using Garletor.Platform.UI.DataListControl;
using static Garletor.Platform.UI.DataListControl.DataList;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Projects;
using System;
using System.Linq;

namespace Garletor.TranslationStudio.Common.Projects
{
  /// <summary>
  /// Converts a project type enum value into its string for a DataList cell
  /// </summary>
  internal class ProjectTypeCellRenderer : DefaultCellRenderer
  {
    /// <summary>
    /// Returns the text for the cell. Returns String.Empty when the data is not
    /// a project type or the type is not recognised.
    /// </summary>
    /// <param name="row"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    protected override string GetText(DataListRow row, object data)
    {
      // An empty cell results both when the value is not a ProjectType and when the row's object
      // is not a ProjectListItem, since every case below reads the project from that item.
      if (!(data is ProjectType))
        return string.Empty;

      ProjectType projectType = (ProjectType)data;
	    ProjectListItem projectListItem = row.DataObject.Obj as ProjectListItem;
			if (projectListItem == null)
			{
				return "";
			}
      switch (projectType)
      {
        case ProjectType.PluginMigratedFromCloud:
          return projectListItem.Project.ProjectOrigin;

        case ProjectType.ImportedFromProjectPackage:
          // Secure imports get their own label; other imports share the downloaded label with
          // SecureProjectPackage.
          if (projectListItem.Project.IsSecure)
            return StringResources.ProjectType_SecureProjectFromLanguageCloud;

          return StringResources.ProjectType_DownloadedFromLanguageCloud;

        case ProjectType.SecureProjectPackage:
          return StringResources.ProjectType_DownloadedFromLanguageCloud;

        case ProjectType.Standard:
          return StringResources.ProjectType_Standard;

        case ProjectType.InPlace:
          return StringResources.ProjectType_InPlace;

        case ProjectType.ImportedFromStudio:
          return StringResources.ProjectType_ImportedFromStudio;

        case ProjectType.ImportedFromTMS:
          return StringResources.ProjectType_ImportedFromTMS;

        case ProjectType.ImportedFromTeamWorks:
          return StringResources.ProjectType_ImportedFromTeamWorks;

        case ProjectType.ImportedFromWorldServer:
          return StringResources.ProjectType_ImportedFromWorldServer;

        case ProjectType.Server:
          return StringResources.ProjectType_Server;

        case ProjectType.Package:
          return MakeNameFromConvertorId(projectListItem.Project.PackageConvertor);

				case ProjectType.PackageSavedToCloud:
					return StringResources.ProjectType_PackageSavedToCloud;

				case ProjectType.ImportedFromCloud:
					return StringResources.ProjectType_ImportedFromLanguageCloud;
			
				// Any other value shows as an empty cell.
				default:
          return string.Empty;
      }
    }

    private string MakeNameFromConvertorId(string packageConvertorId)
    {
      if (string.IsNullOrEmpty(packageConvertorId))
        return StringResources.ProjectType_ImportedFromUnknown;

      // Keeps the text after the last dot, so "a.b.PackageX" gives "PackageX"; removing empty
      // entries skips a trailing dot, so "a.b." gives "b".
      string[] splitConvertorId = packageConvertorId.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
      if (splitConvertorId.Length > 0)
        return splitConvertorId.Last();

      // Reached only when the id is all dots, such as "..", which is returned unchanged.
      return packageConvertorId;
    }
  }
}
