/*
 * Describes the assistant panel to the platform: its id, the editor view it attaches to, the part
 * type to create, and its title, description, icon and default docking layout.
 */
using Garletor.Desktop.Platform;

using Garletor.TranslationStudio.Api;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.AIAssistant
{
    class AIAssistantViewPartMetaData : IViewPartMetadata
    {
        public string Id
        {
            get { return TranslationStudioConstants.AIAssistant; }
        }

        public string TargetViewId
        {
            // The host view is named by a literal id, while its display name comes from the
            // platform's resources.
            get { return "EditorView"; }
        }

        public string TargetViewName
        {
            get { return Garletor.Desktop.Platform.StringResources.EditorView_Name; }
        }

        public Type ViewPartType
        {
            get { return typeof(AIAssistantViewPart); }
        }

        public ViewPartMetadataFlags Flags
        {
            get { return ViewPartMetadataFlags.None; }
        }

        public String Title { get; set; } = StringResources.AIAssistantTitle;

        /// <summary>
        /// Uses the same resource string as the title.
        /// </summary>
        public String Description { get; set; } = StringResources.AIAssistantTitle;
        public Icon Icon { get; set; } = ImageResources.TraodsCopilotAI;

        /// <summary>
        /// Has a single default layout: docked on the right as a tab, 300 wide, never smaller than
        /// 200 by 150, and not pinned.
        /// </summary>
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
        {
            new DockingViewPartLayoutInfo
            {
                PreferredLocation = DockedLocation.DockedRight,
                PreferredGroupStyle = DockingGroupStyle.Tabbed,
                PreferredWidth = 300,
                MinimumWidth = 200,
                MinimumHeight = 150,
                Pinned = false,
                TargetConfigurationId = string.Empty
            },
        };
    }
}
