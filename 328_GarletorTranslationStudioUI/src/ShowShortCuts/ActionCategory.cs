/*
 * Holds a named group of shortcut details and can reorder them by name. The list is created on
 * first read of Shortcuts, and Sort rebuilds it by sorting the names and then looking each name up
 * again in the old list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.UI.ShowShortCuts
{
    class ActionCategory
    {
        private List<ShortcutDetail> _shortcuts;
        public ActionCategory(string name)
        {
            Name = name;
        }

        public List<ShortcutDetail> Shortcuts
        {
            get
            {
                if (_shortcuts == null)
                {
                    _shortcuts = new List<ShortcutDetail>();
                }
                return _shortcuts;
            }
            set { _shortcuts = value; }
        }

        public string Name { get; set; }

        /// <summary>
        /// Sort the actions alphabetically by name
        /// </summary>
        public void Sort()
        {
            //sort names list the sort shortcuts by name
            ArrayList names = new ArrayList();
            // Sort reads the backing field directly, so Shortcuts must have been read or set
            // before it is called.
            foreach (ShortcutDetail sd in _shortcuts)
            {
                names.Add(sd.Name);
            }
            names.Sort();

            List<ShortcutDetail> newList = new List<ShortcutDetail>();
            foreach (string name in names)
            {
                // Each name resolves to its first match in the old list, so two entries with the
                // same name both become that first entry.
                newList.Add(GetShortcutDetail(name));
            }
            _shortcuts = newList;
        }

        private ShortcutDetail GetShortcutDetail(string name)
        {
            ShortcutDetail match = null;
            foreach (ShortcutDetail sd in _shortcuts)
            {
                if (sd.Name == name)
                {
                    return sd;
                }
            }
            return match;
        }
    }
}
