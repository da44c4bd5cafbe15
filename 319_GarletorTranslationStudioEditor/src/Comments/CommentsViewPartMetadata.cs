using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;


namespace Garletor.TranslationStudio.Editor.Comments
{
    /// <summary>
    /// Metadata only: it names the Comments panel, the view it docks into and its per-layout
    /// placement; the panel itself is the type returned by ViewPartType.
    /// </summary>
    internal class CommentsViewPartMetadata : IViewPartMetadata
    {
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string Id
        {
            // Built from TargetViewId and the class name, so this reads
            // "EditorView.CommentsViewPart"; other parts can refer to this panel by that string,
            // much as InsertAfter here refers to the concordance search panel, so renaming
            // CommentsViewPart changes the identifier.
            get { return $"{TargetViewId}.{nameof(CommentsViewPart)}"; }
        }

        /// <summary>
        /// Gets the target view identifier.
        /// </summary>
        /// <value>The target view identifier.</value>
        public string TargetViewId
        {
            // Must match the identifier of the editor view; the layout configuration ids and the
            // InsertAfter value all start with this same "EditorView" prefix.
            get { return "EditorView"; }
        }

        /// <summary>
        /// Gets the name of the target view.
        /// </summary>
        /// <value>The name of the target view.</value>
        public string TargetViewName
        {
            // Taken from the platform's string resources, not this assembly's, because the name
            // belongs to the editor view rather than to this panel.
            get { return Garletor.Desktop.Platform.StringResources.EditorView_Name; }
        }

        /// <summary>
        /// Gets the preferred layout info.
        /// </summary>
        /// <value>The preferred layout info.</value>
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } =
            new List<DockingViewPartLayoutInfo>
            {
                new DockingViewPartLayoutInfo
                {
                    //preferences for the default Translation view
                    PreferredLocation = DockedLocation.Bottom,
                    PreferredGroupStyle = DockingGroupStyle.Tab,
                    PreferredHeight = 250,
                    PreferredWidth = 500,
                    InsertAfter = "EditorView.ConcordanceSearchViewPart",
                    MinimumWidth = 200,
                    MinimumHeight = 150,
                    TargetConfigurationId = "EditorView_TranslationConfiguration"
                },
                new DockingViewPartLayoutInfo
                {
                    //preferences for the default Review view
                    PreferredLocation = DockedLocation.Right,
                    PreferredGroupStyle = DockingGroupStyle.Tab,
                    PreferredHeight = 250,
                    PreferredWidth = 500,
                    MinimumWidth = 200,
                    MinimumHeight = 150,
                    TargetConfigurationId = "EditorView_ReviewConfiguration"
                },
                new DockingViewPartLayoutInfo
                {
                    //preferences for the default Sign-off view
                    PreferredLocation = DockedLocation.Right,
                    PreferredGroupStyle = DockingGroupStyle.Tab,
                    PreferredHeight = 250,
                    PreferredWidth = 500,
                    MinimumWidth = 200,
                    MinimumHeight = 150,
                    TargetConfigurationId = "EditorView_SignOffConfiguration"
                },
                new DockingViewPartLayoutInfo
                {
                    //preferences for the default Alternative Translation view
                    PreferredLocation = DockedLocation.Right,
                    PreferredGroupStyle = DockingGroupStyle.Tab,
                    PreferredHeight = 250,
                    PreferredWidth = 500,
                    InsertAfter = "EditorView.ConcordanceSearchViewPart",
                    MinimumWidth = 200,
                    MinimumHeight = 150,
                    TargetConfigurationId = "EditorView_AlternativeTranslationConfiguration"
                }
            };

        /// <summary>
        /// Gets the flags.
        /// </summary>
        /// <value>The flags.</value>
        public ViewPartMetadataFlags Flags
        {
            // No special behaviour is requested for this panel.
            get
            {
                return ViewPartMetadataFlags.None;
            }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; } = StringResources.CommentsViewPart_Name;

        /// <summary>
        /// Gets or sets the Comments view part description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; } = StringResources.CommentsViewPart_Description;

        /// <summary>
        /// Gets or sets the Comments view part icon.
        /// </summary>
        /// <value>The icon.</value>
        public Icon Icon { get; set; } = ImageResources.CommentsViewPart_Icon;

        /// <summary>
        /// Gets the implementation type this metadata describes.
        /// </summary>
        /// <value>The type of the view part.</value>
        public Type ViewPartType
        {
            // Ties this metadata to the panel class; Id also uses this class name, so the two must
            // change together.
            get { return typeof(CommentsViewPart); }
        }
    }
}
