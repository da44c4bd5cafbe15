using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
    /// <summary>
    /// Stores the metadata for a viewpart.
    /// </summary>
    internal class ProjectAttributesViewPartMetadata : IViewPartMetadata
    {
        /// <summary>
        /// The unique ID of the view part.
        /// </summary>
        public string Id
        {
            // Must stay stable and unique, since the platform identifies this view part by it.
            get { return "ProjectsView_ProjectAttributesViewPart"; }
        }

        /// <summary>
        /// The title of the view part, displayed to the user.
        /// </summary>
        public string Title { get; set; } = StringResources.ProjectsView_ProjectAttributesViewPart_Name;

        /// <summary>
        /// The description of the view part, displayed to the user if desired.
        /// </summary>
        public string Description { get; set; } = StringResources.ProjectsView_ProjectAttributesViewPart_Description;

        /// <summary>
        /// The icon to display for this view part.
        /// </summary>
        public Icon Icon { get; set; } = ImageResources.ProjectsView_ProjectAttributesViewPart_Icon;

        /// <summary>
        /// Gets the flags for this plug-in. These flags can be combined to indicate special features this view part has, which will affect how the platform uses it.
        /// </summary>
        public ViewPartMetadataFlags Flags
        {
            // Allows several instances of this part; each instance subscribes to its own events.
            get { return ViewPartMetadataFlags.CanBeShownMultipleTimes; }
        }

        /// <summary>
        /// Gets the ID of the target view for this view part. In this case, it is the ProjectsView.
        /// </summary>
        public string TargetViewId
        {
            get { return "ProjectsView"; }
        }

        /// <summary>
        /// Gets the name of the target view.
        /// </summary>
        public string TargetViewName
        {
            // Must name the view matching TargetViewId.
            get { return Garletor.Desktop.Platform.StringResources.ProjectsView_Name; }
        }

        /// <summary>
        /// Gets the recommended layout information for this view part.
        /// </summary>
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo> { new DockingViewPartLayoutInfo
            {
                // Docked as a tab at the bottom, placed after the task history part, with a
                // minimum of 200 by 150.
                PreferredGroupStyle = DockingGroupStyle.Tabbed,
                PreferredHeight = 300,
                MinimumWidth = 200,
                MinimumHeight = 150,
                PreferredLocation = DockedLocation.DockedBottom,
                InsertAfter = "ProjectsView_ProjectTaskHistoryViewPart",
                TargetConfigurationId = string.Empty // We specify an empty string for the configuration ID since we want to add this to the default configurations only.
            }
        };

        /// <summary>
        /// Gets the type that implements the view part, here <see cref="ProjectAttributesViewPart"/>.
        /// </summary>
        public System.Type ViewPartType
        {
            // Must match the class the platform instantiates for this metadata.
            get { return typeof(ProjectAttributesViewPart); }
        }
    }
}
