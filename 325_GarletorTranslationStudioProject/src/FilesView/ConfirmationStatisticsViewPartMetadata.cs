/*
 * Describes the confirmation statistics view part: its fixed id, the files view that hosts it, the
 * type created for it and one bottom-docked layout. Title, description and icon are initialised
 * from resources and can be reassigned; the other members return constants.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
    internal class  ConfirmationStatisticsViewPartMetadata: IViewPartMetadata
    {
        #region IViewPartMetadata Members

        public string Id
        {
            get
            {
                return "FilesView_ConfirmationStatisticsViewPart";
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

        public string Title { get; set; } = StringResources.FilesView_ConfirmationStatisticsViewPart_Name;

        public string Description { get; set; } = StringResources.FilesView_ConfirmationStatisticsViewPart_Description;

        public Icon Icon { get; set; } = ImageResources.FilesView_ConfirmationStatisticsViewPart_Icon;

        public System.Type ViewPartType
        {
            get
            {
                return typeof(ConfirmationStatisticsViewPart);
            }
        }

        public IEnumerable<DockingViewPartLayoutInfo> Layouts
        {
            get;
        } = new List<DockingViewPartLayoutInfo>
                                             {
                                                 new()
                                                     {
                                                          // One layout whose InsertAfter names the analysis
                                                          // statistics part by its exact Id string; it shares
                                                          // that part's sizes: 300 preferred height and
                                                          // minimums of 200 wide and 150 high, docked at the
                                                          // bottom in tab-or-tile grouping.
                                                          PreferredGroupStyle = DockingGroupStyle.TabOrTile,
                                                          PreferredHeight = 300,
                                                          MinimumWidth = 200,
                                                          MinimumHeight = 150,
                                                          PreferredLocation = DockedLocation.Bottom,
                                                          InsertAfter = "FilesView_AnalysisStatisticsViewPart",
                                                          TargetConfigurationId = string.Empty
                                                     }
                                             };

        #endregion
    }
}
