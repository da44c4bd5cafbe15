using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.InstructionTextProcessors;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context
{
    /// <summary>
    /// Provides properties for the processing of a complex field(s)
    /// </summary>
    internal class ComplexFieldParserProcessingContext
    {
        /// <summary>
        /// Stack of open field levels, innermost last; each InitializeContext pushes and each
        /// RemoveLastComplexFieldProperties pops.
        /// </summary>
        private readonly List<ComplexFieldProperties> _complexFieldProperties;
        /// <summary>
        /// Flat list of every started field in start order, kept apart from the stack so positions
        /// outlive their level until RemoveProcessedComplexFieldPositions runs.
        /// </summary>
        private readonly List<ComplexFieldPosition> _complexFieldPositions;
        /// <summary>
        /// Cursor into the position list, pointing at the entry that End and skip updates should
        /// reach.
        /// </summary>
        private ComplexFieldPosition _lastComplexFieldPosition;
        /// <summary>
        /// Cached so every accessor can return a default (null, 0, false) or do nothing when no
        /// level is open, instead of throwing.
        /// </summary>
        private bool _isLastComplexFieldPropertiesValid;
        private ComplexFieldProperties _lastComplexFieldProperties;

        public ComplexFieldParserProcessingContext()
        {
            _complexFieldProperties = new List<ComplexFieldProperties>();
            _complexFieldPositions = new List<ComplexFieldPosition>();
            IsEquationInside = false;
        }

        /// <summary>
        /// Determines if we are currently processing a complex field
        /// </summary>
        public virtual bool IsProcessingComplexField { get; private set; }

        /// <summary>
        /// Determines if we are processing a complex field wrapped inside track changes tag element
        /// </summary>
        public bool IsComplexFieldInsideTrackChanges { get; set; }

        /// <summary>
        /// Counter keeping the number of nested fields. (instruction text, type markers and values may contain nested fields)
        /// </summary>
        public virtual int NumberOfInnerFields { get; set; }

        /// <summary>
        /// Determines if inside the complex field is a math equation
        /// </summary>
        public virtual bool IsEquationInside { get; set; }

        /// <summary>
        /// Returns all complex field active fields: fields that weren't skipped
        /// </summary>
        public virtual IEnumerable<ComplexFieldPosition> ActiveComplexFieldPositions => _complexFieldPositions.Where(x=>!x.IsSkipped);

        /// <summary>
        /// Returns a count of all added fields
        /// </summary>
        public virtual int ComplexFieldPropertiesCount => _complexFieldProperties.Count;

        /// <summary>
        /// Initializes the context. Must be called when a new complex field starts
        /// </summary>
        public virtual void InitializeContext(bool? isInsideTrackChanges = null)
        {
            _complexFieldProperties.Add(
                new ComplexFieldProperties()
                    {
                        InstructionText = string.Empty,
                        TypeContent = string.Empty,
                        ValueContent = string.Empty,
                        SeparateTypeWasProcessed = false,
                        LastComplexFieldPosition = new ComplexFieldPosition()
                    });
            IsProcessingComplexField = true;

            // Null keeps the current flag, so a nested field inherits the track-changes state of
            // its parent.
            if (isInsideTrackChanges.HasValue)
            {
                IsComplexFieldInsideTrackChanges = isInsideTrackChanges.Value;
            }
            // Must follow the Add so the cache points at the new innermost level.
            ReloadLastComplexFieldProperties();
        }

        /// <summary>
        /// Removes one level of complex field. Must be called when exiting a complex field level
        /// </summary>
        public virtual void RemoveLastComplexFieldProperties()
        {
            // Guards against popping an empty stack when exits outnumber starts.
            if (_complexFieldProperties.Count >= 1)
            {
                _complexFieldProperties.RemoveAt(_complexFieldProperties.Count - 1);
            }

            // Cleared only when the outermost level closes; nested exits keep processing on.
            if (ComplexFieldPropertiesCount == 0)
            {
                IsProcessingComplexField = false;
            }
            ReloadLastComplexFieldProperties();
            // Re-links the position cursor to the enclosing field by matching Start, so later End
            // and skip updates reach the outer field's entry in the position list. If two entries
            // share the same Start, the first one wins; with no enclosing field the cursor becomes
            // null.
            _lastComplexFieldPosition = _isLastComplexFieldPropertiesValid ? 
                                            _complexFieldPositions.FirstOrDefault(x => x.Start == _lastComplexFieldProperties.LastComplexFieldPosition.Start)
                                            : null;
        }

        private void ReloadLastComplexFieldProperties()
        {
            // The list is assigned once in the constructor and never nulled, so in practice this
            // takes the last element or null when empty.
            _lastComplexFieldProperties = _complexFieldProperties == null ? null : _complexFieldProperties.LastOrDefault();
            _isLastComplexFieldPropertiesValid = _lastComplexFieldProperties != null;
        }

        /// <summary>
        /// Determines whether a separate run was read for the last complex field
        /// </summary>
        public virtual bool SeparateTypeWasProcessedOnLastField
        {
            get => _isLastComplexFieldPropertiesValid && _lastComplexFieldProperties.SeparateTypeWasProcessed;
            set
            {
                if(!_isLastComplexFieldPropertiesValid) return;

                _lastComplexFieldProperties.SeparateTypeWasProcessed = value;
            }
        }

        /// <summary>
        /// Gets the instruction text for the last complex field
        /// </summary>
        public virtual string LastFieldInstructionText
        {
            get => _isLastComplexFieldPropertiesValid ? _lastComplexFieldProperties.InstructionText : null;
        }

        /// <summary>
        /// Adds text to the last field instruction text
        /// </summary>
        public void AddTextToLastFieldInstructionText(string value)
        {
            if(!_isLastComplexFieldPropertiesValid) return;
            _lastComplexFieldProperties.InstructionText += value;
        }

        /// <summary>
        /// Determines whether the style is not translatable for the last complex field
        /// </summary>
        public virtual bool IsLastComplexFieldStyleNotTranslatable
        {
            get => _isLastComplexFieldPropertiesValid && _lastComplexFieldProperties.IsStyleNotTranslatable;
            set
            {
                if(!_isLastComplexFieldPropertiesValid) return;

                _lastComplexFieldProperties.IsStyleNotTranslatable = value;
            }
        }

        /// <summary>
        /// Determines whether we are currently inside a complex field
        /// </summary>
        public virtual bool IsInsideComplexField
        {
            // True only after instruction text was added; a field just initialised with empty text
            // does not count.
            get => !string.IsNullOrEmpty(LastFieldInstructionText);
        }

        /// <summary>
        /// Gets the field type content for the last complex field
        /// </summary>
        public string LastFieldTypeContent
        {
            get => _isLastComplexFieldPropertiesValid ? _lastComplexFieldProperties.TypeContent : null;
        }

        /// <summary>
        /// Adds a run to the field type content for the last complex field
        /// </summary>
        public void AddRunToLastFieldTypeContent(string value)
        {
            if(!_isLastComplexFieldPropertiesValid) return;

            _lastComplexFieldProperties.TypeContent += value;
        }

        /// <summary>
        /// Gets the field content for the last complex field
        /// </summary>
        public virtual string LastFieldValueContent
        {
            get => _isLastComplexFieldPropertiesValid ? _lastComplexFieldProperties.ValueContent : null;
        }

        /// <summary>
        /// Adds a run to the field content for the last complex field
        /// </summary>
        public virtual void AddRunToLastFieldValueContent(string value, bool clearValueFirst = false)
        {
            if (!_isLastComplexFieldPropertiesValid) return;

            if (clearValueFirst)
            {
                _lastComplexFieldProperties.ValueContent = string.Empty;
            }
            
            _lastComplexFieldProperties.ValueContent += value;
        }

        /// <summary>
        /// Adds a run to the last added field based on the SeparateTypeWasProcessedOnLastField property value;
        /// This property is set after a separate (type) marker is recognized in a complex field
        /// </summary>
        public virtual void AddRunToLastField(string value)
        {
            // Runs before the separate marker build the type part and runs after it build the
            // value, e.g. "Type Separate Value".
            if (SeparateTypeWasProcessedOnLastField)
            {
                AddRunToLastFieldValueContent(value);
            }
            else
            {
                AddRunToLastFieldTypeContent(value);
            }
        }

        /// <summary>
        /// Gets/sets the last added field instruction text tokens
        /// </summary>
        public virtual List<FieldToken> LastParsedFieldInstructionTokens
        {
            get => _isLastComplexFieldPropertiesValid ? _lastComplexFieldProperties.InstructionTokens : null;
            set
            {
                if(!_isLastComplexFieldPropertiesValid) return;

                _lastComplexFieldProperties.InstructionTokens = value;
            }
        }

        /// <summary>
        /// Gets the last parsed field instruction token value
        /// </summary>
        public virtual string LastParsedFieldTokenValue
        {
            get
            {
                var lastParsedFieldInstructionTokens = LastParsedFieldInstructionTokens;
                if (lastParsedFieldInstructionTokens == null) return null;

                // Note: we are skipping space tokens since they could be confused with the first field token (ex: ' FILLIN "What is your name?"')
                var firstToken = 
                    lastParsedFieldInstructionTokens.Where(x => x.Type != FieldTokenType.SpaceToken)
                        .Select(x=>x.Value).FirstOrDefault();

                return firstToken;
            }
        }

        /// <summary>
        /// Gets/sets the last field start position
        /// </summary>
        public virtual int LastFieldStartPosition
        {
            // Returns 0 with no open level, the same value as "not set".
            get => _isLastComplexFieldPropertiesValid ? _lastComplexFieldProperties.LastComplexFieldPosition.Start : 0;
            set
            {
                // Without an open level nothing is recorded, not even in the position list.
                if(!_isLastComplexFieldPropertiesValid) return;

                // Replacing the object drops any End or skip already stored on this level.
                _lastComplexFieldProperties.LastComplexFieldPosition = new ComplexFieldPosition { Start = value };
                // A separate object is created rather than sharing the one stored on the
                // properties, so both must be updated by the End setter and by
                // SkipLastFieldPosition.
                _lastComplexFieldPosition = new ComplexFieldPosition { Start = value };
                _complexFieldPositions.Add(_lastComplexFieldPosition);
            }
        }

        /// <summary>
        /// Gets/sets the last field end position
        /// </summary>
        public virtual int LastFieldEndPosition
        {
            get => _isLastComplexFieldPropertiesValid ? _lastComplexFieldProperties.LastComplexFieldPosition.End : 0;
            set
            {
                if(!_isLastComplexFieldPropertiesValid) return;

                _lastComplexFieldProperties.LastComplexFieldPosition.End = value;
                // Throws if the cursor is null, for example when End is set after an exit whose
                // Start lookup found no entry, or on a field whose Start was never set.
                _lastComplexFieldPosition.End = value;
            }
        }

        /// <summary>
        /// Removes all complex field positions that have the End property set to a valid value
        /// (this is used to distinct one run for multiple fields)
        /// </summary>
        public virtual void RemoveProcessedComplexFieldPositions()
        {
            // Only entries with End > 0 are dropped; open fields, and skipped fields without an
            // End, stay in the list.
            _complexFieldPositions.RemoveAll(x => x.IsEndProcessed);
        }

        /// <summary>
        /// Marks the last field position to be skipped.
        /// </summary>
        public virtual void SkipLastFieldPosition()
        {
            if(!_isLastComplexFieldPropertiesValid) return;

            _lastComplexFieldProperties.LastComplexFieldPosition.IsSkipped = true;
            // The cursor can be null after RemoveLastComplexFieldProperties found no matching
            // Start, so only the per-level copy is marked then.
            if (_lastComplexFieldPosition == null) return;

            _lastComplexFieldPosition.IsSkipped = true;
        }

        /// <summary>
        /// Gets the field type (first word after field separator) from complex field instruction text.
        /// </summary>
        public virtual string GetFieldTypeFromInstructionText()
        {
            if (string.IsNullOrEmpty(LastFieldInstructionText))
            {
                return string.Empty;
            }

            // Splits only on spaces after trimming leading whitespace, so for " FILLIN "Name""
            // this gives "FILLIN"; a tab or line break after the type stays inside the returned
            // word.
            var fieldType = LastFieldInstructionText
                .TrimStart()
                .Split(' ')
                .FirstOrDefault();

           return fieldType ?? string.Empty;

        }

        /// <summary>
        /// Gets the current complex field type entity from complex field lastly exited entity
        /// </summary>
        /// <param name="entity">the exited entity (complex field separator or complex field end)</param>
        /// <returns></returns>
        public virtual string GetFieldCharacterType(Entity entity)
        {
            // Returns the fldCharType attribute (such as begin, separate or end), or empty when
            // the attribute is absent.
            return entity.GetAttributeValueOrEmpty("w:fldCharType");
        }
    }

    /// <summary>
    /// Keeps complex field properties
    /// </summary>
    internal class ComplexFieldProperties
    {
        /// <summary>
        /// Determines if a complex field separate is processed; 
        /// This is needed to distinct the runs before and after the separate ["Type Separate Value"]
        /// </summary>
        public bool SeparateTypeWasProcessed { get; set; }

        /// <summary>
        /// Keeps the type value for the current complex field
        /// </summary>
        public string TypeContent { get; set; }

        /// <summary>
        /// Keeps the value for the current complex field
        /// </summary>
        public string ValueContent { get; set; }

        /// <summary>
        /// Keeps the instruction text value for the current complex field
        /// </summary>
        public string InstructionText { get; set; }

        /// <summary>
        /// Determines whether the current complex field has the word style in it's instruction text
        /// </summary>
        public bool IsStyleNotTranslatable { get; set; }

        /// <summary>
        /// Keeps a list of field tokens the for the current complex field
        /// </summary>
        public List<FieldToken> InstructionTokens { get; set; }

        /// <summary>
        /// Every field that gets added will have this property set to the latest complex field position.
        /// </summary>
        public ComplexFieldPosition LastComplexFieldPosition { get; set; }
    }

    /// <summary>
    /// Holds a complex field position info
    /// </summary>
    internal class ComplexFieldPosition
    {
        public int Start { get; set; }
        public int End { get; set; }
        /// <summary>
        /// Zero means "not set", so a real position of 0 counts as unprocessed; positions are
        /// expected to start at 1.
        /// </summary>
        public bool IsStartProcessed => Start > 0;
        public bool IsEndProcessed => End > 0;
        public bool IsSkipped { get; set; }
    }

    internal static class ComplexFieldPositionExtensions
    {
        /// <summary>
        /// Names used by both ToXml and ToList; they must stay the same for saved XML to read back.
        /// </summary>
        private const string Items = "items";
        private const string Item = "item";
        private const string Start = "start";
        private const string End = "end";

        public static System.Xml.Linq.XElement ToXml (this IEnumerable<ComplexFieldPosition> positions)
        {
            // Null input gives null, while ToList turns empty text into an empty list, so the two
            // are not exact inverses.
            if (positions == null) return null;

            var mainElement = new System.Xml.Linq.XElement(Items);

            // Only Start and End are written, so IsSkipped is lost in a save and reload.
            mainElement.Add(positions.Select(position => new System.Xml.Linq.XElement(Item, new List<System.Xml.Linq.XAttribute>
            {
                new System.Xml.Linq.XAttribute(Start, position.Start),
                new System.Xml.Linq.XAttribute(End, position.End)
            })));
            return mainElement;
        }
        
        /// <summary>
        /// Reads only direct "item" children of the root; the root name is not checked.
        /// </summary>
        public static List<ComplexFieldPosition> ToList (string xml)
        {
            if (string.IsNullOrWhiteSpace(xml)) return new List<ComplexFieldPosition>();

            // DefaultIfEmpty adds a null when there are no items, which the Where removes, so a
            // root with no items gives an empty list.
            var list = System.Xml.Linq.XElement.Parse(xml).Elements(Item).DefaultIfEmpty()
                .Where (x => x != null)
                .Select (item => new ComplexFieldPosition
                {
                    Start = (int) item.Attribute(Start),
                    End = (int) item.Attribute(End)
                }).ToList ();

            return list;
        }
    }

}
