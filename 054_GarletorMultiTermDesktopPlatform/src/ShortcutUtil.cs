/*
 * Formats tooltip text for actions: the action's tooltip, or its text with ampersands removed,
 * gets the primary shortcut appended in parentheses, rendered by the Keys type converter in the
 * current UI culture.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal static class ShortcutUtil
	{
		public static string GetShortcutText(Keys shortcut)
		{
			var keysConverter = TypeDescriptor.GetConverter(typeof(Keys));
            return keysConverter.ConvertToString(null, CultureInfo.CurrentUICulture, shortcut);
        }

		public static string GetTooltipText(IStudioWindow window, IAction action)
		{
			string actionText = string.IsNullOrEmpty(action.ToolTipText) ?
				SanitizeActionText(action.Text) :
				action.ToolTipText;

			Keys shortcut = window.ActionService.GetPrimaryShortcut(action.Id);
			// Example: text "&Save" with Ctrl+S assigned becomes "Save (Ctrl+S)" in an English UI
			// culture; with Keys.None only "Save" is returned.
			if (shortcut != Keys.None)
			{
				string shortcutText = GetShortcutText(shortcut);
				return String.Format("{0} ({1})", actionText, shortcutText);
			}

			return actionText;
		}

		private static string SanitizeActionText(string text)
		{
			return text.Replace("&", "");
		}
	}
}
