/*
 * Wraps a list of structure context infos read-only. Any item's ColorChanged is raised again as
 * the collection's own ColorChanged, with the collection as sender and empty arguments.
 */
using Garletor.TranslationStudio.Api.Editor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.Api
{
    public class StructureContextInfoCollection : ReadOnlyCollection<IStructureContextInfo>
    {
        public event EventHandler ColorChanged;


        public StructureContextInfoCollection(IList<IStructureContextInfo> list)
            : base(list)
        {
            // Only items present at construction are watched; items added to the wrapped list
            // later raise nothing here.
            foreach (IStructureContextInfo info in list)
            {
                info.ColorChanged += new EventHandler(info_ColorChanged);
            }
        }

        void info_ColorChanged(object sender, EventArgs e)
        {
            if (ColorChanged != null)
            {
                ColorChanged(this, EventArgs.Empty);
            }
        }

    }
}
