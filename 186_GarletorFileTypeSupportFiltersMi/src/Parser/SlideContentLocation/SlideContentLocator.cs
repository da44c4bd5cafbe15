/*
 * Tracks which presentation part the parser is reading and forwards every store and lookup to a
 * state object for that part. Each SetLocationIn... call builds a fresh state (slide, slide
 * master, slide layout, notes master, handout master or notes) from the shared contexts held here.
 * It also records whether that part is a master view. The forwarding methods then act on that
 * state until the next SetLocationIn... call, so parsers must set a location before routes call
 * any of them.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.HandoutMaster;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Notes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.NotesMaster;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation
{
    /// <summary>
    /// Knows which part of the presentation the content being read belongs to, and stores it there:
    /// the parsers set the location as they go from part to part.
    /// </summary>
    internal class SlideContentLocator
    {
        private readonly SlideTemplatesContext _slideTemplatesContext;
        private readonly PresentationContext _presentationContext;
        private readonly SlideLayoutContext _slideLayoutContext;
        private readonly SlideMasterContext _slideMasterContext;
        private readonly HandoutMasterContext _handoutMasterContext;
        private readonly NotesMasterContext _notesMasterContext;
        private readonly NotesContext _notesContext;
        private readonly PowerPointParserContext _powerPointParserContext;

        /// <summary>
        /// Null until the first SetLocationIn... call; any forwarding call made before that throws
        /// NullReferenceException.
        /// </summary>
        private ISlideContentLocationState _state;
        /// <summary>
        /// True for slide master, slide layout, notes master and handout master; false for slides
        /// and notes.
        /// </summary>
        private bool _isInMasterView;

        public SlideContentLocator(SlideTemplatesContext slideTemplatesContext, PresentationContext presentationContext,
            SlideLayoutContext slideLayoutContext, SlideMasterContext slideMasterContext, HandoutMasterContext handoutMasterContext,
            NotesMasterContext notesMasterContext, NotesContext notesContext, PowerPointParserContext powerPointParserContext)
        {
            _slideTemplatesContext = slideTemplatesContext;
            _presentationContext = presentationContext;
            _slideLayoutContext = slideLayoutContext;
            _slideMasterContext = slideMasterContext;
            _handoutMasterContext = handoutMasterContext;
            _notesMasterContext = notesMasterContext;
            _notesContext = notesContext;
            _powerPointParserContext = powerPointParserContext;
        }

        /// <summary>
        /// True while a master view (slide master or layout, notes or handout master) is read and
        /// the settings keep master views out of the translation.
        /// </summary>
        public bool IsInsideNonTranslatableMasterView => _isInMasterView && !_powerPointParserContext.Settings.CommonSettings.ExtractMasterViews;

        /// <summary>
        /// Slides and notes are not master views, so IsInsideNonTranslatableMasterView is false
        /// while they are read, whatever the settings.
        /// </summary>
        public void SetLocationInSlide(SlideReference slideReference)
        {
            SetState(new InSlide(_powerPointParserContext, _slideTemplatesContext, _presentationContext, slideReference), false);
        }

        public void SetLocationInSlideMaster(string slideMasterFilePath, string slideMasterId)
        {
            // A slide master and its layouts are master views, so with ExtractMasterViews off
            // their content counts as non-translatable.
            SetState(new InSlideMaster(_slideTemplatesContext, _slideMasterContext, slideMasterFilePath, slideMasterId), true);
        }

        public void SetLocationInSlideLayout(string slideLayoutFilePath, string slideLayoutId)
        {
            SetState(new InSlideLayout(_slideTemplatesContext, _slideMasterContext, _slideLayoutContext, slideLayoutFilePath, slideLayoutId), true);
        }

        public void SetLocationInNotesMaster(Relationship notesMasterRelationship, string themeId)
        {
            SetState(new InNotesMaster(_powerPointParserContext, _notesMasterContext, notesMasterRelationship, themeId), true);
        }

        public void SetLocationInHandoutMaster(Relationship handoutMasterRelationship)
        {
            SetState(new InHandoutMaster(_powerPointParserContext, _handoutMasterContext, handoutMasterRelationship), true);
        }

        /// <summary>
        /// Building InNotes prepares a new note in NotesContext, so this call must come before any
        /// of that note's content is stored.
        /// </summary>
        public void SetLocationInNotes(string slideId, Relationship notesRelationship)
        {
            SetState(new InNotes(_powerPointParserContext, _notesContext, _notesMasterContext, slideId, notesRelationship), false);
        }

        /// <summary>
        /// Each forwarding member acts on whatever state the latest SetLocationIn... call created.
        /// For example, StorePlaceholderShapeData does nothing while in notes but adds to the
        /// layout template while in a slide layout.
        /// </summary>
        public void StorePlaceholderShapeData(PlaceholderShapeData placeholderShapeData) => _state.StorePlaceholderShapeData(placeholderShapeData);

        public PlaceholderShapeData GetPlaceholderShapeData(PlaceholderShapeType type, uint index = 0) => _state.GetPlaceholderShapeData(type, index);

        public void SetDefaultTextStyles(TextListStyles textListStyles) => _state.SetDefaultTextStyles(textListStyles);

        /// <summary>
        /// Which styles come back depends on the state. In notes, these are the notes master's
        /// notes styles or, when those are null, its default ones.
        /// </summary>
        public TextListStyles GetDefaulTextStyles() => _state.GetDefaultTextStyles();

        public KeyValuePair<string, string> GetFileLocationMetadata() => _state.GetFileLocationMetadata();

        public void StoreInSlideContent(PowerPointIllustration illustration) => _state.StoreInSlideContent(illustration);

        public string GetCurrentSlideContentRelativeFilePath() => _state.GetCurrentSlideContentRelativeFilePath();

        public string GetCurrentSlideContentFilePath() => _state.GetCurrentSlideContentFilePath();

        public string GetCurrentSlideContentId() => _state.GetCurrentSlideContentId();

        /// <summary>
        /// The state and the master-view flag are replaced together, so
        /// IsInsideNonTranslatableMasterView always describes the current state.
        /// </summary>
        private void SetState(ISlideContentLocationState state, bool isInMasterView)
        {
            _state = state;
            _isInMasterView = isInMasterView;
        }
    }
}
