/*
 * Describes the manager view's part to the platform: the view it joins (matched through
 * ManagerView's id constant), the class created for it, that only one instance is allowed, and the
 * one docking layout it starts with.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace MideLix.ProjectManagement.UI.View
{
    /// <summary>
    /// The manager view's part, in the view's centre.
    /// </summary>
    public class ProjectsManagerViewPartMetadata : IViewPartMetadata
    {
        public string Id => "ManagerView_ProjectsManagerViewPart";

        /// <summary>
        /// Reuses ManagerView's constant, so changing the view's id keeps this part attached to it.
        /// </summary>
        public string TargetViewId => ManagerView.ManagerViewId;

        public string TargetViewName => PluginResources.Manager_Name;

        public string Title { get; set; } = PluginResources.Manager_DetailsViewPart_Name;

        public string Description { get; set; } = PluginResources.Manager_DetailsViewPart_Description;

        public Icon Icon { get; set; } = PluginResources.cabinet;

        /// <summary>
        /// The platform creates this type; it resolves its view model only when its control is
        /// first requested.
        /// </summary>
        public Type ViewPartType => typeof(ProjectsManagerViewPart);

        public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.OnlyOneInstance;

        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new[] { new DockingViewPartLayoutInfo { PreferredLocation = DockedLocation.Center, TargetConfigurationId = string.Empty } };
    }
}
