/*
 * Describes the messages panel to the desktop platform's view-part system. It supplies a fixed id,
 * the editor view the panel attaches to, the type to create, and resource-based title, description
 * and icon. It also lists one docking layout for each of four editor configurations. Every layout
 * places the panel after the comments panel with the same sizes, and only the translation
 * configuration docks it on the right instead of the bottom.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor.Messages
{
    internal class MessagesViewPartMetadata : IViewPartMetadata
    {
        /// <summary>
        /// The id follows the same "EditorView.&lt;part&gt;" pattern that the layouts use in
        /// InsertAfter to name the comments panel.
        /// </summary>
        public string Id { get { return "EditorView.MessagesViewPart"; } }
        public string TargetViewId { get { return "EditorView"; } }
        /// <summary>
        /// The fully qualified name picks the platform's resource class, whichever class the
        /// unqualified StringResources used below resolves to.
        /// </summary>
        public string TargetViewName { get { return Garletor.Desktop.Platform.StringResources.EditorView_Name; } }
        public ViewPartMetadataFlags Flags { get { return ViewPartMetadataFlags.None; } }
        public Type ViewPartType { get { return typeof(MessagesViewPart); } }
        /// <summary>
        /// Unlike the fixed members above, these are settable and start from resources when the
        /// instance is created.
        /// </summary>
        public string Title { get; set; } = StringResources.MessagesViewPart_Name;
        public string Description { get; set; } = StringResources.MessagesViewPart_Description;
        public Icon Icon { get; set; } = ImageResources.MessagesViewPart_Icon;


        /// <summary>
        /// The getter-only list is built once per instance and exposed only as IEnumerable.
        /// </summary>
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>()
        {
            new DockingViewPartLayoutInfo()
                {
                // Only this translation layout docks right; the other three dock at the bottom.
                PreferredLocation = DockedLocation.Right,
                PreferredGroupStyle = DockingGroupStyle.Normal,
                PreferredHeight = 250,
                PreferredWidth = 500,
                MinimumWidth = 200,
                MinimumHeight = 150,
                InsertAfter = "EditorView.CommentsViewPart",
                TargetConfigurationId = "EditorView_TranslationConfiguration",
            },
            new DockingViewPartLayoutInfo()
                {
                PreferredLocation = DockedLocation.Bottom,
                PreferredGroupStyle = DockingGroupStyle.Normal,
                PreferredHeight = 250,
                PreferredWidth = 500,
                MinimumWidth = 200,
                MinimumHeight = 150,
                InsertAfter = "EditorView.CommentsViewPart",
                TargetConfigurationId = "EditorView_ReviewConfiguration",
            },
            new DockingViewPartLayoutInfo()
                {
                PreferredLocation = DockedLocation.Bottom,
                PreferredGroupStyle = DockingGroupStyle.Normal,
                PreferredHeight = 250,
                PreferredWidth = 500,
                MinimumWidth = 200,
                MinimumHeight = 150,
                InsertAfter = "EditorView.CommentsViewPart",
                TargetConfigurationId = "EditorView_SignOffConfiguration",
            },
             new DockingViewPartLayoutInfo()
                {
                PreferredLocation = DockedLocation.Bottom,
                PreferredGroupStyle = DockingGroupStyle.Normal,
                PreferredHeight = 250,
                PreferredWidth = 500,
                MinimumWidth = 200,
                MinimumHeight = 150,
                InsertAfter = "EditorView.CommentsViewPart",
                TargetConfigurationId = "EditorView_AlternativeTranslationConfiguration",
            }

        };
    }
}
