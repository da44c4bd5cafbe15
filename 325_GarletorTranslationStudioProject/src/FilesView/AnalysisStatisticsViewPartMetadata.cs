/*
 * Describes the analysis statistics view part to the platform: a fixed id, the files view that
 * hosts it, the type to instantiate and one docking layout. Title, description and icon start from
 * resources but can be replaced through their setters, while the other members always return the
 * same values.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
    internal class AnalysisStatisticsViewPartMetadata : IViewPartMetadata
    {
        #region IViewPartMetadata Members

        public string Id
        {
            get
            {
                // The confirmation statistics metadata names this exact string as its InsertAfter
                // target, so the two must stay in step.
                return "FilesView_AnalysisStatisticsViewPart";
            }
        }

        public string TargetViewId
        {
            get
            {
                // Same host id as the other files-view metadata classes.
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

        public string Title { get; set; } = StringResources.FilesView_AnalysisStatisticsViewPart_Name;

        public string Description { get; set; } = StringResources.FilesView_AnalysisStatisticsViewPart_Description;

        public Icon Icon { get; set; } = ImageResources.FilesView_AnalysisStatisticsViewPart_Icon;

        public System.Type ViewPartType
        {
            get
            {
                return typeof(AnalysisStatisticsViewPart);
            }
        }

        public IEnumerable<DockingViewPartLayoutInfo> Layouts
        {
            get;
        } = new List<DockingViewPartLayoutInfo>
                                                             {
                                                                 new()
                                                                     {
                                                                         // A single layout: bottom location, tab-or-tile
                                                                         // grouping, 300 preferred height, minimums of 200
                                                                         // wide and 150 high, placed after the file details
                                                                         // part, with an empty configuration id.
                                                                         PreferredGroupStyle = DockingGroupStyle.TabOrTile,
                                                                         PreferredHeight = 300,
                                                                         PreferredLocation = DockedLocation.Bottom,
                                                                         MinimumWidth = 200,
                                                                         MinimumHeight = 150,
                                                                         InsertAfter = "FilesView_FileDetailsViewPart",
                                                                         TargetConfigurationId = string.Empty
                                                                     }
                                                             };

        #endregion
    }
}
