/*
 * Describes the projects list view part to the desktop platform. It supplies its title,
 * description, ids, target view, docking layout and the type of view part to create.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
    class ProjectsListViewPartMetadata:IViewPartMetadata
    {
        public string Title { get; set; } = StringResources.ProjectsListViewPart_Name;
        public string Description { get; set; } = StringResources.ProjectsListViewPart_Description;
        public string Id => "ProjectsView_ProjectsListViewPart";
        public string TargetViewId => "ProjectsView";
        public string TargetViewName => Garletor.Desktop.Platform.StringResources.ProjectsView_Name;
        /// <summary>
        /// A single layout that docks the part on the left, with an empty target configuration id.
        /// </summary>
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>(new[] { new DockingViewPartLayoutInfo { PreferredLocation = DockedLocation.DockedLeft, TargetConfigurationId = string.Empty } });
        public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.Default;
        public Icon Icon { get; set; }
        /// <summary>
        /// The platform uses this type to create the part instance.
        /// </summary>
        public System.Type ViewPartType => typeof(ProjectsListViewPart);
    }
}
