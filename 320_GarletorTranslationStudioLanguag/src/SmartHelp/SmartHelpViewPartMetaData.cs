/*
 * Registration data for the help panel. Title, description and icon default to resources but are
 * settable, and the panel is created as SmartHelpViewPart for every view and configuration ("*").
 * Its single layout docks it on the right as an unpinned tab, preferring 400 wide by 200 high,
 * with 150 as the minimum on each side. The flag asks the host to hide the panel where it does not
 * apply.
 */
using Garletor.Desktop.Platform;

using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.LanguageCloud.SmartHelp
{
    public class SmartHelpViewPartMetaData : IViewPartMetadata
    {
        /// <inheritdoc />
        public string Id => "SmartHelpViewPart";

        /// <inheritdoc />
        public string Title { get; set; } = StringResources.SmartHelp_Title;

        /// <inheritdoc />
        public string Description { get; set; } = StringResources.SmartHelp_Description;

        /// <inheritdoc />
        public Icon Icon { get; set; } = ImageResources.SmartHelpIcon;

        /// <inheritdoc />
        public string TargetViewId => "*";

        /// <inheritdoc />
        public string TargetViewName => string.Empty;

        /// <inheritdoc />
        public Type ViewPartType => typeof(SmartHelpViewPart);

        /// <inheritdoc />
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>()
        {
            new DockingViewPartLayoutInfo()
            {
                PreferredGroupStyle = DockingGroupStyle.Tabbed,
                PreferredLocation = DockedLocation.Right,
                PreferredHeight = 200,
                PreferredWidth = 400,
                MinimumWidth = 150,
                MinimumHeight = 150,
                Pinned = false,
                TargetConfigurationId = "*"
            }
        };

        /// <inheritdoc />
        public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.HideWhenNotApplicable;
    }
}
