/*
 * Supplies fixed metadata for the tips view part: identifiers and flags that never change, plus a
 * title, description and icon that start from resources and can be replaced.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.RalbeTia.ViewPart
{
    internal class TipsViewPartMetadata : IViewPartMetadata
    {
        /// <summary>
        /// Id, the target properties, Flags and ViewPartType are expression-bodied, so every read
        /// returns the same value and none of them can be reassigned.
        /// </summary>
        public string Id => "TipsViewPart";

        public string TargetViewId => "*";

        public string TargetViewName => string.Empty;

        /// <summary>
        /// Title, Description and Icon have setters, so callers may replace these resource defaults
        /// after construction.
        /// </summary>
        public string Title { get; set; } = StringResources.TipsViewPart_Name;

        public string Description { get; set; } = StringResources.TipsViewPart_Description;

        public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.Singleton;

        /// <summary>
        /// Ties this metadata to the TipsViewPart class that it describes.
        /// </summary>
        public Type ViewPartType => typeof(TipsViewPart);
        public Icon Icon { get; set; } = ImageResources.UsefulTips;


        /// <summary>
        /// A single layout applies to every configuration because its TargetConfigurationId is "*";
        /// it opens unpinned on the right, tabbed, 400 by 200, and cannot shrink below 150 by 150.
        /// </summary>
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>()
        {
            new DockingViewPartLayoutInfo()
            {
                PreferredGroupStyle = DockingGroupStyle.Tab,
                PreferredLocation = DockedLocation.Right,
                PreferredHeight = 200,
                PreferredWidth = 400,
                MinimumWidth = 150,
                MinimumHeight = 150,
                Pinned = false,
                TargetConfigurationId = "*"
            }
        };
    }
}
