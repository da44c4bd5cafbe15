/*
 * Describes the quality estimate view part to the platform: its id, the editor view it belongs to,
 * its title, description and icon from resources, and TqeViewPart as the type to create.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor.TQE
{
    internal class TqeViewPartMetadata : IViewPartMetadata
    {
        public string Id => "EditorView.TqeViewPart";

        public string TargetViewId => "EditorView";

        public string TargetViewName => Garletor.Desktop.Platform.StringResources.EditorView_Name;

        public string Title { get; set; } = StringResources.TQE_ViewPartName;

        public string Description { get; set; } = StringResources.TQEViewPart_Description;

        public Icon Icon { get; set; } = ImageResources.TqeViewPart_Icon;

        public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.None;

        /// <summary>
        /// A single layout docks it on the left as a tab, preferring a width of 300 and no smaller
        /// than 200 wide or 150 high, unpinned, with an empty target configuration id.
        /// </summary>
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
        {
            new DockingViewPartLayoutInfo
            {
                PreferredLocation = DockedLocation.DockedLeft,
                PreferredGroupStyle = DockingGroupStyle.TabControl,
                PreferredWidth = 300,
                MinimumWidth = 200,
                MinimumHeight = 150,
                Pinned = false,
                TargetConfigurationId = string.Empty
            }
        };

        public Type ViewPartType => typeof(TqeViewPart);
    }
}
