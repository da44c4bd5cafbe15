using Garletor.Desktop.Platform.Services;
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Settings;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
	/// <summary>
	///  Represents a keyboard shortcut settings page category
	/// </summary>
    [UserSettingsPageCategory(Id = "General.KeyboardShortcutSettingsPageCategory",
                               Name = "KeyboardShortcuts_Category",
                               Description = "KeyboardShortcuts_Category_Description",
                               Icon = "Keyboard_Icon",
                               InsertAfter = "General.ColorsSettingsPageCategory")]
	public class KeyboardShortcutsSettingsPageCategory : AbstractSettingsPageCategory
	{
		private readonly IActionService _actionService;
		private readonly IMessageService _messageService;

		public KeyboardShortcutsSettingsPageCategory(IActionService actionService, IMessageService messageService)
		{
			_actionService = actionService;
			_messageService = messageService;
		}

		/// <summary>
		/// Builds one shortcut page per command category plus a general page holding every
		/// changeable action, and lists the general page first.
		/// </summary>
		protected override void OnInit(ISettingsPageCategorySite site)
		{
            // we need to make a categorised list of the actions
		    IDictionary<string, KeyboardShortcutsGeneralSettingsPage> categoryShortcuts = new Dictionary<string, KeyboardShortcutsGeneralSettingsPage>();
            // Every page receives the full action collection, while AddAction decides which
            // actions the page shows.
            ActionInfoCollection actions = _actionService.Actions;

            // add a general settings page to return all
            AddGeneralSettingsPage(categoryShortcuts, actions);

            foreach (IActionInfo action in actions)
            {
                // we only want to include shortcuts that can be changed
                if (action.CanChangeShortcuts)
                {
                    // if the category key already exists in the dictionary, then add our action to the existing
                    // settings page
                    if (categoryShortcuts.ContainsKey(action.Category))
                    {
                        categoryShortcuts[action.Category].AddAction(action);
                    }
                    else // create a new page for the new category
                    {
                        KeyboardShortcutsGeneralSettingsPage shortcutsPage = new KeyboardShortcutsGeneralSettingsPage(action.Category, actions, _actionService, _messageService);
                        shortcutsPage.AddAction(action);
                        categoryShortcuts.Add(action.Category, shortcutsPage);
                    }
                }
            }

            // we now have a dictionary of our shortcuts with their categories
            List<string> categories = new List<string>(categoryShortcuts.Keys);
		    // The comparer puts the general key first and orders the remaining categories with the
		    // culture-sensitive string.Compare.
		    categories.Sort(new GeneralStringComparer());
		    // Page ids come from sorted position. With the general page plus categories "B" and
		    // "A", the ids are KeyboardShortcutsPage0 (general), KeyboardShortcutsPage1 ("A") and
		    // KeyboardShortcutsPage2 ("B").
		    for (int index = 0; index < categories.Count; index++)
		    {
                string category = categories[index];
                // we add our settings pages for our keyboard shortcut categories
                AddSettingsPage(new SettingsPageReference(categoryShortcuts[category], "KeyboardShortcutsPage" + index ,category, category, HelpID_Desktop.Options_Keyboard_Shortcuts));
                // Sorting happens after registration and acts on the same page object that was
                // just registered.
                categoryShortcuts[category].SortActions();
		    }
		}

	    private void AddGeneralSettingsPage(IDictionary<string, KeyboardShortcutsGeneralSettingsPage> categoryShortcuts, ActionInfoCollection actions)
	    {
	        // This is added before the loop, so an action whose category equals this key goes into
	        // this page instead of making Add throw on a duplicate key.
	        categoryShortcuts.Add(StringResources.GeneralSettings_Name, GetAllShortcutsSettingsPage(actions));
	    }

        private KeyboardShortcutsGeneralSettingsPage GetAllShortcutsSettingsPage(ActionInfoCollection actions)
        {
            KeyboardShortcutsGeneralSettingsPage generalPage = new KeyboardShortcutsGeneralSettingsPage(StringResources.KeyboardShortCutGeneralSettings_Name, actions, _actionService, _messageService);
            
            foreach (IActionInfo action in actions)
            {
                if (action.CanChangeShortcuts)
                {
                    generalPage.AddAction(action);
                }
            }

            return generalPage;
        }

	    private class GeneralStringComparer : Comparer<string>
	    {
            /// <summary>
            /// Static Equals tolerates null. A null category still reaches string.Compare, which
            /// sorts null before any string.
            /// </summary>
            public override int Compare(string x, string y)
            {
                if (Equals(x,y))
                {
                    return 0;
                }

                // make sure the general category appears first
                if (Equals(x,StringResources.GeneralSettings_Name))
                {
                    return -1;
                }
                if (Equals(y, StringResources.GeneralSettings_Name))
                {
                    return 1;
                }

                // Evaluate comparison
                return string.Compare(x, y);
            }
        }
	}
}
