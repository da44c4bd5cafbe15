/*
 * Describes the translation memory panel as a dockable part of the editor view. It provides a
 * fixed identifier, a title, description and icon from resources, and the panel type that
 * ViewPartType names. Layouts holds one placement per editor configuration, keyed by
 * TargetConfigurationId, with a docking side, sizes and an optional insertion point or new tab
 * group. Id, TargetViewId, TargetViewName, Flags and ViewPartType have no setters, while Title,
 * Description and Icon can be reassigned after construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;
namespace Garletor.TranslationStudio.Editor. TranslationMemory
{
	internal class TranslationMemoryViewPartMetadata : IViewPartMetadata
	{
        /// <summary>
        /// Fixed identifier of the same dotted form as the value that the InsertAfter entries below
        /// name.
        /// </summary>
        public String Id => "EditorView.TranslationMemoryViewPart";
        public String Title { get; set; } = StringResources.TranslationMemoryViewPart_Name;
        public String Description { get; set; } = StringResources.TranslationMemoryViewPart_Description;
        public Icon Icon { get; set; } = ImageResources.TranslationMemoryViewPart_Icon;
        public String TargetViewId => "EditorView";
        public String TargetViewName => Garletor.Desktop.Platform.StringResources.EditorView_Name;

        /// <summary>
        /// The list is built once per instance. All four entries ask for 500 by 250 and allow a
        /// minimum of 200 by 150, so they differ only in configuration, side and grouping.
        /// </summary>
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; }
            = new List<DockingViewPartLayoutInfo>
        {
            {
                new DockingViewPartLayoutInfo
                {
                    // default gives the DockingGroupStyle member whose value is zero, not a chosen
                    // style.
                    PreferredGroupStyle = default(DockingGroupStyle),
                    TargetConfigurationId = "EditorView_TranslationConfiguration",
                    PreferredLocation = DockedLocation.Top,
                    PreferredHeight = 250,
                    PreferredWidth = 500,
                    MinimumWidth = 200,
                    MinimumHeight = 150
                }
            },
            {
                new DockingViewPartLayoutInfo
                {
                    PreferredGroupStyle = default(DockingGroupStyle),
                    TargetConfigurationId = "EditorView_ReviewConfiguration",
                    PreferredLocation = DockedLocation.Right,

                    InsertAfter = "EditorView.MessagesViewPart",

                    PreferredHeight = 250,
                    PreferredWidth = 500,
                    MinimumWidth = 200,
                    MinimumHeight = 150
                }
            },
            {
                new DockingViewPartLayoutInfo
                {
                    PreferredGroupStyle = default(DockingGroupStyle),
                    TargetConfigurationId = "EditorView_SignOffConfiguration",
                    PreferredLocation = DockedLocation.Right,

                    InsertAfter = "EditorView.MessagesViewPart",

                    PreferredHeight = 250,
                    PreferredWidth = 500,
                    MinimumWidth = 200,
                    MinimumHeight = 150
                }
            },
            {
                new DockingViewPartLayoutInfo
                {
                    // Unlike the other three entries, this one sets no InsertAfter and instead
                    // asks for a new group whose parent is a tab group.
                    PreferredGroupStyle = default(DockingGroupStyle),
                    TargetConfigurationId = "EditorView_AlternativeTranslationConfiguration",
                    PreferredLocation = DockedLocation.Right,
                    ParentGroupStyle = DockingGroupStyle.TabGroup,
                    CreateNewGroup = true,
                    PreferredHeight = 250,
                    PreferredWidth = 500,
                    MinimumWidth = 200,
                    MinimumHeight = 150
                }
            }
        };


        public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.None;
        public Type ViewPartType { get { return typeof(TranslationMemoryViewPart); } }
    }
}
