/*
 * Holds shared, mutable state that routes fill in while the presentation part is read. It stores
 * slide references, handout master and slide master relationships, default text style entities,
 * one notes master relationship, and the slide currently being prepared. Writers add entries
 * through the Record and Store methods, and readers enumerate or look them up later. The
 * IEnumerable properties return the live lists, not copies, so anyone holding them sees entries
 * added afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class PresentationContext
    {
        private readonly List<SlideReference> _slideReferences;
        private readonly List<Relationship> _handoutMasterRelationships;
        private readonly List<Relationship> _slideMasterRelationships;
        private readonly List<Entity> _defaultTextStylesEntities;

        public Slide CurrentSlide { get; private set; }

        public IEnumerable<Relationship> HandoutMasterRelationships
        {
            get { return _handoutMasterRelationships; }
        }

        public Relationship NotesMasterRelationship { get; set; }

        public IEnumerable<Relationship> SlideMasterRelationships
        {
            get { return _slideMasterRelationships; }
        }

        public IEnumerable<Entity> DefaultTextStylesEntities
        {
            get { return _defaultTextStylesEntities; }
        }

        public PresentationContext()
        {
            _slideReferences = new List<SlideReference>();
            _handoutMasterRelationships = new List<Relationship>();
            _slideMasterRelationships = new List<Relationship>();
            _defaultTextStylesEntities = new List<Entity>();
        }

        public void Record(SlideReference slideReference)
        {
            _slideReferences.Add(slideReference);
        }

        /// <summary>
        /// List.ForEach throws InvalidOperationException if the action adds a slide reference to
        /// this same list while iterating.
        /// </summary>
        public void ForEachSlideReference(Action<SlideReference> action)
        {
            _slideReferences.ForEach(action);
        }

        /// <summary>
        /// First throws InvalidOperationException when no reference has this relation id; if
        /// several match, the one recorded earliest wins.
        /// </summary>
        public SlideReference GetSlideReferenceByRelationId(string relationId)
        {
            return _slideReferences.First(s => s.SlideRelationId == relationId);
        }

        /// <summary>
        /// As with the lookup by relation id, an unknown slide id throws, and a duplicate id
        /// returns the earliest recorded match.
        /// </summary>
        public SlideReference GetSlideReferenceBySlideId(string slideId)
        {
            return _slideReferences.First(s => s.SlideId == slideId);
        }

        /// <summary>
        /// Each call replaces CurrentSlide with a new Slide, so the context only ever holds one
        /// slide in progress.
        /// </summary>
        public void PrepareSlide(SlideReference slideReference, bool isRightToLeftContent)
        {
            CurrentSlide = new Slide(slideReference, isRightToLeftContent);
        }

        public void RecordHandoutMasterRelationship(Relationship handoutMasterRelationship)
        {
            _handoutMasterRelationships.Add(handoutMasterRelationship);
        }

        /// <summary>
        /// The Relationship overload of Record feeds the slide master list; handout masters use
        /// their own named method.
        /// </summary>
        public void Record(Relationship slideMasterRelationship)
        {
            _slideMasterRelationships.Add(slideMasterRelationship);
        }

        public void StoreDefaultTextStylesEntity(Entity entity)
        {
            _defaultTextStylesEntities.Add(entity);
        }
    }
}
