/*
 * Groups shortcut rows under one category name and reorders them alphabetically by name. Rows are
 * added through the lazily created Shortcuts list. Sort then rebuilds that list by sorting the
 * names alone and mapping each sorted name back to its detail object.
 */
using System;

using System.Collections.Generic;


using System.Collections;

namespace Garletor.TranslationStudio.Plugins.ShowShortcuts

{
   class ActionCategory
    {
        private string _Name;
        private List<ShortcutDetail> _Shortcuts;

        public ActionCategory(string name)

        {

            _Name = name;

        }

        #region Properties

        public List<ShortcutDetail> Shortcuts
        {

            get
            {
                // The list is created on first read, so callers can Add without checking for null.
                if (this._Shortcuts == null)
                {
                    this._Shortcuts = new List<ShortcutDetail>();

                }

                return _Shortcuts;

            }

            set { _Shortcuts = value; }

        }

        /// <summary>

        /// Get or set the name of the category

        /// </summary>

        public string Name
        {

            get { return _Name; }

            set { _Name = value; }

        }

        #endregion

        /// <summary>
        /// Copies the names into an ArrayList and sorts them with the default comparer, which
        /// compares strings culture-sensitively. It then replaces _Shortcuts with a new list in
        /// that order. If a name repeats, every occurrence resolves to the first detail with that
        /// name.
        /// </summary>
        public void Sort()

        {

            System.Collections.ArrayList aList = new System.Collections.ArrayList();



            foreach (ShortcutDetail sd in this._Shortcuts)

            {

                aList.Add(sd.Name);

            }



            aList.Sort();



            List<ShortcutDetail> newShortcuts = new List<ShortcutDetail>();

            foreach (string str in aList)

            {

                newShortcuts.Add(GetShortcutDetail(str));

            }

            this._Shortcuts = newShortcuts;

        }



        /// <summary>
        /// Does a linear search by exact name equality and returns the first match, or null if none
        /// matches.
        /// </summary>
        private ShortcutDetail GetShortcutDetail(string name)

        {

            ShortcutDetail sct = null;



            foreach (ShortcutDetail s in this._Shortcuts)

            {

                if (s.Name == name)

                {

                    return s;

                }

            }



            return sct;

        }

    }



}
