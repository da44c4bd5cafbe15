/*
 * Describes the term recognition view part for the desktop platform's EditorView. It gives two
 * layouts keyed by editor configuration id. Both create a new Messages-style group under the
 * Editor group and are inserted after the messages view part. The part docks at the bottom in the
 * translation configuration and floats in the alternative one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor.Terminology
{
    internal class TermRecognitionViewPartMetadata : IViewPartMetadata
    {
        /// <summary>
        /// TermBaseSearchViewPartMetadata uses this exact string as its InsertAfter target, so
        /// changing it moves or breaks the placement of that part.
        /// </summary>
        public string Id => "EditorView.MultiTermRecognitionViewPart";

        public string Title { get; set; } = StringResources.TermRecognitionViewPart_Name;

        public string Description { get; set; } = StringResources.TermRecognitionViewPart_Description;

        public Icon Icon { get; set; } = ImageResources.TermRecognitionViewPart_Icon;

        /// <summary>
        /// Each entry applies only to the configuration named by its TargetConfigurationId. Unlike
        /// the search part's layouts, these set CreateNewGroup with an Editor parent group style.
        /// </summary>
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
                         {
                             new DockingViewPartLayoutInfo
                             {
                                 // Sizes repeat the search part's layouts: a preferred 250 by 250
                                 // and a minimum of 200 wide by 150 high.
                                 PreferredLocation = DockedLocation.Bottom,
                                 TargetConfigurationId = "EditorView_TranslationConfiguration",
                                 PreferredGroupStyle = DockingGroupStyle.Messages,
                                 ParentGroupStyle = DockingGroupStyle.Editor,
                                 CreateNewGroup = true,
                                 PreferredHeight = 250,
                                 PreferredWidth = 250,
                                 MinimumWidth = 200,
                                 MinimumHeight = 150,
                                 InsertAfter = "EditorView.MessagesViewPart"
                             },
                             new DockingViewPartLayoutInfo
                             {
                                 PreferredLocation = DockedLocation.Floating,
                                 TargetConfigurationId = "EditorView_AlternativeTranslationConfiguration",
                                 PreferredGroupStyle = DockingGroupStyle.Messages,
                                 ParentGroupStyle = DockingGroupStyle.Editor,
                                 CreateNewGroup = true,
                                 PreferredHeight = 250,
                                 PreferredWidth = 250,
                                 MinimumWidth = 200,
                                 MinimumHeight = 150,
                                 InsertAfter = "EditorView.MessagesViewPart"
                             }
                         };

        public string TargetViewId => "EditorView";

        public string TargetViewName => Garletor.Desktop.Platform.StringResources.EditorView_Name;

        public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.None;

        /// <summary>
        /// The type the platform uses for the view part this metadata describes.
        /// </summary>
        public Type ViewPartType => typeof(TermRecognitionViewPart);
    }
}
