/*
 * Tracks the entities met while reading reference content, together with a run style name, and
 * reports them to ReferenceContentProcessed subscribers as a ReferenceContent snapshot. PushState
 * saves the entity list, style name and subscribers on a stack and starts blank, so nested content
 * is tracked separately and raises no notifications until PopState restores the saved values.
 * Pushes and pops must be paired, because popping with nothing saved throws.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class ReferenceContentContext
    {
        /// <summary>
        /// This property is marked as virtual for the unit tests
        /// </summary>
        public virtual ReadOnlyCollection<Entity> TrackedEntities { get { return _trackedEntities.AsReadOnly(); } }
        private List<Entity> _trackedEntities;

        /// <summary>
        /// Each saved state is a ReferenceContentContext used only to hold the entity list, style
        /// name and subscribers.
        /// </summary>
        private readonly Stack<ReferenceContentContext> _states = new Stack<ReferenceContentContext>();
        public string RunStyleName { get; set; }

        public event Action<ReferenceContent> ReferenceContentProcessed;

        public ReferenceContentContext()
        {
            _trackedEntities = new List<Entity>();
        }

        public void Track(Entity entity)
        {
            _trackedEntities.Add(entity);
        }

        public Entity FindTrackedEntityByName(string entityName)
        {
            return TrackedEntities.FirstOrDefault(e => e.Name == entityName);
        }

        public void ClearTrackedEntities()
        {
            _trackedEntities.Clear();
            RunStyleName = null;
        }

        public int TrackedEntitiesCount
        {
            get
            {
                return _trackedEntities.Count;
            }
        }
        public virtual void PushState()
        {
            _states.Push(new ReferenceContentContext
            {
                RunStyleName = RunStyleName,
                _trackedEntities = _trackedEntities,
                ReferenceContentProcessed = ReferenceContentProcessed
            });
            // A new list rather than Clear, because the saved state keeps a reference to the old
            // list.
            _trackedEntities = new List<Entity>();
            RunStyleName = null;
            ReferenceContentProcessed = null;
        }

        public virtual void PopState()
        {
            // Stack.Pop throws InvalidOperationException when no state has been pushed.
            var state = _states.Pop();
            _trackedEntities = state._trackedEntities;
            RunStyleName = state.RunStyleName;
            ReferenceContentProcessed = state.ReferenceContentProcessed;
        }

        internal void NotifyOutsideRunContentProcessed()
        {
            // The outside-run notification is skipped when nothing is tracked, whereas the
            // inside-run overloads notify even with an empty list.
            if (ReferenceContentProcessed == null || _trackedEntities.Count == 0)
                return;

            ReferenceContentProcessed(BuildReferenceContent(true));
        }

        internal void NotifyInsideRunContentProcessed()
        {
            if (ReferenceContentProcessed == null)
                return;

            ReferenceContentProcessed(BuildReferenceContent(false));
        }

        internal void NotifyInsideRunContentProcessed(bool isEndOfFootnote)
        {
            if (ReferenceContentProcessed == null)
                return;

            ReferenceContentProcessed(BuildReferenceContent(false, isEndOfFootnote));
        }

        private ReferenceContent BuildReferenceContent(bool isOutsideOfRun, bool isEndOfFootnote = false)
        {
            // Copies the list so later Track or ClearTrackedEntities calls do not change content
            // already handed to subscribers.
            return new ReferenceContent(new List<Entity>(_trackedEntities), RunStyleName, isOutsideOfRun, isEndOfFootnote);
        }

        public bool HasReferenceContentProcessedSubscribers()
        {
            return ReferenceContentProcessed != null;
        }
    }
}
