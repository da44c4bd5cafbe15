/*
 * Describes the term base search view part to the desktop platform: its id, title, description and
 * icon, and the EditorView it belongs to. It also gives two docking layouts, one for each editor
 * configuration id. In the translation configuration the part docks at the bottom. In the
 * alternative translation configuration it floats. In both it is placed after the term recognition
 * view part, and ViewPartType names the class that is created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor.Terminology
{
    internal class TermBaseSearchViewPartMetadata : IViewPartMetadata
    {
        /// <summary>
        /// Fixed identifier of this view part. It differs from the ids that InsertAfter refers to,
        /// so it must be kept stable separately from them.
        /// </summary>
        public string Id => "Editor.MultiTermSearchViewPart";

        public string Title { get; set; } = StringResources.MultiTermSearchViewPart_Name;

        public string Description { get; set; } = StringResources.MultiTermSearchViewPart_Description;

        public Icon Icon { get; set; } = ImageResources.MultiTermSearchViewPart_Icon;

        /// <summary>
        /// The two layouts differ only in PreferredLocation and TargetConfigurationId, which pair
        /// Bottom with the translation configuration and Floating with the alternative one. Both
        /// insert after "EditorView.MultiTermRecognitionViewPart", the Id declared by
        /// TermRecognitionViewPartMetadata, so renaming that Id would break the placement here.
        /// </summary>
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
                                                                             {
                                                                                 new DockingViewPartLayoutInfo
                                                                                     {
                                                                                         // Docked at the bottom in the Messages group style,
                                                                                         // with a preferred size of 250 by 250 and a minimum
                                                                                         // size of 200 wide by 150 high.
                                                                                         PreferredGroupStyle = DockingGroupStyle.Messages,
                                                                                         PreferredLocation = DockedLocation.Bottom,
                                                                                         PreferredHeight = 250,
                                                                                         PreferredWidth = 250,
                                                                                         MinimumWidth = 200,
                                                                                         MinimumHeight = 150,
                                                                                         TargetConfigurationId = "EditorView_TranslationConfiguration",
                                                                                         InsertAfter = "EditorView.MultiTermRecognitionViewPart"
                                                                                     },
                                                                                 new DockingViewPartLayoutInfo
                                                                                     {
                                                                                         PreferredGroupStyle = DockingGroupStyle.Messages,
                                                                                         PreferredLocation = DockedLocation.Floating,
                                                                                         PreferredHeight = 250,
                                                                                         PreferredWidth = 250,
                                                                                         MinimumWidth = 200,
                                                                                         MinimumHeight = 150,
                                                                                         InsertAfter = "EditorView.MultiTermRecognitionViewPart",
                                                                                         TargetConfigurationId = "EditorView_AlternativeTranslationConfiguration"
                                                                                     }
                                                                             };

        /// <summary>
        /// Must match the view id used by TermRecognitionViewPartMetadata, so both parts attach to
        /// the same editor view.
        /// </summary>
        public string TargetViewId => "EditorView";

        public string TargetViewName => Garletor.Desktop.Platform.StringResources.EditorView_Name;
        
        public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.None;

        /// <summary>
        /// The type the platform uses for the view part this metadata describes.
        /// </summary>
        public Type ViewPartType => typeof(TermBaseSearchViewPart);
    }
}
