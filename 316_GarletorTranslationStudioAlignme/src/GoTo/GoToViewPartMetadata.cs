/*
 * Describes a dockable view part to the desktop platform: its fixed identifier, the alignment
 * editor view that hosts it, its display title, description and icon, the GoToViewPart class to
 * create, and one preferred docking layout.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.AlignmentEditor.GoTo
{
    internal class GoToViewPartMetadata : IViewPartMetadata
    {
        public string Id
        {
            get { return "AlignmentEditorGoToViewPart"; }
        }

        public string TargetViewId
        {
            // The view with this identifier hosts the part, and TargetViewName gives that view's
            // display name.
            get { return "AlignmentEditorView"; }
        }

        public string TargetViewName => PluginResources.AlignmentEditorView_Name;

        public string Title { get; set; } = StringResources.AlignmentEditorGoToViewPart_Name;

        public string Description { get; set; } = StringResources.AlignmentEditorGoToViewPart_Description;

        public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.None;

        public System.Type ViewPartType => typeof(GoToViewPart);

        public Icon Icon { get; set; } = ImageResources.GoToAlignmentAction_Icon;

        /// <summary>
        /// One layout entry: a tabbed side group docked on the right and not pinned, preferring 250
        /// wide by 450 high, with a minimum of 230 by 400.
        /// </summary>
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
        {
            new DockingViewPartLayoutInfo
            {
                PreferredGroupStyle = DockingGroupStyle.TabbedSide,
                PreferredLocation = DockedLocation.Right,
                PreferredHeight = 450,
                PreferredWidth = 250,
                MinimumWidth = 230,
                MinimumHeight = 400,
                Pinned = false,
                TargetConfigurationId = string.Empty
            }
        };
    }
}
