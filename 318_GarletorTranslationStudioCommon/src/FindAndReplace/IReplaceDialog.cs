using System;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Common.FindAndReplace
{
    /// <summary>
    /// Raised when the search scope switches between source and target.
    /// </summary>
    public delegate void ApplyToSourceOrTargetChangedHandler(object sender, ApplyToSourceOrTargetEventArgs e);

    /// <summary>
    /// Supplies the side-by-side editor that searches should run in; called when needed, so it
    /// reflects the editor active at that time.
    /// </summary>
    public delegate SideBySideEditor GetActiveSideBySideEditor();

    /// <summary>
    /// Delegate for methods indicating the end of the search in the caller component
    /// </summary>
    /// <returns>true if it is the end of the search, false otherwise</returns>
    public delegate bool EndMatchesFoundDelegate();

    /// <summary>
    /// Reports a match as the edit control it was found in together with the matching content
    /// range.
    /// </summary>
    public delegate void MatchFoundHandler(IFrameworkEditControl view, ContentRange range);

    /// <summary>
    /// the interface for find and replace dialog
    /// </summary>
    public interface IFindAndReplaceDialog
    {
        /// <summary>
        /// The find tab of the dialog.
        /// </summary>
        FindControl FindControl { get; }

        /// <summary>
        /// The replace tab of the dialog.
        /// </summary>
        ReplaceControl ReplaceControl { get; }

        /// <summary>
        /// Positions the dialog relative to the given parent control.
        /// </summary>
        void SetInitialLocation(Control parent);

        /// <summary>
        /// Opens the dialog on the find tab.
        /// </summary>
        void ShowFindControl();

        /// <summary>
        /// Opens the dialog on the replace tab.
        /// </summary>
        void ShowReplaceControl();
    }

    /// <summary>
    /// One tab of the find and replace dialog, with its own expand state and settings.
    /// </summary>
    internal interface IFindAndReplaceTab
    {
        /// <summary>
        /// Whether the tab's content is shown.
        /// </summary>
        bool Expanded { get; }
        
        /// <summary>
        /// Height the content needs when expanded, used to size the dialog.
        /// </summary>
        int ContentHeight { get; }
        
        void Expand(bool expanded);
        /// <summary>
        /// The nullable flag leaves the target search choice as stored in preferences when null;
        /// the prepopulated strings seed the search and selection boxes.
        /// </summary>
        void LoadSettings(FindAndReplacePreferences preferences, 
                            bool? selectTargetSearch, string prepopulateSearchString, string prepopulateSelectionString);
        /// <summary>
        /// Writes the tab's current state back into preferences, so it pairs with LoadSettings.
        /// </summary>
        void SaveSettings(FindAndReplacePreferences preferences);
        void Activate();
        
        /// <summary>
        /// The buttons the dialog maps to Escape and Enter while this tab is active.
        /// </summary>
        IButtonControl GetCloseButton();
        IButtonControl GetFindButton();
    }
}
