/*
 * Describes the file list view part to the desktop platform: its identifier, the Files view that
 * hosts it, its display text and icon, the type to instantiate and a single preferred docking
 * layout. The Singleton flag marks the part as single-instance.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
    class FileListViewPartMetadata : IViewPartMetadata
    {
        public string Id => "FilesView_FileListViewPart";

        public string TargetViewId => "FilesView";

        public string TargetViewName => Garletor.Desktop.Platform.StringResources.FilesView_Name;

        public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.Singleton;

        public string Title { get; set; } = StringResources.FileListViewPart_Name;

        public string Description { get; set; } = StringResources.FileListViewPart_Description;

        /// <summary>
        /// The icon reuses the project attributes view part's image resource rather than one of its
        /// own.
        /// </summary>
        public System.Drawing.Icon Icon { get; set; } = ImageResources.ProjectsView_ProjectAttributesViewPart_Icon;

        public System.Type ViewPartType => typeof(FileListViewPart);

        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
        {
            new DockingViewPartLayoutInfo
            {
                PreferredLocation = DockedLocation.DockedBottom,
                TargetConfigurationId = string.Empty
            }
        };
    }
}
