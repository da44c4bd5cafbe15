/*
 * A popup with a title, subtitle and icon that lists actions, separators and text items. Text
 * items are keyed, so UpdateTextItem and HideTextItem reach one added earlier through AddTextItem,
 * whose icon defaults to null.
 */
using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface ICustomActionsPopupControl
    {
        string Title { get; set; }

        string Subtitle { get; set; }

        Icon TitleIcon { get; set; }

        void AddAction(IAction action);

        void AddSeparator();

        void AddTextItem(string key, string value, Icon icon = null);

        void UpdateTextItem(string key, string value);

        void HideTextItem(string key);
    }
}
