/*
 * Registers the file attributes view part with the platform: a fixed id, the files view host, the
 * part type and one docking layout. Title, description and icon default to resources but have
 * setters; the remaining members return constants.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
    internal class FileAttributesViewPartMetadata : IViewPartMetadata
    {
        #region IViewPartMetadata Members
        public string Id
        {
            get
            {
                // Identifies this part; other layouts can name this string in InsertAfter to be
                // placed relative to it.
                return "FilesView_FileAttributesViewPart";
            }
        }

        public string TargetViewId
        {
            get
            {
                return "FilesView";
            }
        }

        public string TargetViewName
        {
            get
            {
                return Garletor.Desktop.Platform.StringResources.FilesView_Name;
            }
        }

        public ViewPartMetadataFlags Flags
        {
            get
            {
                return ViewPartMetadataFlags.None;
            }
        }

        public string Title { get; set; } = StringResources.FilesView_FileAttributesViewPart_Name;

        public string Description { get; set; } = StringResources.FilesView_FileAttributesViewPart_Description;

        public Icon Icon { get; set; } = ImageResources.FilesView_FileAttributesViewPart_Icon;

        public System.Type ViewPartType
        {
            get
            {
                return typeof(FileAttributesViewPart);
            }
        }

        public IEnumerable<DockingViewPartLayoutInfo> Layouts
        {
            get;
        } = new List<DockingViewPartLayoutInfo>
                                             {
                                                 new()
                                                     {
                                                         // Unlike the two statistics layouts, this one sets
                                                         // no minimum width or height, so only tab-or-tile
                                                         // grouping, 300 preferred height and bottom location
                                                         // are given; it is placed after the task history
                                                         // part, named by its Id string.
                                                         PreferredGroupStyle = DockingGroupStyle.TabOrTile,
                                                         PreferredHeight = 300,
                                                         PreferredLocation = DockedLocation.Bottom,
                                                         InsertAfter = "FilesView_TaskHistoryViewPart",
                                                         TargetConfigurationId = string.Empty
                                                     }
                                             };

        #endregion
    }
}
