using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// The texts of the command bar tools that tell an action's keyboard shortcut.
	/// </summary>
	internal static class ShortcutUtil
	{
		public static string GetShortcutText(Keys shortcut)
		{
			var keysConverter = TypeDescriptor.GetConverter(typeof(Keys));
			return keysConverter.ConvertToString(null, CultureInfo.CurrentUICulture, shortcut);
		}

		/// <summary>
		/// The action's own tooltip, or its text without '&amp;', with the primary shortcut in
		/// parentheses when one is bound, e.g. "Save (Ctrl+S)".
		/// </summary>
		public static string GetTooltipText(IActionService actionService, IAction action)
		{
			string actionText = string.IsNullOrEmpty(action.ToolTipText)
				? (action.Text ?? string.Empty).Replace("&", string.Empty)
				: action.ToolTipText;

			Keys shortcut = actionService.GetPrimaryShortcut(action.Id);
			if (shortcut != Keys.None)
			{
				return string.Format(CultureInfo.CurrentUICulture, "{0} ({1})", actionText, GetShortcutText(shortcut));
			}

			return actionText;
		}
	}
}
