/*
 * Tracks the parser's state while it walks illustration markup such as shapes, pictures and
 * diagrams. Properties collect in one of two lists, choice content or fallback content, and
 * AlternateContentFallbackFound picks which list every read and write uses. Diagram point
 * properties and paragraph units are held apart from that switch. A parent id records the open
 * illustration: new properties take it as their ParentId, and LeaveIllustration walks it back up
 * one level. PushState and PopState must be called in pairs; they save the whole state on a stack
 * so nested content starts from empty lists and later returns to the outer ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context
{
    internal class IllustrationParserProcessingContext
    {
        /// <summary>
        /// Used only to shorten the tooltip attribute to 15 characters in the placeholder tag.
        /// </summary>
        private readonly TrimStringToASpecificNumberOfCharactersService _trimStringService;

        /// <summary>
        /// Only one of these two lists is active at a time, through CurrentIllustrationProperties;
        /// SetFallbackId and FallbackIllustrationIdAt read one of them directly whatever the flag
        /// says.
        /// </summary>
        private List<IllustrationProperty> _choiceIllustrationProperties;
        private List<IllustrationProperty> _fallbackIllustrationProperties;
        /// <summary>
        /// Entries here are keyed by Id as the diagram id, so several points of one diagram share
        /// one Id and are filtered or removed together.
        /// </summary>
        private List<IllustrationProperty> _diagramIllustrationProperties;
        private List<IParagraphUnit> _paragraphUnits;

        /// <summary>
        /// Id of the illustration property that is currently open; properties that are completed or
        /// typed take this as their ParentId and then become the new parent.
        /// </summary>
        private string _currentIllustrationPropertyParentId;
        /// <summary>
        /// Pending position, used when no property exists yet; AddIllustrationProperty hands it to
        /// the next new property only once it is complete, then drops it.
        /// </summary>
        private IllustrationPosition _currentIllustrationPosition;

        /// <summary>
        /// Each entry is a whole context instance used only to hold the saved field values.
        /// </summary>
        private readonly Stack<IllustrationParserProcessingContext> _states;

        public IllustrationParserProcessingContext(TrimStringToASpecificNumberOfCharactersService trimStringService)
        {
            _trimStringService = trimStringService;

            _choiceIllustrationProperties = new List<IllustrationProperty>();
            _fallbackIllustrationProperties = new List<IllustrationProperty>();
            _diagramIllustrationProperties = new List<IllustrationProperty>();
            _paragraphUnits = new List<IParagraphUnit>();
            _states = new Stack<IllustrationParserProcessingContext>();

            IllustrationFound = false;
            AlternateContentFallbackFound = false;
            PictureOrDiagramInsideIllustrationFound = false;
        }

        /// <summary>
        /// Switches every read and write between the choice and fallback lists, so the flag must be
        /// set before the matching properties are added.
        /// </summary>
        private List<IllustrationProperty> CurrentIllustrationProperties
        {
            get { return AlternateContentFallbackFound ? _fallbackIllustrationProperties : _choiceIllustrationProperties; }
        }

        public virtual bool IllustrationFound { get; private set; }
        public virtual bool AlternateContentFallbackFound { get; private set; }
        public virtual bool PictureOrDiagramInsideIllustrationFound { get; private set; }
        /// <summary>
        /// Only decremented in this class, by LeaveIllustration.
        /// </summary>
        public virtual int IllustrationsOpened { get; set; }
        public IEnumerable<IParagraphUnit> ParagraphUnits { get { return _paragraphUnits; } }
        public IEnumerable<IllustrationProperty> DiagramIllustrationProperties { get { return _diagramIllustrationProperties; } }
        public virtual IEnumerable<IllustrationProperty> DiagramIllustrationPropertiesFor(string diagramId) { return _diagramIllustrationProperties.Where(p => p.Id == diagramId); }
        public virtual IEnumerable<IllustrationProperty> IllustrationProperties { get { return CurrentIllustrationProperties; } }
        public virtual IllustrationProperty FirstIllustrationProperty { get { return CurrentIllustrationProperties.FirstOrDefault(); } }
        public virtual IllustrationProperty LastIllustrationProperty { get { return CurrentIllustrationProperties.LastOrDefault(); } }
        public virtual IllustrationProperty LastDiagramIllustrationProperty { get { return _diagramIllustrationProperties.LastOrDefault(); } }

        public virtual void AddIllustrationProperty(IllustrationProperty illustrationProperty)
        {
            // Duplicates are detected by Id. A null-Id property compares equal to an existing
            // placeholder with a null Id, so it is dropped here.
            if (CurrentIllustrationProperties.Count > 0 && CurrentIllustrationProperties.Any(c => c.Id == illustrationProperty.Id))
            {
                //the property is already present (e.g(graphicData sometimes appears twice)
                return;
            }

            // A last entry without an Id is a placeholder made by SetIllustrationPropertyType. It
            // is completed in place instead of adding a second entry, e.g. {Type=Picture, Id=null}
            // plus an incoming {Id="5", Name="Picture 1"} gives one entry with Id "5". Position
            // and hyperlink data of the incoming object are not copied.
            var lastIllustrationProperty = LastIllustrationProperty;
            if (lastIllustrationProperty != null && lastIllustrationProperty.Id == null)
            {
                //we set the current IllustrationProperty with the new property values
                lastIllustrationProperty.Id = illustrationProperty.Id;
                lastIllustrationProperty.Name = illustrationProperty.Name;
                lastIllustrationProperty.Title = illustrationProperty.Title;
                lastIllustrationProperty.Description = illustrationProperty.Description;
                // The completed placeholder is nested under the currently open illustration and
                // then becomes the open illustration itself.
                lastIllustrationProperty.ParentId = _currentIllustrationPropertyParentId;
                SetCurrentIllustrationPropertyParentId(lastIllustrationProperty.Id);
                return;
            }

            //add the current IllustrationPosition on a property
            if (illustrationProperty.Position == null && _currentIllustrationPosition != null && _currentIllustrationPosition.IsComplete)
            {
                // The pending position is consumed, so a later property cannot pick up the same
                // instance.
                illustrationProperty.Position = _currentIllustrationPosition;
                _currentIllustrationPosition = null;
            }

            //adding a new one
            CurrentIllustrationProperties.Add(illustrationProperty);
        }

        /// <summary>
        /// Gives the last property its type if it has none yet, making it the open illustration.
        /// Otherwise a new typed placeholder is appended, and the parent id is left unchanged.
        /// </summary>
        public void SetIllustrationPropertyType(IllustrationType illustrationType)
        {
            //setting illustration type right after ->vml<- or ->picture<- to the IllustrationProperty
            //(type should not be set if it's first identified by someother tag(e.g. topLeftWindowsDefaultAlternateContent))
            if (CurrentIllustrationProperties.Count > 0)
            {
                var lastIllustrationProperty = LastIllustrationProperty;
                if (lastIllustrationProperty != null && !lastIllustrationProperty.IllustrationType.HasValue)
                {
                    lastIllustrationProperty.IllustrationType = illustrationType;
                    lastIllustrationProperty.ParentId = _currentIllustrationPropertyParentId;
                    SetCurrentIllustrationPropertyParentId(lastIllustrationProperty.Id);
                    return;
                }
            }

            //trying to set the illustration type, but not sure if the IllustrationProperty really exists
            //(for the case of vml) - initialize a new IllustrationProperty, but no need to set the node as parent to have an unique ->illustrationType<-
            var illustrationProperty = new IllustrationProperty
            {
                IllustrationType = illustrationType,
            };

            // The new entry has no Id, so the next AddIllustrationProperty call fills this entry
            // rather than appending.
            CurrentIllustrationProperties.Add(illustrationProperty);
        }

        //for [pu]=>[tag]. e.g. <paragraph><picture /><text /></paragraph>
        public virtual void LinkParagraphUnitToAfferentIllustrationProperty(string paragraphUnitId)
        {
            // Links the unit to the last property in the active list. The id must be a Guid
            // string; it is parsed before the null check, so a malformed id throws even when no
            // property exists.
            var illustrationProperty = LastIllustrationProperty;
            var paragraphUnitIdGuidType = new Guid(paragraphUnitId);
            if (illustrationProperty == null) return;

            //check if this is not already set - although now we don't have any chance of reseting the last IllustrationProperty
            if (illustrationProperty.IllustrationParagraphIds != null && illustrationProperty.IllustrationParagraphIds.Contains(paragraphUnitIdGuidType)) return;

            // Only one linked paragraph is kept; a later call replaces an earlier one.
            illustrationProperty.LinkedParagraphUnitId = paragraphUnitIdGuidType;
        }

        public virtual IllustrationProperty GetIllustrationPropertyForParentId(string parentId)
        {
            // Searches only the active list, so a parent id from the other list is not found.
            var illustrationProperty = CurrentIllustrationProperties.FirstOrDefault(ip => ip.Id == parentId);
            return illustrationProperty;
        }

        public string GetCurrentIllustrationPropertyParentId()
        {
            return _currentIllustrationPropertyParentId;
        }

        public virtual void SetCurrentIllustrationPropertyParentId(string id)
        {
            _currentIllustrationPropertyParentId = id;
        }

        /// <summary>
        /// Moves the open illustration up one level. With A(Id "1", ParentId null) and B(Id "2",
        /// ParentId "1") and parent "2", one call gives "1" and the next gives null. If the id is
        /// not in the active list, nothing changes.
        /// </summary>
        public void UpdateCurrentIllustrationPropertyParentId()
        {
            if (_currentIllustrationPropertyParentId == null) return;

            var illustrationProperty = GetIllustrationPropertyForParentId(_currentIllustrationPropertyParentId);

            if (illustrationProperty == null) return;

            SetCurrentIllustrationPropertyParentId(illustrationProperty.ParentId);
        }

        public virtual void SetFallbackId(string fallbackId)
        {
            // Always looks in the choice list, whatever the fallback flag is.
            if (_choiceIllustrationProperties.Count == 0) return;

            // Choice properties are matched by Name against the fallback id, not by Id; only the
            // first match is marked.
            var illustrationProperty = _choiceIllustrationProperties.FirstOrDefault(i => i.Name == fallbackId);
            if (illustrationProperty != null)
                illustrationProperty.FallbackId = fallbackId;
        }

        //get the illustration either by id or by parentId
        public virtual IllustrationProperty GetCurrentIllustrationPropertyById(bool isInsideTheCurrentParent)
        {
            // With true, returns the open illustration itself (Id equals the parent id). With
            // false, returns its last child (ParentId equals it); when the parent id is null this
            // is the last top-level property.
            var illustrationProperty = CurrentIllustrationProperties.LastOrDefault(ip => (isInsideTheCurrentParent ? ip.Id : ip.ParentId) == _currentIllustrationPropertyParentId);
            return illustrationProperty;
        }

        public string FallbackIllustrationIdAt(int index)
        {
            // Out-of-range indexes give null, the same as an entry whose Id is null.
            if (index >= 0 && index < _fallbackIllustrationProperties.Count)
            {
                return _fallbackIllustrationProperties[index].Id;
            }

            return null;
        }

        public virtual void SetIllustrationFound(bool illustrationFound)
        {
            IllustrationFound = illustrationFound;
        }

        public virtual void SetAlternateContentFallbackFound(bool alternateContentFallbackFound)
        {
            AlternateContentFallbackFound = alternateContentFallbackFound;
        }

        public virtual void SetPictureOrDiagramInsideIllustrationFound(bool pictureOrDiagramInsideIllustrationFound)
        {
            PictureOrDiagramInsideIllustrationFound = pictureOrDiagramInsideIllustrationFound;
        }

        /// <summary>
        /// Returns successive choice-content paragraph ids. Each call marks the unit it returns as
        /// visited, so repeated calls walk forward through the list until null is returned.
        /// </summary>
        public string GetFirstChoiceParagraphUnitId()
        {
            var paragraphUnit = _paragraphUnits.FirstOrDefault(pu => pu.GetDefaultContextMetadata("ParagraphUnitSourceKey") == "ChoiceContent" &&
                                                                     !pu.DefaultContextContainsMetadata("MarkedAsVisitedKey"));
            if (paragraphUnit == null) return null;

            paragraphUnit.SetDefaultContextMetadata("MarkedAsVisitedKey", bool.TrueString);

            return paragraphUnit.Properties.ParagraphUnitId.ToString();
        }

        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        public void RemoveParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Remove(paragraphUnit);
        }

        /// <summary>
        /// Builds the placeholder tag text. The element name comes from the type, the name
        /// attribute falls back to Id, and hyperlink and tooltip are added only when non-empty. A
        /// null property yields an empty string.
        /// </summary>
        public virtual string GetIllustrationPlaceholderTagContentDisplay(IllustrationProperty illustrationProperty)
        {
            if (illustrationProperty == null)
                return string.Empty;

            var typeDisplay = illustrationProperty.IllustrationType.IllustrationTypeDisplay();

            var tagBuilder = new XmlTagBuilder();
            tagBuilder.StartTag(typeDisplay);

            //name
            var nameValue = illustrationProperty.Name ?? illustrationProperty.Id;

            tagBuilder.AddAttribute("name", nameValue);

            // e.g.<a:hlinkClick xmlns:a="http://schemas.openxmlformats.org/drawingml/2006/main" r:id="rId1" tooltip="" />
            string hyperlinkUri = GetIllustrationHyperlinkUri(illustrationProperty);
            //hyperlink
            if (!string.IsNullOrEmpty(hyperlinkUri))
                tagBuilder.AddAttribute("hyperlink", hyperlinkUri);

            //tooltip
            string hyperlinkTooltip = GetIllustrationHyperlinkTooltip(illustrationProperty);
            // The tooltip is trimmed to 15 characters by the shared service; the hyperlink is not
            // trimmed.
            if (!string.IsNullOrEmpty(hyperlinkTooltip))
                tagBuilder.AddAttribute("tooltip", _trimStringService.ProcessString(hyperlinkTooltip, 15));

            return tagBuilder.Build();
        }

        /// <summary>
        /// Maps each contained paragraph Guid to a held unit by comparing the unit's Id string with
        /// Guid.ToString() in its default hyphenated lowercase form. Guids with no held unit are
        /// dropped, and the order follows IllustrationParagraphIds.
        /// </summary>
        public virtual List<IParagraphUnit> GetRelatedSubparagraphUnits(IllustrationProperty illustrationProperty)
        {
            if (illustrationProperty.IllustrationParagraphIds == null) return new List<IParagraphUnit>();

            return illustrationProperty.IllustrationParagraphIds.Select(
              illustrationParagraphId => ParagraphUnits.FirstOrDefault(p => p.Properties.ParagraphUnitId.Id == illustrationParagraphId.ToString())
            )
            .Where(p => p != null)
            .ToList();
        }

        /// <summary>
        /// Metadata "Target" wins, and
        /// FallbackHyperlinkProperty.Href is used only when the metadata is missing or lacks the
        /// key.
        /// </summary>
        private string GetIllustrationHyperlinkUri(IllustrationProperty illustrationProperty)
        {
            string uri;
            if (illustrationProperty.HyperlinkMetadata == null || !illustrationProperty.HyperlinkMetadata.TryGetValue("Target", out uri))
                uri = illustrationProperty.FallbackHyperlinkProperty.Href;

            return uri;
        }

        /// <summary>
        /// Mirrors the hyperlink lookup: the metadata "tooltip" entry wins, and
        /// FallbackHyperlinkProperty.Title is used when the metadata is missing or lacks that key.
        /// </summary>
        private string GetIllustrationHyperlinkTooltip(IllustrationProperty illustrationProperty)
        {
            string uri;
            if (illustrationProperty.HyperlinkMetadata == null || !illustrationProperty.HyperlinkMetadata.TryGetValue("tooltip", out uri))
                uri = illustrationProperty.FallbackHyperlinkProperty.Title;

            return uri;
        }

        /// <summary>
        /// Adds the paragraph to the open illustration, the property whose Id equals the current
        /// parent id. Nothing is added when none is open, and the same id added twice is stored
        /// twice.
        /// </summary>
        public virtual void SetProcessedParagraphsToTheCurrentIllustrationProperty(string paragraphUnitId)
        {
            var illustrationProperty = GetCurrentIllustrationPropertyById(true);
            if (illustrationProperty == null)
                return;

            if (illustrationProperty.IllustrationParagraphIds == null)
                illustrationProperty.IllustrationParagraphIds = new List<Guid>();

            illustrationProperty.IllustrationParagraphIds.Add(new Guid(paragraphUnitId));
        }

        //for [ipl]=>[pu]. e.g. <paragraphs><point><paragraph></point></paragraphs>
        public virtual void SetProcessedParagraphsToTheCurrentDiagramIllustrationProperty(string paragraphUnitId)
        {
            // Uses the last property of the active list, not an entry of the diagram list.
            var illustrationProperty = LastIllustrationProperty;
            if (illustrationProperty == null) return;

            if (illustrationProperty.IllustrationParagraphIds == null)
                illustrationProperty.IllustrationParagraphIds = new List<Guid>();

            illustrationProperty.IllustrationParagraphIds.Add(new Guid(paragraphUnitId));
        }

        public virtual void AddDiagramPointIllustrationProperty(IllustrationProperty illustrationProperty)
        {
            // Skips an instance the list already contains by the type's equality, so the same
            // point is not recorded twice.
            if (_diagramIllustrationProperties.Contains(illustrationProperty)) return;

            _diagramIllustrationProperties.Add(illustrationProperty);
        }

        public virtual void ClearDiagramPointIllustrationProperties(string diagramId)
        {
            // Removes every point stored under that diagram id.
            _diagramIllustrationProperties.RemoveAll(p => p.Id == diagramId);
        }

        /// <summary>
        /// Offsets accumulate while sizes replace. For example, two calls with horizontal 100 and
        /// then 50 add 150 to the starting horizontal value, but two heights leave only the second
        /// one.
        /// </summary>
        public virtual void SetCurrentIllustrationPosition(
            int? horizontal = null,
            int? vertical = null,
            int? height = null,
            int? width = null
            )
        {
            // The target is the last property's position, or the pending position when no property
            // exists yet.
            var illustrationPosition = GetLastIllustrationPosition();

            if (horizontal != null)
                illustrationPosition.Horizontal += horizontal.Value;
            if (vertical != null)
                illustrationPosition.Vertical += vertical.Value;
            if (height != null)
                illustrationPosition.Height = height.Value;
            if (width != null)
                illustrationPosition.Width = width.Value;
        }

        public virtual void SetCurrentIllustrationAlignment(
            IllustrationAlignment? horizontal = null,
            IllustrationAlignment? vertical = null
            )
        {
            // Same target as SetCurrentIllustrationPosition, so alignment and offsets land on one
            // position object.
            var illustrationPosition = GetLastIllustrationPosition();

            if (horizontal != null)
                illustrationPosition.HorizontalAlign = horizontal.Value;
            if (vertical != null)
                illustrationPosition.VerticalAlign = vertical.Value;
        }

        /// <summary>
        /// Leaves the diagram list, the fallback flag, the pending position, the picture-or-diagram
        /// flag, the counter and the saved-state stack untouched.
        /// </summary>
        public virtual void ClearContext()
        {
            SetIllustrationFound(false);
            _currentIllustrationPropertyParentId = null;
            _choiceIllustrationProperties.Clear();
            _fallbackIllustrationProperties.Clear();
            _paragraphUnits.Clear();
        }

        public virtual void PushState()
        {
            // The snapshot keeps the same list instances, not copies, so the fresh lists assigned
            // below cannot alter what is saved. The picture-or-diagram flag and
            // IllustrationsOpened are not saved and carry across.
            _states.Push(new IllustrationParserProcessingContext(_trimStringService)
            {
                AlternateContentFallbackFound = AlternateContentFallbackFound,
                _currentIllustrationPosition = _currentIllustrationPosition,
                _currentIllustrationPropertyParentId = _currentIllustrationPropertyParentId,
                _diagramIllustrationProperties = _diagramIllustrationProperties,
                _fallbackIllustrationProperties = _fallbackIllustrationProperties,
                IllustrationFound = IllustrationFound,
                _choiceIllustrationProperties = _choiceIllustrationProperties,
                _paragraphUnits = _paragraphUnits
            });

            AlternateContentFallbackFound = false;
            // Nested content starts with an empty pending position object rather than null.
            _currentIllustrationPosition = new IllustrationPosition();
            _currentIllustrationPropertyParentId = null;
            _diagramIllustrationProperties = new List<IllustrationProperty>();
            _fallbackIllustrationProperties = new List<IllustrationProperty>();
            IllustrationFound = false;
            _choiceIllustrationProperties = new List<IllustrationProperty>();
            _paragraphUnits = new List<IParagraphUnit>();
        }

        public virtual void PopState()
        {
            // Popping with no matching PushState throws from Stack.Pop.
            var lastState = _states.Pop();

            AlternateContentFallbackFound = lastState.AlternateContentFallbackFound;
            _currentIllustrationPosition = lastState._currentIllustrationPosition;
            _currentIllustrationPropertyParentId = lastState._currentIllustrationPropertyParentId;
            _diagramIllustrationProperties = lastState._diagramIllustrationProperties;
            _fallbackIllustrationProperties = lastState._fallbackIllustrationProperties;
            IllustrationFound = lastState.IllustrationFound;
            _choiceIllustrationProperties = lastState._choiceIllustrationProperties;
            _paragraphUnits = lastState._paragraphUnits;
        }

        /// <summary>
        /// Order matters: the parent id is moved up first, so the check below finds the
        /// illustration just closed as the last child of the outer one.
        /// </summary>
        public virtual void LeaveIllustration()
        {
            IllustrationsOpened--;
            UpdateCurrentIllustrationPropertyParentId();
            SetPictureOrDiagramInsideIllustrationFoundIfNecessary();
        }

        /// <summary>
        /// Searches only the active list for the property that contains the given paragraph.
        /// </summary>
        public virtual IllustrationProperty GetLinkedIllustrationProperty(Guid linkedParagraphUnitId)
        {
            return IllustrationProperties.FirstOrDefault(x => x.IllustrationParagraphIds != null && x.IllustrationParagraphIds.Contains(linkedParagraphUnitId));
        }

        /// <summary>
        /// Returns units whose metadata value for the key equals the given value exactly.
        /// </summary>
        public IEnumerable<IParagraphUnit> GetParagraphsForMetadata(string metadataKey, string metadataValue)
        {
            return ParagraphUnits.Where(paragraphUnit => paragraphUnit.GetDefaultContextMetadata(metadataKey) == metadataValue);
        }

        /// <summary>
        /// Resolves where position data is written. With no property, the pending position is used
        /// and created if needed. If the last property lacks a position, it gets a new one seeded
        /// with the first property's offsets only. For example, a first property at H=10, V=20
        /// gives the new position H=10, V=20, so later += offsets build on it.
        /// </summary>
        private IllustrationPosition GetLastIllustrationPosition()
        {
            var lastIllustrationProperty = LastIllustrationProperty;
            if (lastIllustrationProperty == null)
                return _currentIllustrationPosition ?? (_currentIllustrationPosition = new IllustrationPosition());

            if (lastIllustrationProperty.Position != null)
                return lastIllustrationProperty.Position;

            var firstIllustrationPosition = FirstIllustrationProperty.Position;
            if (firstIllustrationPosition == null)
                return lastIllustrationProperty.Position = new IllustrationPosition();

            return lastIllustrationProperty.Position = new IllustrationPosition
            {
                Horizontal = firstIllustrationPosition.Horizontal,
                Vertical = firstIllustrationPosition.Vertical
            };
        }

        /// <summary>
        /// Example: shape S(Id "1") holding picture P(Id "2", ParentId "1"). After leaving P the
        /// parent id is "1", the last child of "1" is P, a Picture, and its parent S is a Shape, so
        /// the flag is set. It is only ever set true here, never reset.
        /// </summary>
        private void SetPictureOrDiagramInsideIllustrationFoundIfNecessary()
        {
            var illustrationProperty = GetCurrentIllustrationPropertyById(false);

            // Only pictures and diagrams qualify; an untyped or other-typed child ends the check.
            if (illustrationProperty?.IllustrationType == null ||
                (illustrationProperty.IllustrationType != IllustrationType.Picture &&
                 illustrationProperty.IllustrationType != IllustrationType.Diagram))
                return;

            var parentIllustrationProperty = GetIllustrationPropertyForParentId(illustrationProperty.ParentId);

            if (parentIllustrationProperty == null)
                return;

            //if the parent illustration type is a Shape, then the current illustration is probably a picture within a shape
            if (parentIllustrationProperty.IllustrationType == IllustrationType.Shape ||
                parentIllustrationProperty.IllustrationType == IllustrationType.Shape2007)
            {
                SetPictureOrDiagramInsideIllustrationFound(true);
            }
        }
    }
}
