using System;
using System.Drawing;

namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Popup holding actions, separators and keyed text items. The key is also the displayed label;
    /// a null value hides the item, as HideTextItem does.
    /// </summary>
    public interface ICustomActionsPopupControl
    {
        /// <summary>
        /// Popup Title
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Popup Subtitle
        /// </summary>
        string Subtitle { get; set; }

        /// <summary>
        /// Popup Title icon
        /// </summary>
        Icon TitleIcon { get; set; }

        /// <summary>
        /// Adds an action
        /// </summary>
        /// <param name="action">Action to add</param>
        void AddAction(IAction action);

        /// <summary>
        /// Adds a separator
        /// </summary>
        void AddSeparator();

        /// <summary>
        /// Adds a text item
        /// </summary>
        /// <param name="key">Text to show</param>
        /// <param name="value">Value of the text item or null to hide the item</param>
        /// <param name="icon">Item icon</param>
        void AddTextItem(string key, string value, Icon icon = null);

        /// <summary>
        /// Updates the value of a text item
        /// </summary>
        /// <param name="key">Text to show next to the value</param>
        /// <param name="value">Value of the text item or null to hide the item</param>
        void UpdateTextItem(string key, string value);

        /// <summary>
        /// Hides a text item
        /// </summary>
        /// <param name="key">Text to show next to the value</param>
        void HideTextItem(string key);
    }
}
