/*
 * Describes the task history view part to the docking host. It gives the part's identity within
 * the projects view, its title, description and icon from resources, its one docking layout and
 * the view part type it describes.
 */
using Garletor.Desktop.Platform;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
    class ProjectTaskHistoryViewPartMetadata: IViewPartMetadata
    {
        public string Id => "ProjectsView_ProjectTaskHistoryViewPart";

        public string TargetViewId => "ProjectsView";

        public string TargetViewName => Garletor.Desktop.Platform.StringResources.ProjectsView_Name;

        public string Title { get; set; } = StringResources.ProjectsView_ProjectTaskHistoryViewPart_Name;

        public string Description { get; set; } = StringResources.ProjectsView_ProjectTaskHistoryViewPart_Description;

        public Icon Icon { get; set; } = ImageResources.ProjectsView_ProjectTaskHistoryViewPart_Icon;

        /// <summary>
        /// There is one layout: a tab group docked at the bottom with a preferred height of 300 and
        /// a minimum of 200 by 150, placed after the part whose Id is given in InsertAfter.
        /// </summary>
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>()
        {
            new DockingViewPartLayoutInfo()
            {
                PreferredGroupStyle = DockingGroupStyle.TabGroup,
                PreferredHeight = 300,
                MinimumWidth = 200,
                MinimumHeight = 150,
                PreferredLocation = DockedLocation.Bottom,
                InsertAfter = "ProjectsView_AnalysisStatisticsViewPart",
                TargetConfigurationId = string.Empty
            }
        };

        public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.None;

        /// <summary>
        /// Ties this metadata to ProjectTaskHistoryViewPart, whose constructor takes the cloud and
        /// selection services.
        /// </summary>
        public Type ViewPartType => typeof(ProjectTaskHistoryViewPart);
    }
}
