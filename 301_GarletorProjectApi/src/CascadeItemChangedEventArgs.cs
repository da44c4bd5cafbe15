/*
 * Event data carrying the cascade item before and after a change; both values are fixed at
 * construction because the setters are private.
 */
using System;

namespace Garletor.ProjectApi
{
    public class CascadeItemChangedEventArgs : EventArgs
    {
        public CascadeItemChangedEventArgs(ProjectCascadeItem oldCascadeItem,
            ProjectCascadeItem newCascadeItem)
        {
            OldCascadeItem = oldCascadeItem;
            NewCascadeItem = newCascadeItem;
        }

        public ProjectCascadeItem OldCascadeItem { get; private set; }
        public ProjectCascadeItem NewCascadeItem { get; private set; }
    }
}
