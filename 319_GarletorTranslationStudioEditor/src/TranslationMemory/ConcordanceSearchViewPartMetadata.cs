/*
 * Describes the concordance search view part to the desktop platform. It gives the part's id, the
 * editor view it belongs to, its title, description and icon, and the ConcordanceSearchViewPart
 * type to create. It also says where the part docks in each of two editor configurations.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
    class ConcordanceSearchViewPartMetadata : IViewPartMetadata
    {
        public string Id => "EditorView.ConcordanceSearchViewPart";
        public string TargetViewId => "EditorView";
        public string TargetViewName => Garletor.Desktop.Platform.StringResources.EditorView_Name;
        public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.None;
 
        /// <summary>
        /// Title, description and icon can be set, and their defaults come from the resources.
        /// </summary>
        public string Title { get; set; } = StringResources.ConcordanceViewPart_Name;
        public string Description { get; set; } = StringResources.ConcordanceViewPart_Description;
        public System.Drawing.Icon Icon { get; set; } = ImageResources.ConcordanceViewPart_Icon;

        public System.Type ViewPartType => typeof(ConcordanceSearchViewPart);
        
        /// <summary>
        /// Each layout applies to the editor configuration named by its TargetConfigurationId. The
        /// translation configuration docks the part at the bottom and the alternative one docks it
        /// on the right, both as a tab after the translation memory view part.
        /// </summary>
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
        {
            new DockingViewPartLayoutInfo
            {
                // Both layouts prefer 500 by 250 and allow no less than 200 by 150.
                PreferredGroupStyle = DockingGroupStyle.TabGroup,
                PreferredLocation = DockedLocation.Bottom,
                PreferredHeight = 250,
                PreferredWidth = 500,
                MinimumWidth = 200,
                MinimumHeight = 150,
                InsertAfter = "EditorView.TranslationMemoryViewPart",
                TargetConfigurationId = "EditorView_TranslationConfiguration"
            },
            new DockingViewPartLayoutInfo
            {
                PreferredGroupStyle = DockingGroupStyle.TabGroup,
                PreferredLocation = DockedLocation.Right,
                PreferredHeight = 250,
                PreferredWidth = 500,
                MinimumWidth = 200,
                MinimumHeight = 150,
                InsertAfter = "EditorView.TranslationMemoryViewPart",
                TargetConfigurationId = "EditorView_AlternativeTranslationConfiguration"
            }
        };
    }
}
