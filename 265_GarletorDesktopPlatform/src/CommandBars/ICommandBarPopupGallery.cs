using System.Collections.Generic;
using System.Drawing;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Command bar item that hosts a number of actions. 
	/// </summary> 
	public interface ICommandBarPopupGallery : ICommandBarItem
	{
        /// <summary>
        /// The text of the pop-up item
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// The icon of the pop-up item
        /// </summary>
        Icon Icon { get; set; }

        /// <summary>
        /// Adds all actions to pop-up
        /// </summary>
        void AddRange(IEnumerable<IAction> actions);

        /// <summary>
        /// Add items corresponding the specified actions into the given group
        /// </summary>
        void AddGroup(string id, string text, IEnumerable<string> items);

        /// <summary>
        /// Gives keyboard focus to the pop-up
        /// </summary>
        void SetFocus();

        /// <summary>
        /// Expands the pop-up to make all items available at once
        /// </summary>
        void DropDown();
	}
}
