/*
 * Builds revision markers for tracked changes and closes them in reverse order of creation.
 * CreateRevisionMarker records the properties in the shared track-changes context, pushes the
 * marker on a private stack and lets the subclass count the entry. ExitRevisionMarker pops the
 * most recent marker, leaves the containers up to it, detaches it if it is empty, and lets the
 * subclass count the exit. Each exit pairs with the latest unexited create.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.TrackChanges
{
    /// <summary>
    /// Creates the revision marker of a tracked change (its author and date from the change's
    /// element); the caller puts it where the changed content goes. Leaving it closes what was
    /// opened inside it, in the paragraph or in the equation it was put in.
    /// </summary>
    internal abstract class RevisionMarkerHandler
    {
        private readonly Func<IDocumentItemFactory> _documentItemFactory;
        private readonly EquationContext _equationContext;
        /// <summary>
        /// The stack is last-in-first-out, matching the nesting of change elements. Each handler
        /// instance has its own stack, so deleted and inserted markers are tracked separately.
        /// </summary>
        private readonly Stack<IRevisionMarker> _openRevisionMarkers = new Stack<IRevisionMarker>();

        protected RevisionMarkerHandler(DocxParserContext docxParserContext, TrackChangesParserContext trackChangesParserContext,
            Func<IDocumentItemFactory> documentItemFactory, EquationContext equationContext)
        {
            DocxParserContext = docxParserContext;
            TrackChangesParserContext = trackChangesParserContext;
            _documentItemFactory = documentItemFactory;
            _equationContext = equationContext;
        }

        protected DocxParserContext DocxParserContext { get; }

        protected TrackChangesParserContext TrackChangesParserContext { get; }

        protected abstract RevisionType RevisionType { get; }

        public virtual IRevisionMarker CreateRevisionMarker(Entity entity)
        {
            var factory = _documentItemFactory();
            var properties = factory.CreateRevisionProperties(RevisionType);
            properties.Author = entity.GetAttributeValue("w:author");
            // If w:date is absent or cannot be parsed, Date stays unset. A parsed value with no
            // zone is taken as UTC, and one with a zone is converted to UTC.
            if (System.DateTime.TryParse(entity.GetAttributeValue("w:date"), CultureInfo.InvariantCulture,
                    DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var date))
            {
                properties.Date = date;
            }

            // These properties overwrite those of any earlier marker, so readers of the context
            // see the properties of the marker created most recently.
            TrackChangesParserContext.RevisionMarkerProperties = properties;
            var revisionMarker = factory.CreateRevision(properties);
            _openRevisionMarkers.Push(revisionMarker);
            MarkEntered();
            return revisionMarker;
        }

        /// <summary>
        /// Leaves the revision marker opened last and what was opened inside it; an empty marker
        /// is removed.
        /// </summary>
        public virtual void ExitRevisionMarker()
        {
            // An exit with no open marker is ignored.
            if (_openRevisionMarkers.Count == 0)
            {
                return;
            }

            var revisionMarker = _openRevisionMarkers.Pop();
            // A marker placed in an equation is closed by moving the equation's current container
            // back to the marker's parent. Otherwise the paragraph's containers are exited down to
            // and including the marker, so anything opened inside it closes with it. If the marker
            // is not among the containers, the loop exits all of them.
            if (ReferenceEquals(_equationContext.CurrentContainer, revisionMarker))
            {
                _equationContext.CurrentContainer = revisionMarker.Parent;
            }
            else
            {
                while (DocxParserContext.ContainersCount > 0)
                {
                    var container = DocxParserContext.CurrentContainer;
                    DocxParserContext.ExitCurrentContainer();
                    if (ReferenceEquals(container, revisionMarker))
                    {
                        break;
                    }
                }
            }

            // A marker that received no content is detached from its parent. A marker without a
            // parent is left as it is.
            if (revisionMarker.Count == 0 && revisionMarker.Parent != null)
            {
                revisionMarker.RemoveFromParent();
            }

            // This runs after the containers are closed, so the subclass's count drops only once
            // the marker has been fully left.
            MarkLeft();
        }

        protected abstract void MarkEntered();

        protected abstract void MarkLeft();
    }
}
