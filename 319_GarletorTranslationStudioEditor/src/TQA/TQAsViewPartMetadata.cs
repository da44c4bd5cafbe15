/*
 * Describes the TQAs view part to the desktop platform: the editor view it belongs to, the class
 * to create, its title, description and icon taken from resources, and where it docks in each
 * editor configuration.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor.TQA
{
    class TQAsViewPartMetadata : IViewPartMetadata
    {
        #region IViewPartMetadata Members

        /// <summary>
        /// Constant identifier in the same "EditorView." form as the InsertAfter value used by the
        /// layouts below.
        /// </summary>
        public string Id
        {
            get { return "EditorView.TQAsViewPart"; }
        }

        public string TargetViewId
        {
            get { return "EditorView"; }
        }

        /// <summary>
        /// Display name of the target view, read from the platform's own string resources.
        /// </summary>
        public string TargetViewName
        {
            get { return Garletor.Desktop.Platform.StringResources.EditorView_Name; }
        }

        /// <summary>
        /// No special flags are requested.
        /// </summary>
        public ViewPartMetadataFlags Flags
        {
            get { return ViewPartMetadataFlags.None; }
        }

        public Type ViewPartType
        {
            get { return typeof(TQAsViewPart); }
        }

        /// <summary>
        /// Unlike the fixed properties above these are settable, with defaults read from resources
        /// when the object is created.
        /// </summary>
        public string Title { get; set; } = StringResources.TQAsViewPart_Name;

        public string Description { get; set; } = StringResources.TQAsViewPart_Description;

        public Icon Icon { get; set; } = ImageResources.TQAsViewPart_Icon;

        /// <summary>
        /// One layout per editor configuration, chosen by TargetConfigurationId. In the translation
        /// configuration the part docks at the bottom; in review, sign-off and alternative
        /// translation it docks on the right. Each is a tab placed after the comments view part,
        /// with a preferred size of 500 by 250 and a minimum of 200 by 150.
        /// </summary>
        public IEnumerable< DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo> 
        {
            new DockingViewPartLayoutInfo
            {
                PreferredLocation = DockedLocation.Bottom,
                PreferredGroupStyle = DockingGroupStyle.Tab,
                PreferredHeight = 250,
                PreferredWidth = 500,
                InsertAfter = "EditorView.CommentsViewPart",
                MinimumWidth=200,
                MinimumHeight = 150,
                TargetConfigurationId = "EditorView_TranslationConfiguration"
            },
            new DockingViewPartLayoutInfo
            {
                PreferredLocation = DockedLocation.Right,
                PreferredGroupStyle = DockingGroupStyle.Tab,
                PreferredHeight = 250,
                PreferredWidth = 500,
                MinimumWidth=200,
                MinimumHeight = 150,
                InsertAfter = "EditorView.CommentsViewPart",
                TargetConfigurationId = "EditorView_ReviewConfiguration"
            },
            new DockingViewPartLayoutInfo
            {
                PreferredLocation = DockedLocation.Right,
                PreferredGroupStyle = DockingGroupStyle.Tab,
                PreferredHeight = 250,
                PreferredWidth = 500,
                MinimumWidth=200,
                MinimumHeight = 150,
                InsertAfter = "EditorView.CommentsViewPart",
                TargetConfigurationId = "EditorView_SignOffConfiguration"
            },
            new DockingViewPartLayoutInfo
            {
                PreferredLocation = DockedLocation.Right,
                PreferredGroupStyle = DockingGroupStyle.Tab,
                PreferredHeight = 250,
                PreferredWidth = 500,
                InsertAfter = "EditorView.CommentsViewPart",
                MinimumWidth=200,
                MinimumHeight = 150,
                TargetConfigurationId = "EditorView_AlternativeTranslationConfiguration"
            }
    };

        #endregion
    }
}
